/*
 * Runs the draw screen: Awake registers the component as Instance, fills the localized labels and
 * the price labels from the store data, hides the friend panel if it is open, and shows the
 * window. A button press in OnGotcha sets currentGotchaType, checks the player's balance against
 * the stored price, then sets waitPacket and asks the JSON manager to send a request. GotchaResult
 * and BonusGotchaResult parse the reply string, write the server's balances and timers back to
 * Player and ReddotManager, refresh the buttons and gauge, and pass the data to the result panel.
 * While bPopup is set, Update polls the shared PopupManager so that a yes answer opens the coin or
 * bucks recharge screen. OnDestroy clears Instance and restores whatever screen the player came
 * from.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using JsonFx.Json;
using LitJson;

public class GotchaUI : MonoBehaviour
{
    /// <summary>
    /// The numeric values double as the keys passed to GetStoreInfo_Sales_Price in Awake; NONE
    /// means no draw has been chosen, and BONUS is never priced that way.
    /// </summary>
    public enum GOTCHA_TYPE
    {
        NONE = 0,
        NORMAL = 1004000,
        NORMAL10 = 1004001,
        SPECIAL = 1004002,
        SPECIAL5 = 1004003,
        PRESENTPOINT = 1004004,
        BONUS = 1004005,

    }

    public GameObject window;
    public GameObject specialGotchaBtn;				/// 신보검(뽑기 버튼)
    public GameObject specialGotchaFreeBtn;				/// 신보검(무료 버튼)
    public GameObject normalGotchaBtn;				/// 보검(뽑기 버튼)
    public GameObject normalGotchaFreeBtn;				/// 보검(무료 버튼)

    public UILabel specialTimer;                    /// 신보검 시간 텍스트
    public UILabel normalTimer;                     /// 보검 시간 텍스트
    public UILabel presentPointLabel;				/// 선물 포인트 텍스트

    public GotchaResultUI result;

    public UILabel normalPriceLabel;
    public UILabel normal10PriceLabel;
    public UILabel specialPriceLabel;
    public UILabel special5PriceLabel;
    public UILabel presentPointPriceLabel;

    public UILabel gotchaTitle;
    public UILabel special5Title;
    public UILabel specialTitle;
    public UILabel normal10Title;
    public UILabel normalTitle;
    public UILabel presentPointTitle;

    public UILabel[] getListTitles;
    public UILabel[] gradeLabels;
    public UILabel[] rodLureLineLabels;
    public UILabel[] boostLabels;
    public UILabel[] freeLabels;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever the screen is not open.
    /// </summary>
    public static GotchaUI Instance { get; private set;}
    [HideInInspector]
    public GOTCHA_TYPE currentGotchaType;

    public UISprite sprBonusGauge;              /// 보너스 게이지     
    public UILabel labBonusCount;               /// 보너스 카운트     
    public UILabel labBonusTxt;                 /// 보너스 텍스트     
    public UILabel labBonusPercent;             /// 보너스 퍼센트

    public GameObject btnBonus;                 /// 보너스 버튼       
    public UILabel labBonusItemTxt;              /// 아이템 종류

    public GameObject BonusInfoPanel;           /// 인게임 설정        
    public UILabel labBonusInfoTitle;           /// 인게임 설정 텍스트 
    public UILabel labBonusInfoTxt;             /// 아이템 종류         

    public UILabel labSpecialBonus;             /// 지옥채비 전용


    /// <summary>
    /// Milliseconds since 1970-01-01 UTC, on the same scale as the ReddotManager gotcha times it is
    /// compared with; one second past the epoch gives 1000.
    /// </summary>
    public static long UtcNowMilliseconds
    {
        get
        {
            DateTime epochStartUtc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (long)(DateTime.UtcNow - epochStartUtc).TotalMilliseconds;
        }
    }

    /// <summary>
    /// Format strings filled by SetLocalStrings and used by SetNormalTimer: dayHourMin takes three
    /// arguments, hourMin two, and min and sec one each.
    /// </summary>
    string dayHourMin;
    string hourMin;
    string min;
    string sec;

    /// <summary>
    /// True while a yes/no popup raised here is pending; Update polls it and CheckBackKey refuses
    /// the back key until it clears.
    /// </summary>
    bool bPopup = false;
    /// <summary>
    /// Set only by OpenResultByMail and reset right after use in OpenResult, so it flags just one
    /// result.
    /// </summary>
    bool isMail = false;

    /// <summary>
    /// Raised just before a draw request is sent; while it is true, CheckBackKey will not close the
    /// screen.
    /// </summary>
    [HideInInspector]
    public bool waitPacket = false;

    /// <summary>
    /// Price arrays from the store data; only index 1 is read, both for the label text and for the
    /// balance checks in OnGotcha.
    /// </summary>
    int[] normalPrice;
    int[] normal10Price;
    int[] specialPrice;
    int[] special5Price;
    int[] presentPointPrice;

    /// <summary>
    /// Records that the friend panel was open when this screen came up, so that OnDestroy can
    /// reopen it.
    /// </summary>
    bool fromFriendWindow = false;

    public UIPanelNGUI Panel_Scroll_View;

    /// <summary>
    /// Must run before SetNormalTimer can be used, because it loads the time format strings as well
    /// as every static caption; Awake calls it before SetFreeBtn.
    /// </summary>
    public void SetLocalStrings()
    {
        dayHourMin = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("Dhm");
        hourMin = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("Hm");
        min = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("M");
        sec = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("S");
        //Main
        gotchaTitle.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GotchaTitle");
        normalTitle.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("NormalTitle");
        normal10Title.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("Normal10Title");
        specialTitle.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("SpecialTitle");
        special5Title.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("Special5Title");
        presentPointTitle.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("PresentPointTitle");
        //GetList
        for (int i = 0; i < gradeLabels.Length; i++)
            gradeLabels[i].text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("Grade");
        for (int i = 0; i < rodLureLineLabels.Length; i++)
            rodLureLineLabels[i].text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("RodLureLine");
        for (int i = 0; i < boostLabels.Length; i++)
            boostLabels[i].text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("BoostItems");
        for (int i = 0; i < getListTitles.Length; i++)
            getListTitles[i].text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GetListTitle");
        // The free-button captions come from the system font table rather than the gotcha text
        // used for the other labels.
        for (int i = 0; i < freeLabels.Length; i++)
        {
            freeLabels[i].text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(12);
        }

        labBonusTxt.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GotchaBonus");
        labBonusItemTxt.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("RodLureLine");
        // The bonus info texts start empty; Awake also hides their panel.
        labBonusInfoTitle.text = string.Empty;
        labBonusInfoTxt.text = string.Empty;

        labSpecialBonus.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("RodLine");
    }

    void Awake()
    {
        Instance = this;

        currentGotchaType = GOTCHA_TYPE.NONE;

        // The special free button and the special timer's grandparent are hidden here and nothing
        // else in this class turns them back on; SetFreeBtn toggles only the normal pair.
        specialGotchaFreeBtn.SetActive(false);
        specialTimer.transform.parent.parent.gameObject.SetActive(false);
        bPopup = false;

        window.SetActive(false);
        BonusInfoPanel.SetActive(false);

        // Starts on the main window with the result panel closed.
        result.CloseResult();

        isMail = false;
        SetLocalStrings();

        result.rodUpgradeFX.transform.parent.gameObject.SetActive(true);
        
        // Store data from an earlier reply, held by the JSON manager and read here only for
        // prices.
        Result_4008 res = RF2UI_Control.instance().facebook_json.result_Json_4008;

        normalPrice = res.GetStoreInfo_Sales_Price((int)GOTCHA_TYPE.NORMAL);
		normalPriceLabel.text = normalPrice[1].ToString();
        normal10Price = res.GetStoreInfo_Sales_Price((int)GOTCHA_TYPE.NORMAL10);
		normal10PriceLabel.text = normal10Price[1].ToString();
		specialPrice = res.GetStoreInfo_Sales_Price((int)GOTCHA_TYPE.SPECIAL);
		specialPriceLabel.text = specialPrice[1].ToString();
        special5Price = res.GetStoreInfo_Sales_Price((int)GOTCHA_TYPE.SPECIAL5);
		special5PriceLabel.text = special5Price[1].ToString();
		presentPointPrice = res.GetStoreInfo_Sales_Price((int)GOTCHA_TYPE.PRESENTPOINT);
		presentPointPriceLabel.text = presentPointPrice[1].ToString();

        // The friend panel is closed while this screen is up; the flag lets OnDestroy reopen it.
        if (NGUITools.GetActive(Friend_Panel.Instance.mainWindow))
        {
            fromFriendWindow = true;
            Friend_Panel.Instance.CloseFriendPanel();
        }
        RF2UI_Control.instance().SetOffBackground();
        // In battle, Root_grp[0] is enabled and BattleUI is told; OnDestroy undoes both for the
        // battle scene.
        if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle)
        {
            RF2UI_Control.instance().Root_grp[0].SetActive(true);
            BattleUI.Instance().OpenGotcha();
        }
        // Free-button state and bonus gauge are set before the window becomes visible.
        SetFreeBtn();
        window.SetActive(true);

        SetPresentPoint();
    }

    void Start()
    {
        // Help step 20 runs only if it is unfinished and the free normal draw is available; the
        // scroll view is moved to local y 916 before the talk starts.
        if (!HelpMgr.Instance().isCompleteHelp[20] && normalGotchaFreeBtn.activeSelf)
        {
            Panel_Scroll_View.transform.localPosition = new Vector3(0, 916, 0);
            HelpMgr.Instance().StartTalk(20);
        }
    }

	/// <summary>
	/// Each manager is checked for null before use. The red dot is stamped with the current time,
	/// and the screen shown next depends on the current scene.
	/// </summary>
	void OnDestroy()
	{
		Instance = null;
		if (ReddotManager.Instance != null) 
		{
			ReddotManager.Instance.SetRedDot(UtcNowMilliseconds);
		}
		if (GameMain.Instance() != null && RF2UI_Control.instance() != null) 
		{
			if (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect)
				RF2UI_Control.instance().ShowSelectMap();
			else if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle) 
			{
				RF2UI_Control.instance().ShowSelectMap();
				RF2UI_Control.instance().Root_grp[0].SetActive(false);
				if(BattleUI.Instance() != null)
					BattleUI.Instance().CloseGotcha();
			}
		}
        if (fromFriendWindow)
        {
            fromFriendWindow = false;
            // Reopens the friend panel only if Awake closed it.
            Friend_Panel.Instance.OpenFriendPanel();
        }
    }

	/// <summary>
	/// Loads the prefab from the asset bundle and attaches it as a child of the RF2UI_Control
	/// object; no other setup is done here.
	/// </summary>
	public static void OpenGotchaUI() 
	{
        GameObject gotcha = AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/UI/", "UI Root_prefab_Gotcha");
		
        NGUITools.AddChild(RF2UI_Control.instance().gameObject, gotcha);
	}

	public void CloseGotchaUI()
	{
		// Destroying the object causes OnDestroy to run, which restores the previous screen.
		NGUITools.Destroy(gameObject);

        // [버그 FIX] 공지사항이 완료 안된상태에서 가차에서 나가 버리면 라스트 키가 아이디 찾기로 넘어가는 문제
		if(!NoticeMgr.Instance().bEndNotice)
		{
			NoticeMgr.Instance().nextNotice();
		}
        
	}

    public void SetPresentPoint()
    {
        // The present-point label shows the player's FriendPoint, the same balance that the
        // present-point draw checks.
        presentPointLabel.text = Player.Instance().FriendPoint.ToString();
    }

    public void OnClickInfo(GameObject go)
    {
        // Only "10_Info_btn" does anything; the background and close names are accepted and
        // ignored.
        switch (go.name)
        {
        case "10_Info_btn":
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(10123, RF2UI_Popup_Control.PopupType.PB_OK);
            break;
        case "0_BackgroundWindow":
        case "CloseInfoBtn":
            break;
        }
    }

    public void OnGotcha(GameObject go)
    {
        string name = go.name;
        // Back and friend-point buttons return at once without touching currentGotchaType; every
        // other name sets the draw type and falls through to the balance check.
        switch (name)
        {
        case "SpecialGotchaBtn":
            currentGotchaType = GOTCHA_TYPE.SPECIAL;
            break;
        case "SpecialGotchaBtn5":
            currentGotchaType = GOTCHA_TYPE.SPECIAL5;
            break;
        case "NormalGotchaBtn":
            currentGotchaType = GOTCHA_TYPE.NORMAL;
            break;
        case "NormalGotchaBtn10":
            currentGotchaType = GOTCHA_TYPE.NORMAL10;
            break;
        case "PPGotchaBtn":
            currentGotchaType = GOTCHA_TYPE.PRESENTPOINT;
            break;
        case "GotchaBackBtn":
            CloseGotchaUI();
            return;
        case "OpenPPPopupBtn":
            RF2UI_Control.instance().ShowFriendPointPopup();
            return;

            case "BonusGotchaBtn":
            currentGotchaType = GOTCHA_TYPE.BONUS;
            break;
        }

        // Each check compares a balance with index 1 of the matching price. For example, Coins 300
        // against a normal price of 500 shows the yes/no popup, sets bPopup and sends nothing. The
        // coin check for NORMAL runs only while normalGotchaTime is still ahead of now; once it
        // has passed, the draw is free and no balance is checked.
        if (currentGotchaType == GOTCHA_TYPE.PRESENTPOINT)
        {
            // The present-point shortfall uses an OK-only popup and does not set bPopup, so Update
            // never routes it.
            if (Player.Instance().FriendPoint < presentPointPrice[1])
            {
                RF2UI_Control.instance().popup_control.ShowGeneralPopup(61, RF2UI_Popup_Control.PopupType.PB_OK);
                return;
            }
        }
        else if (currentGotchaType == GOTCHA_TYPE.NORMAL)
        {
            if (ReddotManager.Instance.normalGotchaTime > UtcNowMilliseconds)
            {
                if ((int)Player.Instance().Coins < normalPrice[1])
                {
                    PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_LONG, PopupWindowUI.ButtonType.PB_YESNO, 27);
                    bPopup = true;
                    return;
                }
            }
        }
        else if (currentGotchaType == GOTCHA_TYPE.SPECIAL)
        {
            if ((int)Player.Instance().Bucks < specialPrice[1])
            {
                PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_YESNO, 4);
                bPopup = true;
                return;
            }
        }
        else if (currentGotchaType == GOTCHA_TYPE.NORMAL10)
        {
            if ((int)Player.Instance().Coins < normal10Price[1])
            {
                PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_LONG, PopupWindowUI.ButtonType.PB_YESNO, 27);
                bPopup = true;
                return;
            }
        }
        else if (currentGotchaType == GOTCHA_TYPE.SPECIAL5)
        {
            if ((int)Player.Instance().Bucks < special5Price[1])
            {
                PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_YESNO, 4);
                bPopup = true;
                return;
            }
        }
        else if (currentGotchaType == GOTCHA_TYPE.BONUS)
        {
            // A bonus draw needs at least 50 GaPoint, the same unit that SetFreeBtn uses to count
            // bonuses.
            if ((int)Player.Instance().GaPoint < 50)
            {
                RF2UI_Control.instance().popup_control.ShowGeneralPopup(10123, RF2UI_Popup_Control.PopupType.PB_OK);
                return;
            }
        }

        waitPacket = true;


        // Bonus draws send request type 5019; every other type sends 5015.
        if (currentGotchaType == GOTCHA_TYPE.BONUS)
        {
            RF2UI_Control.instance().facebook_json.SetJsonData((int)Result_Json_Manager.JSON_TYPE.GOTCHA_5019, true);
        }
        else
        {
            RF2UI_Control.instance().facebook_json.SetJsonData((int)Result_Json_Manager.JSON_TYPE.GOTCHA_5015, true);
        }
    }

    /// <summary>
    /// Handles a result that arrives from a mail item: hides the main window and maps 1000 to
    /// NORMAL and 1001 to SPECIAL. Any other number keeps the current type. It then shows the
    /// result flagged as mail.
    /// </summary>
    public void OpenResultByMail(int gotchaNumber, GotchaResultInner pack)
    {
        isMail = true;

        window.SetActive(false);

        if (gotchaNumber == 1000)
        {
            currentGotchaType = GOTCHA_TYPE.NORMAL;
        }
        else if (gotchaNumber == 1001)
        {
            currentGotchaType = GOTCHA_TYPE.SPECIAL;
        }


        RF2UI_Control.instance().firend_Manager.CheckBackKeyInBox();
        OpenResult(pack);
    }

    /// <summary>
    /// Hands isMail to the result panel once, then resets it so later draws are not marked as mail.
    /// </summary>
    public void OpenResult(GotchaResultInner pack)
    {        
        result.OpenResult(pack, isMail);
        isMail = false;
    }

    /// <summary>
    /// ret 0 does nothing. ret 2 raises a popup chosen by the draw type: normal and special set
    /// bPopup so that Update can open the matching recharge screen, and present point gets an
    /// OK-only popup. ret 1 replaces local balances with the server's values and stores both timers
    /// before SetFreeBtn runs, so the buttons reflect the new times before the result opens.
    /// </summary>
    public void GotchaResult(string wwwdata)
    {
        Result_5015 ret = JsonFx.Json.JsonReader.Deserialize<Result_5015>(wwwdata);
        if (ret.ret == 0)
        {
        }
        else if (ret.ret == 2)
        {
            if (currentGotchaType == GOTCHA_TYPE.NORMAL || currentGotchaType == GOTCHA_TYPE.NORMAL10)
            {
                PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_LONG, PopupWindowUI.ButtonType.PB_YESNO, 28);
                bPopup = true;
            }
            else if (currentGotchaType == GOTCHA_TYPE.SPECIAL || currentGotchaType == GOTCHA_TYPE.SPECIAL5)
            {
                PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_YESNO, 5);
                bPopup = true;
            }
            else if (currentGotchaType == GOTCHA_TYPE.PRESENTPOINT)
            {
                RF2UI_Control.instance().popup_control.ShowGeneralPopup(61, RF2UI_Popup_Control.PopupType.PB_OK);
            }
        }
        else if (ret.ret == 1)
        {
            Player p = Player.Instance();
            p.Bucks = (ObscuredInt)ret.data.bucks;
            p.Coins = (ObscuredInt)ret.data.SC;
            p.GaPoint = (ObscuredInt)ret.data.gaPoint;

            RF2UI_Control.instance().firend_Manager.SetFriendship_Point(ret.data.pPoint);
            SetPresentPoint();
            ReddotManager.Instance.normalGotchaTime = ret.data.t1000_time;
            ReddotManager.Instance.specialGotchaTime = ret.data.t1001_time;
            SetFreeBtn();

            OpenResult(ret.data);
        }
    }

    /// <summary>
    /// Only GaPoint is taken from the reply. The red dot is stamped with the current time, and
    /// SetFreeBtn redraws the bonus gauge from the new point total.
    /// </summary>
    public void BonusGotchaResult(string wwwdata)
    {
        Result_5019 ret = JsonFx.Json.JsonReader.Deserialize<Result_5019>(wwwdata);


        if (ret.ret == 0)
        {
        }
        else if (ret.ret == 1)
        {
            Player p = Player.Instance();
            p.GaPoint = (ObscuredInt)ret.data.gaPoint;

            if (ReddotManager.Instance != null) 
            {
                ReddotManager.Instance.SetRedDot(UtcNowMilliseconds);
            }

            SetPresentPoint();
            SetFreeBtn();

            OpenResult(ret.data);
        }
    }

    /// <summary>
    /// Only the largest nonzero unit selects the format. For example, 90,061,000 ms left is 1 day 1
    /// h 1 min 1 s and uses dayHourMin with (1, 1, 1); 3,000,000 ms is 50 minutes and uses min with
    /// 50. Seconds appear only under one minute.
    /// </summary>
    public void SetNormalTimer(long now)
    {
        TimeSpan ts = TimeSpan.FromMilliseconds(ReddotManager.Instance.normalGotchaTime - now);

        if (ts.Days > 0)
            normalTimer.text = string.Format(dayHourMin, ts.Days, ts.Hours, ts.Minutes);
        else if (ts.Hours > 0)
            normalTimer.text = string.Format(hourMin, ts.Hours, ts.Minutes);
        else if (ts.Minutes > 0)
            normalTimer.text = string.Format(min, ts.Minutes);
        else
            normalTimer.text = string.Format(sec, ts.Seconds);
    }

    /// <summary>
    /// The normal draw is free once its stored time is at or before now. Otherwise the timer text
    /// is written once here, not refreshed every frame.
    /// </summary>
    public void SetFreeBtn()
    {
        long currTime = UtcNowMilliseconds;

        if (ReddotManager.Instance.normalGotchaTime <= currTime)
        {
            normalGotchaBtn.SetActive(false);
            normalGotchaFreeBtn.SetActive(true);
        }
        else
        {
            SetNormalTimer(currTime);
            normalGotchaFreeBtn.SetActive(false);
            normalGotchaBtn.SetActive(true);
        }

        // GaPoint is split into whole bonuses of 50 and a remainder. For example, 135 gives 2
        // bonuses and a remainder of 35, so the progress is 0.7, the label reads "70%" and the
        // gauge fill is 0.7.
        int nRemainPer = (int)Player.Instance().GaPoint;

        int nGetBonusCnt = nRemainPer / 50;
        nRemainPer = nRemainPer % 50;

        float fRemainProgress = (float)nRemainPer / 50;

        labBonusCount.text = nGetBonusCnt.ToString();
        labBonusPercent.text = (Mathf.RoundToInt(fRemainProgress * 100)).ToString() + "%";
        sprBonusGauge.fillAmount = fRemainProgress;
    }

    /// <summary>
    /// CheckResult 1 opens the recharge screen for the current draw type, and 2 only clears the
    /// flag; any other value keeps polling on the next frame.
    /// </summary>
    void Update()
    {
        if (bPopup)
        {
            int result = PopupManager.Instance().CheckResult();
            if (result == 1)
            {
                if (currentGotchaType == GOTCHA_TYPE.NORMAL || currentGotchaType == GOTCHA_TYPE.NORMAL10)
                    RF2UI_Control.instance().ShowRechargeCoin();
                else if (currentGotchaType == GOTCHA_TYPE.SPECIAL || currentGotchaType == GOTCHA_TYPE.SPECIAL5)
                    RF2UI_Control.instance().ShowRechargeBucks();
                bPopup = false;
            }
            else if (result == 2)
            {
                bPopup = false;
            }
        }
    }

    /// <summary>
    /// The order matters: a pending popup blocks; an open result panel returns true without closing
    /// anything; a pending request blocks; then an open bonus info panel closes before the whole
    /// screen does.
    /// </summary>
    public bool CheckBackKey()
    {
        if (bPopup)
            return false;

        if (NGUITools.GetActive(result.gameObject))
            return true;

        if (waitPacket)
        {
            return false;
        }

        if (NGUITools.GetActive(window))
        {
            if (BonusInfoPanel.activeSelf)
            {
                BonusInfoPanel.SetActive(false);
                return true;
            }
            CloseGotchaUI();
            return true;
        }
        return false;
    }

    /// <summary>
    /// True while either the result panel or the main window is active.
    /// </summary>
    public bool IsActive()
    {
        return NGUITools.GetActive(result.gameObject) || NGUITools.GetActive(window);
    }
}
