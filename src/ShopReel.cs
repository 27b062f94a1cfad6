/*
 * Shows the shop detail panel for a reel. The reel list is the child objects of RF2UI_Control's
 * mReelData, each carrying a ReelData component, and the index bound is their count. Ownership
 * comes from bit flags in the player's MaxReelType. The panel shows name, position, price and one
 * bonus line, then either the already-bought overlay or the purchase block. In the battle scene, a
 * forced refresh also reapplies the reel skin from settings.
 */
using UnityEngine;

public class ShopReel : MonoBehaviour
{
    public UILabel[] labLocaliizeText;
    public UILabel labReelName;
    public UILabel labItemIndex;
    public UILabel labBonusValue;
    public UILabel labLimitBuy;
    public UILabel labCostCoin;
    public GameObject goPurchase;
    public GameObject goImpossible;
    public UISprite Btn_Purchase;


    /// <summary>
    /// Starts at 0, so the first display of index 0 needs force_change true.
    /// </summary>
    private int 	m_iSelectedIndex   = 0;

    private ReelData selectedReelData;

    void     Awake()
    {
        ChangeLang_ShopReel();
    }

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    public void     ChangeLang_ShopReel()
    {
        
        labLocaliizeText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(14);
        labLocaliizeText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
    }


    public void     ChangeReelSelectItem(int idx, bool force_change)
    {
        if(m_iSelectedIndex != idx || force_change)
        {
			Player pl = Player.Instance();
			int child_count = RF2UI_Control.instance().mReelData.transform.childCount;
			
			// An index past the last child returns before m_iSelectedIndex changes.
			if ( idx >= child_count )
			{
                return;
			}
				m_iSelectedIndex = idx;
				
				
				bool isOwned = false;
				// Index 0 is always owned. Indexes 1-4 each test one bit of MaxReelType, so a
				// MaxReelType of 0x05 marks indexes 1 and 3 as owned. The array covers indexes
				// 0-4.
				int[] ALL_REEL_TYPES = new int[] {0, 0x01, 0x02, 0x04, 0x08};

				if( m_iSelectedIndex == 0 || (pl.MaxReelType & ALL_REEL_TYPES[m_iSelectedIndex]) > 0 )
				{
					isOwned = true;
				}
				else
				{
					isOwned = false;
				}
				
				ReelData new_data			= RF2UI_Control.instance().mReelData.transform.GetChild(m_iSelectedIndex).GetComponent<ReelData>();
				selectedReelData			= new_data;
				labReelName.text 			= new_data.ReelName_lang; 
				labItemIndex.text			= (m_iSelectedIndex + 1) + "/" + child_count;
				// The price label shows the reel's bucks value.
				labCostCoin.text			= new_data.bucks.ToString();
				
				// Reel id 0 shows no bonus. Otherwise the first positive bonus is shown, in this
				// order: power, tension, flick time, flick action, reel performance, exp. The last
				// two are shown as rounded percents.
				if ( new_data.id == 0 )
				{
					labBonusValue.text		= "";
				}
				else if ( new_data.powerPlus > 0 )
				{
					labBonusValue.text		= RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(4) + " +" + (new_data.powerPlus);
				}
				else if ( new_data.tensionPlus > 0 )
				{
					labBonusValue.text		= RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(5) + " +" + (new_data.tensionPlus);
				}
				else if ( new_data.flickTimePlus > 0 )
				{
					labBonusValue.text 		= RF2UI_Control.instance().m_SourceTextData.Get_SetTheHookTime() + " +" + (new_data.flickTimePlus);
				}
				else if ( new_data.flickActionPlus > 0 )
				{
					labBonusValue.text		= RF2UI_Control.instance().m_SourceTextData.Get_ICOSTH() + " +" + ((int)new_data.flickActionPlus);
				}
				else if ( (float)new_data.reelPerfPlus > 0 )
				{
					labBonusValue.text 		= RF2UI_Control.instance().m_SourceTextData.Get_IRP() + " +" + Mathf.RoundToInt(new_data.reelPerfPlus*100) + "%";
				}
				else if ( (float)new_data.expGetPlus > 0 )
				{
					labBonusValue.text 		= RF2UI_Control.instance().m_SourceTextData.Get_ItemGet() + " +" + Mathf.RoundToInt(new_data.expGetPlus*100) + "%";
				}
				
				FishingShop.Instance.ResetImpossible();
				
				// Reels have no rank or buy-limit check: owned reels show the already-bought
				// overlay and unowned ones show the purchase block with their discount.
				if ( isOwned )
				{
					FishingShop.Instance.SetAlreadyBuy();
					labLimitBuy.text   = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(18);
					goImpossible.SetActive(true);
					goPurchase.SetActive(false);
				}
				else
				{
					goImpossible.SetActive(false);
					goPurchase.SetActive(true);
					FishingShop.Instance.SetDiscount(new_data.Sales);
				}
				
				// Only on a forced refresh during the battle scene, the scene's ReelSkin, if
				// present, takes the skin type from settings and redraws its normal skin.
				if ( force_change && GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle )
				{
					ReelSkin rs = GameObject.FindObjectOfType(typeof(ReelSkin)) as ReelSkin;
					if ( rs != null )
					{
						rs.skinType = SettingData.Instance().reelSkinType;
						rs.SetNomalSkin();
					}
				}
        }
    }

    public ReelData getSelectReel()
    {
        return selectedReelData;
    }

    public int getSelectIndex()
    {
        return m_iSelectedIndex; 
    }


}
