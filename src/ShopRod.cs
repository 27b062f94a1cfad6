/*
 * Shows the shop detail panel for the rod at a store index, in the same way as the line panel, but
 * compares power instead of tension. ChangeRodSelectItem keeps the store entry's power and then
 * uses the inventory copy or the equipped rod's data if the rod is owned or equipped. It fills
 * grade, stars, durability and prices, colors the power difference against the equipped rod, and
 * sets the purchase state on FishingShop after ResetImpossible. Awake fills the fixed captions,
 * and the getters return the last stored index and data.
 */
using UnityEngine;

public class ShopRod : MonoBehaviour
{
    public UILabel[] labLocaliizeText;
    public UILabel labRodName;
    public UILabel labItemIndex;
    public UILabel labDur;
    public UILabel labCompareValue;
    public UILabel labLevelCount;
	public UILabel labCurStr;
    public UILabel labLimitBuy;
    public UILabel labCostCoin;
	public UILabel labCostBucks;
	public UISprite sprGrade;
    public GameObject goPurchase;
    public GameObject goImpossible;

    public GameObject Btn_Purchase_Coin;
    public GameObject Btn_Purchase_Bucks;

    public UISprite[] sprStar;

    /// <summary>
    /// Starts at 0, so a first call with idx 0 and force_change false draws nothing.
    /// </summary>
    private int m_iSelectedIndex   = 0;

    private RodData selectedRodData;

    void     Awake()
    {
        ChangeLang_ShopRod();
    }

    // Use this for initialization
    void Start () 
	{
	}

    // Update is called once per frame
    void Update () 
	{
		
	}

    public void     ChangeLang_ShopRod()
    {
        // labLocaliizeText needs at least six entries.
        labLocaliizeText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(8);
        labLocaliizeText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(7);
        labLocaliizeText[2].text = RF2UI_Control.instance().m_SourceTextData.Get_STR();
        labLocaliizeText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank(1);
        labLocaliizeText[4].text = RF2UI_Control.instance().m_SourceTextData.Get_STR();
        labLocaliizeText[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
    }

    public void     ChangeRodSelectItem(int idx, bool force_change)
    {
        if(m_iSelectedIndex != idx || force_change)
        {
			Player pl = Player.Instance();
			
			bool isSelected = false;
			bool isOwned = false;
			int limitvalue = 0;
			
			FishingStore f_store 		= FishingStore.Instance();
			RodData new_data			= f_store.SalesGoods.GetRodDataFromIndex(idx);
			
			// An index with no store entry returns with the panel and m_iSelectedIndex unchanged.
			if ( new_data == null )
			{
				return;
			}
			
			// Power is taken from the store entry before new_data can be swapped, so the power
			// label and the comparison use the store's value.
			int stat_value = (int)new_data.power;
			
			
			FishingShop.Instance.ResetImpossible();
			
			m_iSelectedIndex = idx;

			// Unequipped rods use the inventory copy if owned, otherwise the store entry and its
			// buy limit. The equipped rod uses the player's selected data and counts as owned.
			if ( pl.SelectedRodID != (int)new_data.id )
			{
				isSelected = false;
				new_data = pl.Inventory.GetRodDataFromID_NGUI( (int)f_store.SalesGoods.GetRodDataFromIndex(m_iSelectedIndex).id);
				if ( new_data == null )
				{
					isOwned = false;
					new_data = f_store.SalesGoods.GetRodDataFromIndex(m_iSelectedIndex);
					limitvalue = (int)new_data.limitBuy;
				}
				else
				{
					isOwned = true;
				}
			}
			else
			{
				isSelected = true;
				isOwned = true;
				new_data = pl.GetSelectRodData();
			}
			
			selectedRodData        = new_data;
			sprGrade.spriteName    = GlobalData.Instance().getGradeIconName(new_data.RodGrade);
			labRodName.text        = new_data.RodName_lang;
			
			// Tens are full stars and a remainder of 5 or more adds a half star. For example, 47
			// gives four full and one half, and 44 gives four full only.
			int total_star 		= new_data.RodGradeStar;
			int full_star  		= total_star/10;
			int half_star  		= full_star + ((total_star-(10*full_star))/5);
			for(int index = 0; index <5; index++)
			{
				// All five stars are hidden before redrawing, so none are left from the previous
				// rod.
				sprStar[index].gameObject.SetActive(false);
				if(index < full_star)
				{
					sprStar[index].spriteName = "shop_star_full";
					sprStar[index].gameObject.SetActive(true);
				}
				else if(index < half_star){
					sprStar[index].spriteName = "shop_star_half";
					sprStar[index].gameObject.SetActive(true);
				}
			}
			// The position is 1-based, so idx 0 of 8 rods reads "1/8".
			labItemIndex.text      = (m_iSelectedIndex + 1) + "/" + f_store.GetRodCount();
			labCurStr.text         = (stat_value).ToString();
			labDur.text			   = new_data.CurMaxDuration.ToString();
			labCostCoin.text	   = new_data.coins.ToString();
			labCostBucks.text	   = new_data.bucks.ToString();

			// Only the matching currency button is active, and only that one is dimmed or enabled
			// below.
			bool isBucksBuy = ShopInvenMgr.Instance.IsBucksBuyRod((int)new_data.id);

			if( isBucksBuy == true )
			{
				Btn_Purchase_Bucks.SetActive(true);
				Btn_Purchase_Coin.SetActive(false);
			}
			else
			{
				Btn_Purchase_Bucks.SetActive(false);
				Btn_Purchase_Coin.SetActive(true);
			}

			
			// Integer difference from the equipped rod's power. For example, 120 against 100 shows
			// a green "+20", -15 shows in red, and 0 shows a plain "+0".
			int compare_value 	   = stat_value - (int)pl.GetSelectRodData().power;
			
			if(compare_value == 0)
			{		
				labCompareValue.text = "+0";
			}
			else if(compare_value>0)
			{
				labCompareValue.text = "[00D900]+" + compare_value + "[-]";
			}
			else
			{
				labCompareValue.text = "[FF0000]" + (compare_value) + "[-]";
			}
			
			// Owned or equipped rods show the already-bought overlay and text instead of the
			// purchase block.
			if(  isOwned || isSelected )
			{
                FishingShop.Instance.SetAlreadyBuy();
				goImpossible.SetActive(true);
				goPurchase.SetActive(false);
				labLimitBuy.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(18);
			}
			else
			{
				if ( limitvalue == 0 )
				{
					goImpossible.SetActive(false);
					goPurchase.SetActive(true);
					// A rank above the player's dims and disables the visible button. The else
					// branch restores it because the buttons are reused between selections, and
					// SetDiscount is sent only for bucks purchases.
					if ( pl.Rank < (int)new_data.rank )
					{
						FishingShop.Instance.SetUnlockLv((int)new_data.rank);

                        if (isBucksBuy == true)
                        {
                            Btn_Purchase_Bucks.GetComponent<UISprite>().alpha = 0.5f;
                            Btn_Purchase_Bucks.collider.enabled = false;
                            FishingShop.Instance.SetDiscount(new_data.Sales);
                        }
                        else
                        {
						    Btn_Purchase_Coin.GetComponent<UISprite>().alpha = 0.5f;
						    Btn_Purchase_Coin.collider.enabled = false;
                        }
					}
					else
					{
						if (isBucksBuy == true)
						{
							Btn_Purchase_Bucks.GetComponent<UISprite>().alpha = 1.0f;
							Btn_Purchase_Bucks.collider.enabled = true;
							FishingShop.Instance.SetDiscount(new_data.Sales);
						}
						else
						{
							Btn_Purchase_Coin.GetComponent<UISprite>().alpha = 1.0f;
							Btn_Purchase_Coin.collider.enabled = true;
						}
					}
				}
				else
				{
					FishingShop.Instance.SetLimitBuy(limitvalue);
					// The limit text index is 18 plus twice the limit, so a limit of 1 uses entry
					// 20.
					labLimitBuy.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(18 + (limitvalue * 2));
					goImpossible.SetActive(true);
					goPurchase.SetActive(false);
				}
			}
        }
    }

    public RodData getSelectRod()
    {
        return selectedRodData;
    }

    public int getSelectIndex()
    {
        return m_iSelectedIndex; 
    }


}
