/*
 * Shows the shop detail panel for the fishing line at a store index. ChangeLineSelectItem takes
 * the store entry and keeps its tension for display. It then uses the player's inventory copy if
 * the line is owned, or the player's selected line if it is the equipped one. From that it fills
 * name, grade, stars, stats and prices. It reports the purchase state to FishingShop right after
 * ResetImpossible and shows either the purchase block or the blocking overlay. Awake fills the
 * fixed captions first, and the getters return the last index and data the method stored.
 */
using UnityEngine;

public class ShopLine : MonoBehaviour
{
    public UILabel[] labLocaliizeText;
    public UILabel labLineName;
    public UILabel labItemIndex;
    public UILabel labDur;
    public UILabel labCompareValue;
    public UILabel labLevelCount;
	public UILabel labCurTen;
	public UILabel labMaxDistance;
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
    /// Starts at 0, so a first call with idx 0 and force_change false skips everything; the first
    /// draw needs force_change true.
    /// </summary>
    private int m_iSelectedIndex   = 0;

    /// <summary>
    /// Whichever object was shown last: the store entry, the inventory copy or the player's
    /// selected line.
    /// </summary>
    private LineData selectedLineData;

    void     Awake()
    {
        ChangeLang_ShopLine();
    }

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    /// <summary>
    /// Writes the static captions from the localized text tables; labLocaliizeText needs at least
    /// seven entries. Being public, it can be called again to refresh the captions.
    /// </summary>
    public void     ChangeLang_ShopLine()
    {
        labLocaliizeText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(8);
        labLocaliizeText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(7);
        labLocaliizeText[2].text = RF2UI_Control.instance().m_SourceTextData.Get_TEN();
        labLocaliizeText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank(1);
        labLocaliizeText[4].text = RF2UI_Control.instance().m_SourceTextData.Get_TEN();
        labLocaliizeText[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
        labLocaliizeText[6].text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(4);
    }

    public void     ChangeLineSelectItem(int idx, bool force_change)
    {
        // Reselecting the shown index is a no-op unless forced, for example after a purchase
        // changes ownership.
        if(m_iSelectedIndex != idx || force_change)
        {
			Player pl = Player.Instance();
			
			bool isSelected = false;
			bool isOwned = false;
			int limitvalue = 0;

			FishingStore f_store 		= FishingStore.Instance();
			LineData new_data			= f_store.SalesGoods.GetLineDataFromIndex(idx);
			
			// An index with no store entry returns before any state changes, so the panel and
			// m_iSelectedIndex keep their previous values.
			if ( new_data == null )
			{
				return;
			}

			// Tension is read from the store entry before new_data can be replaced, so the tension
			// label and the comparison always use the store's value, even when the owned copy is
			// shown.
			float stat_value = (float)new_data.tension;


			FishingShop.Instance.ResetImpossible();

			m_iSelectedIndex = idx;

			// Three outcomes: the line is not equipped and not in the inventory (store entry,
			// buyable); it is not equipped but is owned (inventory copy); or it is the equipped
			// line (player's selected data, also counted as owned).
			if (pl.SelectedLineID != (int)new_data.id) {
				isSelected = false;
				new_data = pl.Inventory.GetLineDataFromID_NGUI ( (int) f_store.SalesGoods.GetLineDataFromIndex (m_iSelectedIndex).id);

				if ( new_data == null)
				{
					isOwned		= false;
					new_data 	= f_store.SalesGoods.GetLineDataFromIndex (m_iSelectedIndex);
					// The buy limit is read only for unowned lines; owned or equipped lines keep
					// limitvalue 0 and take the already-bought branch.
					limitvalue 	= (int)new_data.limitBuy;
				}
				else {
					isOwned = true;
				}
			}
			else {
				isSelected = true;
				isOwned = true;
				new_data = pl.GetSelectLineData();
			}

			selectedLineData       = new_data;
			sprGrade.spriteName    = GlobalData.Instance().getGradeIconName(new_data.LineGrade);
			labLineName.text       = new_data.LineName_lang;
			
			// Grade stars count in tens, with a remainder of 5 or more adding one half star. For
			// example, 35 gives full_star 3 and half_star 4: stars 0-2 full, 3 half, 4 hidden. 44
			// gives 4 full and no half. sprStar needs at least five entries.
			int total_star 		= new_data.LineGradeStar;
			int full_star  		= total_star/10;
			int half_star  		= full_star + ((total_star-(10*full_star))/5);
			// Every star is hidden first so that stars left over from the previous selection do
			// not stay visible.
			for(int index = 0; index <5; index++)
			{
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
			// The index is shown 1-based, so idx 0 of 12 lines reads "1/12".
			labItemIndex.text      = (m_iSelectedIndex + 1) + "/" + f_store.GetLineCount();
			labCurTen.text         = stat_value.ToString();
			labDur.text			   = new_data.CurMaxDuration.ToString();
			// The snap distance is rounded and zero-padded to three digits, so 45.4 becomes "045 "
			// followed by the localized feet unit.
			labMaxDistance.text    = string.Format("{0:d3} ",Mathf.RoundToInt((float)new_data.lineSnapDistance)) + RF2UI_Control.instance().m_SourceTextData.GetFt();
			labCostCoin.text	   = new_data.coins.ToString();
			labCostBucks.text	   = new_data.bucks.ToString();

            // Exactly one currency button is shown; the later lock and unlock code only touches
            // that button.
            bool isBucksBuy = ShopInvenMgr.Instance.IsBucksBuyLine( (int)new_data.id );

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
				


			// The difference from the equipped line's tension is rounded and colored with NGUI
			// color tags. For example, 12.6 against 10 gives 3 and a green "+3", -2 shows in red,
			// and 0 shows a plain "+0".
			int compare_value 	   = Mathf.RoundToInt(stat_value - pl.GetSelectLineData().tension);
			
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


			// Owned or equipped lines cannot be bought again: the overlay replaces the purchase
			// block and shows the already-bought text.
			if(  isOwned || isSelected )
			{
				goImpossible.SetActive(true);
				goPurchase.SetActive(false);
                FishingShop.Instance.SetAlreadyBuy();
				labLimitBuy.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(18);
			}
			else
			{
				if ( limitvalue == 0 )
				{
					goImpossible.SetActive(false);
					goPurchase.SetActive(true);
					// When the line's rank is above the player's, the visible button is dimmed and
					// its collider disabled. The else branch restores alpha and collider because
					// the same button objects are reused across selections. SetDiscount is only
					// sent for bucks purchases.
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
					// The limit text index steps by two from 18, so limitvalue 1 uses entry 20 and
					// 2 uses entry 22.
					labLimitBuy.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(18 + (limitvalue * 2));
					goImpossible.SetActive(true);
					goPurchase.SetActive(false);
				}
			}
        }
    }

    public LineData getSelectLine()
    {
        return selectedLineData;
    }

    public int getSelectIndex()
    {
        return m_iSelectedIndex; 
    }


}
