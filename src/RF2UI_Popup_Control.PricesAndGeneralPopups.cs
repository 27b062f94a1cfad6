/*
 * Fills and opens the shared general popup panel for shop purchases, repairs, upgrades and
 * notices, and also drives the rate and tournament popups. The Set*Value methods write the prompt
 * text and store the pending price, item index and target item in shared fields (lineData,
 * lureData, the m_iCoins_* fields, SetBucksSync_TempValue, m_iPopupComplete). The Show* methods
 * choose which of the three button groups are visible, replay the scale tween and look up the
 * message text by kind through mPopupManager. Lure and consumable purchases switch the panel into
 * a quantity mode, where the arrow buttons re-price the total against the player's balance. Clicks
 * on the general popup arrive through OnClick_GeneralPopup, which passes the clicked object's name
 * on to SetPopup_KeyPressEvent.
 */
using UnityEngine;
using System;
public partial class RF2UI_Popup_Control : MonoBehaviour
{
    /// <summary>
    /// Prepares a coin-paid line upgrade. The line id goes into m_iCoins_upgradeID and
    /// m_iCoins_repairID is cleared, so only one coin target is set, and m_iPopupComplete becomes
    /// 1. ShowUpgradePopup receives the tension at the current level and at the next level, so
    /// tensionUpgrade must have an entry at UpgradeLevel + 1. For example, level 2 shows entries 2
    /// and 3.
    /// </summary>
    public void SetLineUpgradeValue_Coin(LineData rd, int costValue)
    {

        lineData = rd;

        m_iCoins_cost = costValue;
        m_iCoins_upgradeID = (int)rd.id;
        m_iCoins_repairID = 0;
        m_iPopupComplete = 1;
        ShowUpgradePopup(rd.UpgradeLevel, (int)rd.tensionUpgrade[rd.UpgradeLevel], (int)rd.tensionUpgrade[rd.UpgradeLevel + 1], costValue, false, false);
    }
    /// <summary>
    /// Prepares a bucks-paid line repair. It passes 2 as the first SetBucksSync_TempValue argument,
    /// where purchases pass 0. It also passes the line id and the number of missing duration
    /// points, and sets m_iPopupComplete to 4, the same value SetAllRepairValue_Bucks uses.
    /// </summary>
    public void SetLineRepairValue(LineData rd, int costValue)
    {
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Repair_Bucks(costValue);
        Popup_General_Panel.text_Label.text = sMessage;
        // Missing duration is rounded up. For example, CurMaxDuration 100 and CurDuration 72.5
        // give 27.5, which becomes 28.
        int Count = Mathf.CeilToInt(rd.CurMaxDuration - rd.CurDuration);

        // The market index is the line id offset by 1000000, so id 7 gives 1000007. Line and lure
        // purchases use the same formula.
        int mMarketItemIndex = 1000000 + (int)rd.id;
        SetBucksSync_TempValue(2, mMarketItemIndex,costValue,0,0, (int)rd.id, Count);
        lineData = rd;
        m_iPopupComplete = 4;
    }
    /// <summary>
    /// Coin counterpart of SetLineRepairValue. It stores the line id as the repair target, clears
    /// the upgrade target and sets m_iPopupComplete to 3, where the bucks path sets 4.
    /// SetBucksSync_TempValue is not called.
    /// </summary>
    public void SetLineRepairValue_Coin(LineData rd, int costValue)
    {

        lineData = rd;

        m_iCoins_cost = costValue;
        m_iCoins_upgradeID = 0;
        m_iCoins_repairID = (int)rd.id;

        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Repair_Coins(costValue);
        Popup_General_Panel.text_Label.text = sMessage;
        m_iPopupComplete = 3;
    }

    /// <summary>
    /// Bucks purchase of a line. The store slot is kept in m_iStore_Select_Index next to the market
    /// index that is derived from the line id.
    /// </summary>
    public void SetLinePurchaseValue(LineData rd, int costValue, int selectIndex)
    {
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();

        Popup_General_Panel.text_Label.text = sMessage;
        int mMarketItemIndex = 1000000 + (int)rd.id;
        SetBucksSync_TempValue(0, mMarketItemIndex, costValue,0,0, 0,0);
        lineData = rd;
        m_iStore_Select_Index = selectIndex;
    }
    /// <summary>
    /// Coin purchase of a line. Both coin target ids are cleared, so no upgrade or repair id from
    /// an earlier popup stays set for this purchase.
    /// </summary>
    public void SetLinePurchaseValue_Coin(LineData rd, int costValue, int selectIndex)
    {
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();
        Popup_General_Panel.text_Label.text = sMessage;
        lineData = rd;

        m_iCoins_cost = costValue;
        m_iCoins_upgradeID = 0;
        m_iCoins_repairID = 0;

        m_iStore_Select_Index = selectIndex;
    }


    /// <summary>
    /// Same steps as SetLinePurchaseValue, applied to a lure, and the panel then switches to
    /// quantity mode priced in bucks.
    /// </summary>
    public void SetLurePurchaseValue(LureData rd, int costValue, int selectIndex)
    {
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();

        Popup_General_Panel.text_Label.text = sMessage;
        int mMarketItemIndex = 1000000 + (int)rd.id;
        SetBucksSync_TempValue(0, mMarketItemIndex, costValue, 0, 0, 0, 0);        
        lureData = rd;
        m_iStore_Select_Index = selectIndex;
        // SetMultiple_PurchasePopup empties text_Label and moves the message into text_Label2, so
        // the text written a few lines above does not stay in the main label.
        SetMultiple_PurchasePopup(sMessage, costValue, false);
    }
    /// <summary>
    /// Coin lure purchase. It resets the coin target ids like the line coin purchase does, then
    /// opens quantity mode with the coin sprite.
    /// </summary>
    public void SetLurePurchaseValue_Coin(LureData rd, int costValue, int selectIndex)
    {
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();

        Popup_General_Panel.text_Label.text = sMessage;
        lureData = rd;

        m_iCoins_cost = costValue;
        m_iCoins_upgradeID = 0;
        m_iCoins_repairID = 0;
        m_iStore_Select_Index = selectIndex;

        SetMultiple_PurchasePopup(sMessage, costValue, true);
    }

	/// <summary>
	/// Unlike lines and lures, the market index comes from the store slot and not from an item id.
	/// For example, slot 3 gives 1000403.
	/// </summary>
	public void SetReelPurchaseValue(int costValue, int selectIndex)
	{
		string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();
		Popup_General_Panel.text_Label.text = sMessage;
		int mMarketItemIndex = 1000400+ selectIndex;
		SetBucksSync_TempValue(0, mMarketItemIndex, costValue, 0, 0, 0, 0); 
		m_iStore_Select_Index = selectIndex;
	}

    /// <summary>
    /// The caller supplies the market index directly. Only the generic purchase text and the
    /// pending bucks values are set here.
    /// </summary>
    public void SetTackleBoxPurchaseValue(int puchaseID , int costValue)
    {
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();
        Popup_General_Panel.text_Label.text = sMessage;
        SetBucksSync_TempValue(0, puchaseID, costValue, 0, 0, 0, 0);
       
    }

    /// <summary>
    /// Same steps as SetTackleBoxPurchaseValue. The caller's index selects what is recharged.
    /// </summary>
    public void SetRechargeValue_Coin(int puchaseID, int costValue)
    {
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();
        Popup_General_Panel.text_Label.text = sMessage;     
        SetBucksSync_TempValue(0, puchaseID, costValue, 0, 0, 0, 0);
	}
	public void SetRechargeValue_Energy(int puchaseID, int costValue)
	{
		string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();
		Popup_General_Panel.text_Label.text = sMessage;
		SetBucksSync_TempValue(0, puchaseID, costValue, 0, 0, 0, 0);
	}

	/// <summary>
	/// Like the other recharge setters, but it also opens bucks quantity mode so that several units
	/// can be bought at once.
	/// </summary>
	public void SetRechargeValue_Consumables(int puchaseID, int costValue)
	{
		string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();
		Popup_General_Panel.text_Label.text = sMessage;
		SetBucksSync_TempValue(0, puchaseID, costValue, 0, 0, 0, 0);

		SetMultiple_PurchasePopup(sMessage, costValue, false);
	}

    /// <summary>
    /// The message text is built from the cost and both rank strings. The pending bucks values use
    /// the caller's index and cost.
    /// </summary>
    public void SetGoFishing(int puchaseID, int costValue, string mRank, string mUnlockRank)
    { 
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_GoFishing(costValue, mRank, mUnlockRank);  
        SetBucksSync_TempValue(0, puchaseID, costValue, 0, 0, 0, 0);
        Popup_General_Panel.text_Label.text = sMessage;
    }

    /// <summary>
    /// The popup message for kind has its "#" replaced by the InstantFishTankUp price at the given
    /// level. The same price becomes the pending bucks cost under the fixed index 1002000.
    /// </summary>
    public void SetTemporarilyUpgrade(int kind, int tmpTankUpgradeLv)
    {
        string sMessage = mPopupManager.GetPopupMessage(kind);
        sMessage = sMessage.Replace("#", mPlayer.InstantFishTankUp[tmpTankUpgradeLv].ToString());
        Popup_General_Panel.text_Label.text = sMessage;

        SetBucksSync_TempValue(0, 1002000, mPlayer.InstantFishTankUp[tmpTankUpgradeLv], 0, 0, 0, 0);        
    }

    /// <summary>
    /// Repairs everything with bucks. Instead of per-item values it records index 2000100 in
    /// m_ibucks_sIndex and the two ids in m_iRepair_Rid and m_iRepair_Lid. SetBucksSync_TempValue
    /// is not called here.
    /// </summary>
    public void SetAllRepairValue_Bucks(int m_rid, int m_lid, int costValue)
    {
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Repair_Bucks(costValue);
        Popup_General_Panel.text_Label.text = sMessage;
        m_ibucks_sIndex = 2000100;    
        m_iPopupComplete = 4;
        m_iRepair_Rid = m_rid;
        m_iRepair_Lid = m_lid;

    }
    /// <summary>
    /// Coin counterpart of SetAllRepairValue_Bucks. It uses index 2000200 and m_iPopupComplete 3.
    /// </summary>
    public void SetAllRepairValue_Coin(int m_rid, int m_lid, int costValue)
    {
        string sMessage = RF2UI_Control.instance().m_SourceTextData.Get_Repair_Coins(costValue);      
        Popup_General_Panel.text_Label.text = sMessage;
        m_ibucks_sIndex = 2000200;   
        m_iPopupComplete = 3;
        m_iRepair_Rid = m_rid;
        m_iRepair_Lid = m_lid;
    }

    /// <summary>
    /// Switches the general panel into quantity mode. The count starts at 1 and the unit cost is
    /// stored, so ChangeMultiple_PurchasePopupValue can compute totals later.
    /// </summary>
    private void SetMultiple_PurchasePopup(string text, int costValue, bool isCoin)
    {
        Popup_General_Panel.text_Label.text = string.Empty;
        Popup_General_Panel.Multiple_purchase_grp.SetActive(true);
        Popup_General_Panel.text_Label2.text = text;

        Popup_General_Panel.isCoin = isCoin;
        Popup_General_Panel.Multiple_BuyCount = 1;
        Popup_General_Panel.Multiple_BuyCost = costValue;

        Popup_General_Panel.text_Label2_EA.text = Popup_General_Panel.Multiple_BuyCount.ToString();
        Popup_General_Panel.text_Label2_Price.text = Popup_General_Panel.Multiple_BuyCost.ToString();

        // Sprite group entry 1 is shown for coins and entry 0 for bucks.
        if (Popup_General_Panel.isCoin)
        {
            Popup_General_Panel.Multiple_purchase_Sprite_grp[0].SetActive(false);
            Popup_General_Panel.Multiple_purchase_Sprite_grp[1].SetActive(true);
        }
        else
        {
            Popup_General_Panel.Multiple_purchase_Sprite_grp[0].SetActive(true);
            Popup_General_Panel.Multiple_purchase_Sprite_grp[1].SetActive(false);
            // m_ibucks_kind is set only on the bucks path. The coin path leaves it unchanged.
            m_ibucks_kind = 5;
        }
    }

    /// <summary>
    /// Applies a step to the quantity. The total is the new count times Multiple_BuyCost. For
    /// example, count 1 and unit cost 30 with a step of +10 give count 11 and a total of 330. The
    /// new count and total are kept only if the player's balance check accepts the negated total.
    /// </summary>
    private void ChangeMultiple_PurchasePopupValue(int mValue)
    {
        bool mIsPossiblePurchase = false;

        int mPurchaseCount = Popup_General_Panel.Multiple_BuyCount + mValue;
        int mPuchasePrice = 0;

        // A step that would bring the count to 0 or below is ignored, so the count never drops
        // below 1. For example, count 5 with a step of -10 changes nothing.
        if (mPurchaseCount > 0)
        {
            mPuchasePrice = mPurchaseCount * Popup_General_Panel.Multiple_BuyCost;

            if (Popup_General_Panel.isCoin)
            {
                // For coins, the accepted total is stored in m_iCoins_cost.
                if (mPlayer.Change_Coins_Check(-mPuchasePrice))
                {
                    mIsPossiblePurchase = true;
                    m_iCoins_cost = mPuchasePrice;
                }
            }
            else
            {
                // For bucks, the accepted total goes to m_ibucks_sCoin. This path uses
                // Change_Bucks, where the coin path uses Change_Coins_Check.
                if (mPlayer.Change_Bucks(-mPuchasePrice))
                {
                    mIsPossiblePurchase = true;
                    m_ibucks_sCoin = mPuchasePrice;
                }
            }

            // If the balance check fails, the count and labels keep their previous values, so the
            // display always matches the last accepted total.
            if (mIsPossiblePurchase)
            {
                Popup_General_Panel.Multiple_BuyCount = mPurchaseCount;
                Popup_General_Panel.text_Label2_EA.text = Popup_General_Panel.Multiple_BuyCount.ToString();
                Popup_General_Panel.text_Label2_Price.text = mPuchasePrice.ToString();
            }
        }
    }

    /// <summary>
    /// The arrow buttons are told apart by GameObject name. The "1" arrows step by 1 and the "2"
    /// arrows step by 10. Any other name is ignored.
    /// </summary>
    public void OnClick_Multyple_Purchase(GameObject go)
    {
        switch (go.name)
        {
            case "5_Add_arrow1":
                ChangeMultiple_PurchasePopupValue(1);
                break;

            case "5_Add_arrow2":
                ChangeMultiple_PurchasePopupValue(10);
                break;

            case "5_Sub_arrow1":
                ChangeMultiple_PurchasePopupValue(-1);
                break;

            case "5_Sub_arrow2":
                ChangeMultiple_PurchasePopupValue(-10);
                break;
        }
    }


    /// <summary>
    /// Opens the general panel for a bucks purchase identified by kind. Kind is stored in
    /// m_ibucks_sIndex. Only kinds 1000903 and 1000914 rewrite the text; any other kind keeps
    /// whatever text a Set*Value method wrote before.
    /// </summary>
    public void ShowBucksSyncPopup(int kind, PopupType Popup_type)
    {
        bBucksSync = false;
        if (Popup_type == PopupType.PB_YESNO)
        {
            Popup_General_Panel.btn_grp[0].SetActive(true);
            Popup_General_Panel.btn_grp[1].SetActive(true);
            Popup_General_Panel.btn_grp[2].SetActive(false);
            // Enabling the collider on button group 1 makes it clickable again even if it was
            // disabled before.
            Popup_General_Panel.btn_grp[1].GetComponent<BoxCollider>().enabled = true;

        }
        else if (Popup_type == PopupType.PB_OK)
        {
            Popup_General_Panel.btn_grp[0].SetActive(false);
            Popup_General_Panel.btn_grp[1].SetActive(false);
            Popup_General_Panel.btn_grp[2].SetActive(true);
            SetBTNOK_Collider();
        }

        m_ibucks_sIndex = kind;
        Popup_General_Panel.Root.SetActive(true);

        if (!Popup_General_Panel.Tween_scale_panel.gameObject.activeSelf)
        {
            Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(true);
        }
        // Resetting and then playing forward replays the opening scale animation every time the
        // popup is shown, even if the panel is already visible.
        Popup_General_Panel.Tween_scale_panel.ResetToBeginning();
        Popup_General_Panel.Tween_scale_panel.PlayForward();

        if (kind >= 1000200 && kind <= 1000299)
        {
        }
        else if (kind >= 1000300 && kind <= 1000399)
        {
        }
        else if (kind >= 1000400 && kind <= 1000499)
        {

        }
        else if (kind >= 1000500 && kind <= 1000599)
        {
        }
        else if (kind >= 1000600 && kind <= 1000609)
        {

        }           
        else if (kind >= 1000610 && kind <= 1000699)
        {

        }
        else if (kind >= 1000700 && kind <= 1000798)
        {
        }
        else if (kind >= 1000799 && kind <= 1000898)
        {

        }
        else if (kind >= 1000899 && kind <= 1000999)
        {
            switch(kind)
            {
                // Message 0 with "#" replaced by 10, and 10 as the pending cost.
                case 1000903:                
                    Popup_General_Panel.text_Label.text = mPopupManager.GetPopupMessage(0);
                    Popup_General_Panel.text_Label.text = Popup_General_Panel.text_Label.text.Replace("#", 10.ToString());
                    SetBucksSync_TempValue(0, kind, 10,0,0, 0,0);
                    break;

                // Message 89 with "#" replaced by mPlayer.TempPowerUp, which is also the pending
                // cost.
                case 1000914:
                    Popup_General_Panel.text_Label.text = mPopupManager.GetPopupMessage(89);
                    Popup_General_Panel.text_Label.text = Popup_General_Panel.text_Label.text.Replace("#", mPlayer.TempPowerUp.ToString());
                    SetBucksSync_TempValue(0, kind, mPlayer.TempPowerUp, 0, 0, 0, 0);
                    break;
            }
        }

		// The quantity group is hidden only when text_Label has text. SetMultiple_PurchasePopup
		// empties that label, so quantity mode stays visible when none of the cases above writes
		// to it.
		if(!Popup_General_Panel.text_Label.text.Equals(string.Empty))
			Popup_General_Panel.Multiple_purchase_grp.SetActive(false);
    }
    /// <summary>
    /// OK-only notice built from message 60, with "#" replaced by the friend's name.
    /// </summary>
    public void ShowSendGiftSuccessPopup(string friendName)
    {
        Popup_General_Panel.btn_grp[0].SetActive(false);
        Popup_General_Panel.btn_grp[1].SetActive(false);
        Popup_General_Panel.btn_grp[2].SetActive(true);
        SetBTNOK_Collider();
        m_iGeneral_kind = 60;
        Popup_General_Panel.Root.SetActive(true);
        if (!Popup_General_Panel.Tween_scale_panel.gameObject.activeSelf)
        {
            Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(true);
        }
        Popup_General_Panel.Tween_scale_panel.ResetToBeginning();
        Popup_General_Panel.Tween_scale_panel.PlayForward();

        string sMsg = mPopupManager.GetPopupMessage(m_iGeneral_kind);
        sMsg = sMsg.Replace("#", friendName);
        Popup_General_Panel.text_Label.text = sMsg;
    }
    /// <summary>
    /// Inbox kinds 1, 2 and 3 map to messages 72, 73 and 74. Any other kind leaves the previous
    /// text and m_iGeneral_kind unchanged.
    /// </summary>
    public void ShowGeneralPopup_Inbox(int kind)
    {
        Popup_General_Panel.btn_grp[0].SetActive(false);
        Popup_General_Panel.btn_grp[1].SetActive(false);
        Popup_General_Panel.btn_grp[2].SetActive(true);
        SetBTNOK_Collider();

        Popup_General_Panel.Root.SetActive(true);
        if (!Popup_General_Panel.Tween_scale_panel.gameObject.activeSelf)
        {
            Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(true);
        }
        Popup_General_Panel.Tween_scale_panel.ResetToBeginning();
        Popup_General_Panel.Tween_scale_panel.PlayForward();

		Popup_General_Panel.text_Label.pivot = UIWidget.Pivot.Center;

        switch (kind)
        {
		   
            case 1:
				m_iGeneral_kind = 72;
				Popup_General_Panel.text_Label.text = mPopupManager.GetPopupMessage(m_iGeneral_kind);
                break;
            case 2:
				m_iGeneral_kind = 73;
				Popup_General_Panel.text_Label.text = mPopupManager.GetPopupMessage(m_iGeneral_kind);
                break;
            case 3:
				m_iGeneral_kind = 74;
				Popup_General_Panel.text_Label.text = mPopupManager.GetPopupMessage(m_iGeneral_kind);
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// OK-only notice built from message 82, with "#" replaced by the amount of bucks.
    /// ShowGetFreeBucksPopup uses the same message and also centers the label.
    /// </summary>
    public void ShowTrialPay_earned(int m_iGetBucks)
    {
        
        Popup_General_Panel.btn_grp[0].SetActive(false);
        Popup_General_Panel.btn_grp[1].SetActive(false);
        Popup_General_Panel.btn_grp[2].SetActive(true);
        SetBTNOK_Collider();

        
        Popup_General_Panel.Root.SetActive(true);
        if (!Popup_General_Panel.Tween_scale_panel.gameObject.activeSelf)
        {
            Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(true);
        }
        Popup_General_Panel.Tween_scale_panel.ResetToBeginning();
        Popup_General_Panel.Tween_scale_panel.PlayForward();

        m_iGeneral_kind = 82;
        string sMsg = mPopupManager.GetPopupMessage(m_iGeneral_kind);
        sMsg = sMsg.Replace("#", m_iGetBucks.ToString());
       Popup_General_Panel.text_Label.text = sMsg;
    }

    /// <summary>
    /// OK-only notice built from message 83, with "#" replaced by the friend's name.
    /// </summary>
    public void ShowGeneralPopup_Request(string friendName)
    {
        Popup_General_Panel.btn_grp[0].SetActive(false);
        Popup_General_Panel.btn_grp[1].SetActive(false);
        Popup_General_Panel.btn_grp[2].SetActive(true);
        SetBTNOK_Collider();

        Popup_General_Panel.Root.SetActive(true);
        if (!Popup_General_Panel.Tween_scale_panel.gameObject.activeSelf)
        {
            Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(true);
        }
        Popup_General_Panel.Tween_scale_panel.ResetToBeginning();
        Popup_General_Panel.Tween_scale_panel.PlayForward();

        m_iGeneral_kind = 83;
        string sMsg = mPopupManager.GetPopupMessage(m_iGeneral_kind);
        sMsg = sMsg.Replace("#", friendName);
        Popup_General_Panel.text_Label.text = sMsg;
    }

    /// <summary>
    /// The reward fields are stored before the popup is shown, because case 10120 in
    /// ShowGeneralPopup formats the reward count into its text. Reward type 419 always forces kind
    /// 10120, whatever kind the caller passed.
    /// </summary>
    public void ShowGeneralPopup_Mail(int kind, PopupType Popup_type, int rewardKind, int rewardCount)
    {
        m_iInbox_Mail_RewardItemType = rewardKind;
        m_iInbox_Mail_RewardItmeCount = rewardCount;

        if (m_iInbox_Mail_RewardItemType == 419)
        {
            kind = 10120;
        }        

        ShowGeneralPopup(kind, Popup_type);
    }

    /// <summary>
    /// Makes sure the OK button's collider is enabled, so that the OK button can be clicked.
    /// </summary>
    private void SetBTNOK_Collider()
    {
       if (!Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled)
        {
            Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Shows the rate popup with message 55 and replays its scale tween.
    /// </summary>
    public void ShowRatePopup()
    {
        {
            Popup_Rate_Panel.Root.SetActive(true);
            Popup_Rate_Panel.Tween_scale_panel.ResetToBeginning();
            Popup_Rate_Panel.Tween_scale_panel.PlayForward();
            Popup_Rate_Panel.text_Label.text = mPopupManager.GetPopupMessage(55);
        }
    }

    /// <summary>
    /// The choice is recorded only while ReViewState is 0. Rate opens the review page and sets the
    /// state to 1. Remind sets the state to 2 and resets ReViewCount. Never sets the state to 1.
    /// The popup closes in every case.
    /// </summary>
    public void OnClickRatePopup(GameObject go)
    {
        if (GlobalData.Instance().ReViewState == 0)
        {
            switch (go.name)
            {
                case "4_Rate_btn":
                    Support.ShowReViewPage();
                    GlobalData.Instance().ReViewState = 1;
                    break;

                case "4_Remind_btn":
                    GlobalData.Instance().ReViewState = 2;
                    GlobalData.Instance().ReViewCount = 0;
                    break;

                case "4_Never_btn":
                    GlobalData.Instance().ReViewState = 1;
                    break;
            }
        }
        Popup_Rate_Panel.Root.SetActive(false);
    }

    /// <summary>
    /// The back key counts as the Rate button: while ReViewState is 0 it opens the review page and
    /// sets the state to 1, then the popup closes.
    /// </summary>
    public void SetRatePopupBackKeyEvent()
    {
        if (GlobalData.Instance().ReViewState == 0)
        {
            Support.ShowReViewPage();
            GlobalData.Instance().ReViewState = 1;
        }
        Popup_Rate_Panel.Root.SetActive(false);
    }

	/// <summary>
	/// The TournamentPrizePopup component fills its content before the scale tween is replayed.
	/// </summary>
	public void ShowTournamentReward()
	{
		Popup_TournementReward_Panel.Root.GetComponent<TournamentPrizePopup>().ShowPopup();
		if(!Popup_TournementReward_Panel.Tween_scale_panel.gameObject.activeSelf)
		{
			Popup_TournementReward_Panel.Tween_scale_panel.gameObject.SetActive(true);
		}
		Popup_TournementReward_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_TournementReward_Panel.Tween_scale_panel.PlayForward();
	}

	/// <summary>
	/// Only the close button named "2_xBtn_popup" is handled. It hides the root.
	/// </summary>
	public void OnClick_TournamentReward(GameObject go)
	{
		switch(go.name)
		{
			case "2_xBtn_popup":
				Popup_TournementReward_Panel.Root.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Same pattern as ShowTournamentReward, using the TournamentRankingPopup component.
	/// </summary>
	public void ShowTournamentRanking()
	{
		Popup_TournementRanking_Panel.Root.GetComponent<TournamentRankingPopup>().ShowPopup();
		if(!Popup_TournementRanking_Panel.Tween_scale_panel.gameObject.activeSelf)
		{
			Popup_TournementRanking_Panel.Tween_scale_panel.gameObject.SetActive(true);
		}
		Popup_TournementRanking_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_TournementRanking_Panel.Tween_scale_panel.PlayForward();
	}

	public void OnClick_TournamentRanking(GameObject go)
	{
		switch(go.name)
		{
			case "2_xBtn_popup":
				Popup_TournementRanking_Panel.Root.SetActive(false);
				break;
		}
	}

    /// <summary>
    /// OK-only notice built from message 95. "#" is replaced by the current rank and "*" by the
    /// unlock rank.
    /// </summary>
    public void NotOpenTournamentMap(string mRank, string mUnlockRank)
    {
        Popup_General_Panel.btn_grp[0].SetActive(false);
        Popup_General_Panel.btn_grp[1].SetActive(false);
        Popup_General_Panel.btn_grp[2].SetActive(true);
        Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = true;
        m_iGeneral_kind = 95;
        Popup_General_Panel.Root.SetActive(true);
        if (!Popup_General_Panel.Tween_scale_panel.gameObject.activeSelf)
        {
            Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(true);
        }
        Popup_General_Panel.Tween_scale_panel.ResetToBeginning();
        Popup_General_Panel.Tween_scale_panel.PlayForward();
        string sMsg = mPopupManager.GetPopupMessage(m_iGeneral_kind);
        sMsg = sMsg.Replace("#", mRank.ToString());
        sMsg = sMsg.Replace("*", mUnlockRank.ToString());
        Popup_General_Panel.text_Label.text = sMsg;

		if(!Popup_General_Panel.text_Label.text.Equals(string.Empty))
			Popup_General_Panel.Multiple_purchase_grp.SetActive(false);
    }

    /// <summary>
    /// Uses message 82 like ShowTrialPay_earned, but also forces the label pivot to Center.
    /// </summary>
    public void ShowGetFreeBucksPopup(int amount)
    {
        Popup_General_Panel.btn_grp[0].SetActive(false);
        Popup_General_Panel.btn_grp[1].SetActive(false);
        Popup_General_Panel.btn_grp[2].SetActive(true);
        SetBTNOK_Collider();
        m_iGeneral_kind = 82;
        Popup_General_Panel.Root.SetActive(true);
        if (!Popup_General_Panel.Tween_scale_panel.gameObject.activeSelf)
        {
            Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(true);
        }
        Popup_General_Panel.Tween_scale_panel.ResetToBeginning();
        Popup_General_Panel.Tween_scale_panel.PlayForward();

        string sMsg = mPopupManager.GetPopupMessage(m_iGeneral_kind);
        sMsg = sMsg.Replace("#", "" + amount);

        Popup_General_Panel.text_Label.pivot = UIWidget.Pivot.Center;
        Popup_General_Panel.text_Label.text = sMsg;


    }

    /// <summary>
    /// Returns Center alignment for listed message kinds and Left for all others. The test uses
    /// kind + 1. For example, kind 4 becomes 5 and is centered, while kind 5 becomes 6 and is
    /// left-aligned. Kind 10102 becomes 10103 and falls in the centered range.
    /// </summary>
    private UIWidget.Pivot popupPivot(int kind)
    {
        kind += 1;
        if (kind == 5 || kind == 9
            || kind == 11 || kind == 13
            || kind == 15 || kind == 28
            || kind == 30 || kind == 31
            || kind == 33 || kind == 39
            || kind == 40 || kind == 41
            || kind == 42 || kind == 44
            || kind == 46 || kind == 47
            || kind == 54 || kind == 55
            || kind == 64 || kind == 65
            || kind == 68 || kind == 69
            || kind == 72 || kind == 73
            || kind == 74 || kind == 75
            || kind == 79 || kind == 82
            || kind == 83 || kind == 84
			|| kind == 85 || kind == 87
			|| kind == 88 || kind == 89
			|| kind == 95 || kind == 97
			|| kind == 98 || kind == 37
			|| (kind >= 10103 && kind <= 10107) || kind == 111 
			|| kind == 112 || kind == 10122
			|| kind == 10126 || kind == 10127
			|| kind == 10128)
        {
            return UIWidget.Pivot.Center;
        }

        return UIWidget.Pivot.Left;
    }    
    /// <summary>
    /// Shows caller-supplied text instead of a looked-up message. PB_NONE hides all three button
    /// groups. Kind is only stored and used for alignment: kinds 0 and 31 are centered and all
    /// others are left-aligned, so the default kind 0 gives centered text.
    /// </summary>
    public void ShowGeneralPopup(PopupType Popup_type, string msg , int kind = 0)
    {
        m_ibucks_sIndex = 0;
        bBucksSync = false;
        if (Popup_type == PopupType.PB_YESNO)
        {
            Popup_General_Panel.btn_grp[0].SetActive(true);
            Popup_General_Panel.btn_grp[1].SetActive(true);
            Popup_General_Panel.btn_grp[2].SetActive(false);
            Popup_General_Panel.btn_grp[1].GetComponent<BoxCollider>().enabled = true;
        }
        else if (Popup_type == PopupType.PB_OK)
        {
            Popup_General_Panel.btn_grp[0].SetActive(false);
            Popup_General_Panel.btn_grp[1].SetActive(false);
            Popup_General_Panel.btn_grp[2].SetActive(true);
            Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = true;
        }
        else if (Popup_type == PopupType.PB_NONE)
        {
            Popup_General_Panel.btn_grp[0].SetActive(false);
            Popup_General_Panel.btn_grp[1].SetActive(false);
            Popup_General_Panel.btn_grp[2].SetActive(false);
        }

        m_iGeneral_kind = kind;
        Popup_General_Panel.Root.SetActive(true);
        if (!Popup_General_Panel.Tween_scale_panel.gameObject.activeSelf)
        {
            Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(true);
        }
        Popup_General_Panel.Tween_scale_panel.ResetToBeginning();
        Popup_General_Panel.Tween_scale_panel.PlayForward();
        switch (kind)
        {
            case 0:
            case 31:
                Popup_General_Panel.text_Label.pivot = UIWidget.Pivot.Center;            
                break;
            default:
                Popup_General_Panel.text_Label.pivot = UIWidget.Pivot.Left;     
                break;
        }

       
        Popup_General_Panel.text_Label.text = msg;
    }

    /// <summary>
    /// Shows a message looked up by kind. Kinds below 10000 are used as the message number, except
    /// 99, which shows the alarm text centered. For kinds of 10000 and above, 10000 is subtracted,
    /// so 10101 reads message 101. Kind 10129 takes its text from AquariumUI instead. The switch
    /// below then fills placeholders or adjusts buttons for specific kinds.
    /// </summary>
    public void ShowGeneralPopup(int kind, PopupType Popup_type)
    {
        m_ibucks_sIndex = 0;
        bBucksSync = false;
        if (Popup_type == PopupType.PB_YESNO)
        {
            Popup_General_Panel.btn_grp[0].SetActive(true);
            Popup_General_Panel.btn_grp[1].SetActive(true);
            Popup_General_Panel.btn_grp[2].SetActive(false);
            Popup_General_Panel.btn_grp[1].GetComponent<BoxCollider>().enabled = true;
        }
        else if (Popup_type == PopupType.PB_OK)
        {
            Popup_General_Panel.btn_grp[0].SetActive(false);
            Popup_General_Panel.btn_grp[1].SetActive(false);
            Popup_General_Panel.btn_grp[2].SetActive(true);
            Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = true;
        }
        else if(Popup_type == PopupType.PB_NONE)
        {
            Popup_General_Panel.btn_grp[0].SetActive(false);
            Popup_General_Panel.btn_grp[1].SetActive(false);
            Popup_General_Panel.btn_grp[2].SetActive(false);
        }

        m_iGeneral_kind = kind;
        Popup_General_Panel.Root.SetActive(true);
        if (!Popup_General_Panel.Tween_scale_panel.gameObject.activeSelf)
        {
            Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(true);
        }
        Popup_General_Panel.Tween_scale_panel.ResetToBeginning();
        Popup_General_Panel.Tween_scale_panel.PlayForward();
        // The pivot is chosen before the text is set. Kind 99 overrides it to Center just below.
        Popup_General_Panel.text_Label.pivot = popupPivot(m_iGeneral_kind);
            

        if (kind < 10000)
        {
            if (kind == 99)
            {
                Popup_General_Panel.text_Label.pivot = UIWidget.Pivot.Center;
                Popup_General_Panel.text_Label.text = RF2UI_Control.instance().m_SourceTextData.GetAlarmMsg();
            }
            else
            {
                Popup_General_Panel.text_Label.text = mPopupManager.GetPopupMessage(m_iGeneral_kind);
            }
        }
        else
        {
            if(m_iGeneral_kind == 10129)
            {
                Popup_General_Panel.text_Label.text = AquariumUI.Instance.GetOpenSlotPoupMsg();
            }
            else
            {
                Popup_General_Panel.text_Label.text = mPopupManager.GetPopupMessage(m_iGeneral_kind - 10000);
            }
        }
        {
            switch (m_iGeneral_kind)
            {
				case 10124:
					// "#" becomes the player's rank plus one. For example, rank 4 shows 5.
					Popup_General_Panel.text_Label.text = Popup_General_Panel.text_Label.text.Replace("#",  (Player.Instance().Rank+1).ToString() );	// 낚시왕과겨루기 잠금해제
					break;
				case 10120:
					// The text is used as a format string, so its "{0}" slot receives the reward
					// count that ShowGeneralPopup_Mail stored.
					Popup_General_Panel.text_Label.text = string.Format(Popup_General_Panel.text_Label.text, m_iInbox_Mail_RewardItmeCount.ToString());	// 보상물품 갯수
					break;

                case 10101:
                    // "#" becomes the name of the map at m_iOpenMapIndex.
                    string _mapName = RF2UI_Control.instance().m_SourceTextData.Get_MapName(m_iOpenMapIndex);
                    Popup_General_Panel.text_Label.text = Popup_General_Panel.text_Label.text.Replace("#", _mapName);
                    break;

                case 92:
                    // 고투퀘스트, 지금 낚시에 나가시겠습니까? 확인
                    int mMapID = GlobalData.Instance().GetMapIDNoneMode(m_iGoQuestMapIndex);
                    // The map name lookup gets 0 when IsDayMode is true for the quest map index
                    // and 1 otherwise.
                    int _m =0;
                    if (!GlobalData.Instance().IsDayMode(m_iGoQuestMapIndex))
                        _m = 1;

                    string _nextQuestMapName = RF2UI_Control.instance().m_SourceTextData.Get_MapName(mMapID, _m);
                    Popup_General_Panel.text_Label.text = Popup_General_Panel.text_Label.text.Replace("#", _nextQuestMapName);
                    break;
                    
                case 1://1회용 파워업 구매
					Popup_General_Panel.text_Label.text = Popup_General_Panel.text_Label.text.Replace("#", 10.ToString());	// 1회용 파워업
                    break;

                case 9:
                    RodData mRod = mPlayer.GetSelectRodData();
                    // Rod repair price: repairMaxPrice is scaled by the rounded-up missing
                    // duration divided by CurMaxDuration and rounded up. The text then shows the
                    // rounded-up hundredth of that, so a maximum of 250 shows as 3.
                    int mROD_Max_Cost = Mathf.CeilToInt((float)mRod.repairMaxPrice * (Mathf.CeilToInt(mRod.CurMaxDuration - mRod.CurDuration) / mRod.CurMaxDuration));
                    int mROD_Unit_Cost = Mathf.CeilToInt((float)mROD_Max_Cost / 100f);
					Popup_General_Panel.text_Label.text = Popup_General_Panel.text_Label.text.Replace("#", mROD_Unit_Cost.ToString());
                    break;

                case 28:
                    LineData mLine = mPlayer.GetSelectLineData();
                    // Same price calculation as case 9, applied to the selected line.
                    int mLINE_Max_Cost = Mathf.CeilToInt((float)mLine.repairMaxPrice * (Mathf.CeilToInt(mLine.CurMaxDuration - mLine.CurDuration) / mLine.CurMaxDuration));
                    int mLINE_Unit_Cost = Mathf.CeilToInt((float)mLINE_Max_Cost / 100f);
					Popup_General_Panel.text_Label.text = Popup_General_Panel.text_Label.text.Replace("#", mLINE_Unit_Cost.ToString());
                    break;

				case 20:
					break;

				case 39:
                    // Hides the OK button, so a PB_OK popup of this kind shows no buttons.
                    Popup_General_Panel.btn_grp[2].SetActive(false);
					break;
				case 48:
					break;
				case 55:
					break;
                case 25:
                    // Relabels the positive button's child label "4_positive_Label" with
                    // system-font text 10. The label text is not restored here.
                    Popup_General_Panel.btn_grp[2].transform.FindChild("4_positive_Label").gameObject.GetComponent<UILabel>().text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(10); // 확정하기
                    break;

                default:
                    break;
            }
        }

		// Hides the quantity group whenever a message was written, so a normal popup does not show
		// leftover quantity controls.
		if(!Popup_General_Panel.text_Label.text.Equals(string.Empty))
			Popup_General_Panel.Multiple_purchase_grp.SetActive(false);
    }

    /// <summary>
    /// Records the clicked button's position with z set to 0 and forwards its name to
    /// SetPopup_KeyPressEvent. A null go does nothing. Any exception raised while handling the
    /// click is caught and ignored, so it does not propagate to the click source.
    /// </summary>
    public void OnClick_GeneralPopup(GameObject go)
    {
		string sName = string.Empty;

		try
		{
	        if (go != null)
	        {
				PopupOkPos = new Vector3(go.transform.position.x, go.transform.position.y,0f);

	            sName = go.name;

	            SetPopup_KeyPressEvent(sName);
	        }
		}catch(Exception)
		{
		}
    }

    /// <summary>
    /// Starts fishing on the quest map. The tournament flag is cleared and the block check is set
    /// first. An index of 0 or more with day mode selects the map with true and calls
    /// OnClickGoFishing(0). Every other case, including a negative index, selects it with false and
    /// calls OnClickGoFishing(1).
    /// </summary>
    public void goQuestMap()
    {
        int m_iMapIndex = m_iGoQuestMapIndex;
        RF2UI_Control.instance().m_bIsTournament = false;
        RF2UI_Control.instance().m_bBlockCheck = true;
        if (m_iMapIndex >= 0 && GlobalData.Instance().IsDayMode(m_iMapIndex))
        {
            RF2UI_Control.instance().selectMapControl.setState(GlobalData.Instance().GetMapIDNoneMode(m_iMapIndex), true);
            RF2UI_Control.instance().OnClickGoFishing(0);
        }
        else
        {
            RF2UI_Control.instance().selectMapControl.setState(GlobalData.Instance().GetMapIDNoneMode(m_iMapIndex), false);
            RF2UI_Control.instance().OnClickGoFishing(1);
        }
    }
}
