/*
 * Shows the shop detail panel for the lure at a store index. ChangeLureSelectItem picks the store
 * entry, the inventory copy, or the equipped lure's data, and normalizes the buy limit and owned
 * quantity. It then fills name, grade, stars, target grade range, bonus text and prices. Unlike
 * the line and rod panels, owning a lure does not block buying; only the buy limit and rank do.
 * Awake fills the fixed captions, and the getters return the last stored index and data.
 */
using UnityEngine;

public class ShopLure : MonoBehaviour
{
    public UILabel[] labLocaliizeText;
    public UILabel labLureName;
    public UILabel labItemIndex;
    public UILabel labOwnedValue;
    public UILabel labMaxRatio;
    public UILabel labBonusValue;
    public UILabel labLimitBuy;
    public UILabel labCostCoin;
    public UILabel labCostBucks;
    public UISprite sprLureGrade;
    public UISprite sprMinGrade;
    public UISprite sprMaxGrade;
    public UISprite sprTargetMaxGrade;
    public GameObject goPurchase;
    public GameObject goImpossible;
    public UISprite Btn_Purchase;
    public UISprite Btn_PurchaseBucks;

    public UISprite[] sprStar;

    /// <summary>
    /// Starts at 0, so the first display of index 0 needs force_change true.
    /// </summary>
    private int 	m_iSelectedIndex   = 0;

    private LureData selectedLureData;

    void     Awake()
    {
        ChangeLang_ShopLure();
    }

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    public void     ChangeLang_ShopLure()
    {
        labLocaliizeText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(10);
        labLocaliizeText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(11);
        labLocaliizeText[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(15);
        labLocaliizeText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(14);
        labLocaliizeText[4].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
    }

    /// <summary>
    /// Skips the whole refresh when idx is already selected, unless force_change is true.
    /// </summary>
    public void     ChangeLureSelectItem(int idx, bool force_change)
    {
		if ( m_iSelectedIndex != idx || force_change )
		{
			Player pl = Player.Instance();
			
			bool isOwned	= false;
			int limitvalue	= 0;
			
			FishingStore f_store 		= FishingStore.Instance();
			LureData new_data			= f_store.SalesGoods.GetLureDataFromIndex(idx);
			
			// An index with no store entry returns before m_iSelectedIndex changes, so the
			// previous panel stays.
			if ( new_data == null )
			{
				return;
			}
			
			m_iSelectedIndex = idx;
			

			// Takes the inventory copy if the lure is owned, otherwise the store entry; the
			// equipped lure takes the player's selected data.
			if ( pl.SelectedLureID != (int)new_data.id )
			{
				new_data = pl.Inventory.GetLureDataFromID_NGUI((int)f_store.SalesGoods.GetLureDataFromIndex(m_iSelectedIndex).id);
				if ( new_data == null )
				{
					isOwned = false;
					new_data	= f_store.SalesGoods.GetLureDataFromIndex(m_iSelectedIndex);
				}
				else
				{
					isOwned = true;
				}
			}
			else
			{
				isOwned = true;
                // Any exception from reading the equipped lure is swallowed, and the null check
                // below then falls back to the store entry with Quantity set to 0.
                try
                {
				    new_data = pl.GetSelectLureData();
                }
                catch
                {
                }
                if (new_data == null)
                {
                    new_data = f_store.SalesGoods.GetLureDataFromIndex(m_iSelectedIndex);
                    new_data.Quantity = 0;
                }
			}
			
			// The buy limit is read from whichever object was chosen. A value of 3 is treated the
			// same as 0, so it goes down the normal purchase path.
			limitvalue = (int)new_data.limitBuy;
			if ( limitvalue == 3 )
			{
				limitvalue = 0;
			}
			
			// With no lures in the inventory, the chosen data's Quantity is forced to 0 so the
			// owned count reads 0.
			if ( pl.Inventory.GetLureCount() == 0 )
			{
				new_data.Quantity = 0;
			}
			
			selectedLureData   		= new_data;
			sprLureGrade.spriteName = GlobalData.Instance().getGradeIconName(new_data.LureGrade);
			labLureName.text 		= new_data.LureName_lang;
			
			// Same star rule as the other shop panels: tens are full stars and a remainder of 5 or
			// more adds a half star, for example 35 gives three full and one half.
			int total_star 		= new_data.LureGradeStar;
			int full_star  		= total_star/10;
			int half_star  		= full_star + ((total_star-(10*full_star))/5);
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
			
			
			int min_val = -1;
			int max_val	= -1;
			int max_ret = 0;
			int low_index = 0;
			
			// targetPercentNew needs at least three entries. Entry i of the list is
			// targetPercentNew[i+3] - targetPercentNew[i+2]. For example, {a, b, 0, 20, 20, 50}
			// gives [20, 0, 30].
			int[] new_val_list = new int[ new_data.targetPercentNew.Length - 3 ];
			int new_list_size = new_val_list.Length;
			
			for ( int index = 3 ; index < new_data.targetPercentNew.Length ; index++ )
			{
				new_val_list[index-3] = (int)new_data.targetPercentNew[index] - (int)new_data.targetPercentNew[index-1];
			}
			
			// One pass scans from both ends. min_val becomes the first index with a positive step
			// and max_val the last, and max_ret is that last step. For [20, 0, 30] this gives min
			// 0, max 2 and max_ret 30, shown as "30%)".
			for ( int index = 0 ; index < new_list_size ; index++ )
			{
				low_index = new_list_size - 1 - index;
				
				if ( new_val_list[index] > 0 && min_val == -1 )
				{
					min_val = index;
				}
				
				if ( new_val_list[low_index] > 0 && max_val == -1 )
				{
					max_val = low_index;
					max_ret = new_val_list[low_index];
				}
			}
			
			// A single positive step makes min and max the same index, and the ratio is then shown
			// as 100. If no step is positive, both stay -1 and also count as equal.
			if ( min_val == max_val )
			{
				max_ret = 100;
			}
			
			sprMinGrade.spriteName 			= GlobalData.Instance().getGradeIconName(min_val);
			sprMaxGrade.spriteName 			= GlobalData.Instance().getGradeIconName(max_val);
			sprTargetMaxGrade.spriteName 	= GlobalData.Instance().getGradeIconName(max_val);
			labMaxRatio.text 				= max_ret.ToString() + "%)";
			labItemIndex.text				= (m_iSelectedIndex + 1) + "/" + f_store.GetLureCount();
			
			// The owned count is shown only for owned lures with a positive quantity; anything
			// else shows "0".
			if( isOwned && new_data.Quantity > 0 )
				labOwnedValue.text 				= new_data.Quantity.ToString();
			else
				labOwnedValue.text 				= "0";
			
			// Only the first positive bonus is shown, checked in this order: flick action, flick
			// time, reel performance, exp, power, tension. Fractional bonuses show as percent, so
			// reelPerfPlus 0.15 reads "+15%". With none, a fallback caption is shown.
			if ( (float)new_data.flickActionPlus > 0 )
			{
				labBonusValue.text 				= RF2UI_Control.instance().m_SourceTextData.Get_ICOSTH() + " +" + ((int)(float)new_data.flickActionPlus);
			}
			else if ( (float)new_data.flickTimePlus > 0 )
			{
				labBonusValue.text				= RF2UI_Control.instance().m_SourceTextData.Get_SetTheHookTime() + " +" + (new_data.flickTimePlus);
			}
			else if ( (float)new_data.reelPerfPlus > 0 )
			{
				labBonusValue.text 				= RF2UI_Control.instance().m_SourceTextData.Get_IRP() + " +" + Mathf.RoundToInt((float)new_data.reelPerfPlus*100) + "%";
			}
			else if ( (float)new_data.expGetPlus > 0 )
			{
				labBonusValue.text 				= RF2UI_Control.instance().m_SourceTextData.Get_ItemGet() + " +" + Mathf.RoundToInt((float)new_data.expGetPlus*100) + "%";
			}
			else if ( (int)new_data.powerPlus > 0 )
			{
				labBonusValue.text 				= RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(4) + " +" + (new_data.powerPlus);
			}
			else if ( (int)new_data.tensionPlus > 0 )
			{
				labBonusValue.text 				= RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(5) + " +" + (new_data.tensionPlus);
			}
			else
			{
				labBonusValue.text 				= RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(32);
			}
			
			
			labCostCoin.text	   = new_data.coins.ToString();
			labCostBucks.text	   = new_data.bucks.ToString();
			
			// Resets the shop's blocked state only after all labels are filled and just before the
			// purchase state is decided.
			FishingShop.Instance.ResetImpossible();
			
			if ( limitvalue == 0 )
			{
                // Only one currency button is active, but the lock code below dims or enables
                // both.
                bool isBucksBuy = ShopInvenMgr.Instance.IsBucksBuyLure((int)new_data.id);

				goImpossible.SetActive(false);
				goPurchase.SetActive(true);

                if (isBucksBuy == true)
                {
                    Btn_Purchase.gameObject.SetActive(false);
                    Btn_PurchaseBucks.gameObject.SetActive(true);
                }
                else
                {
                    Btn_PurchaseBucks.gameObject.SetActive(false);
                    Btn_Purchase.gameObject.SetActive(true);
                }

                // Below the lure's rank, both buttons are dimmed and made unclickable. Otherwise
                // both are restored, because the same buttons are reused across selections, and
                // the discount is sent only on this unlocked path.
                if (pl.Rank < (int)new_data.rank)
				{
					FishingShop.Instance.SetUnlockLv((int)new_data.rank);
					Btn_PurchaseBucks.collider.enabled 		= false;
					Btn_PurchaseBucks.alpha = 0.5f;
					Btn_Purchase.collider.enabled 		= false;
					Btn_Purchase.alpha 					= 0.5f;
				}
				else
				{					
					Btn_Purchase.collider.enabled 		= true;
					Btn_Purchase.alpha 					= 1.0f;
					Btn_PurchaseBucks.collider.enabled 		= true;
					Btn_PurchaseBucks.alpha = 1.0f;
					FishingShop.Instance.SetDiscount(new_data.Sales);
				}
			}
			else
			{
				FishingShop.Instance.SetLimitBuy(limitvalue);
				// The limit text steps by two from entry 18, so limitvalue 1 uses entry 20 and 2
				// uses entry 22.
				labLimitBuy.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(18 + (limitvalue * 2));
				goImpossible.SetActive(true);
				goPurchase.SetActive(false);
			}
		}
    }

    public LureData getSelectLure()
    {
        return selectedLureData;
    }

    public int getSelectIndex()
    {
        return m_iSelectedIndex; 
    }


}
