/*
 * Shows a membership popup with either purchase offers or the remaining time of an active
 * membership. OpenPopup caches the Player singleton, refreshes all localized text, and picks the
 * buy panel or the remaining panel from IsVIP. Update relies on that cached player, which
 * OnDisable clears, so OpenPopup must run before each enable. OpenPopup's final SetActive(true) is
 * what starts Update. While active, Update counts down the membership end time each frame and
 * rebuilds the popup when it expires, or when the buy panel is hidden for a non-member. Closing
 * advances the notice queue while notices remain.
 */
using UnityEngine;
using System;

public class MembershipPopup : MonoBehaviour
{
	public UILabel[] labLocalize;
	
	public UILabel labBenefit30_0;
	public UILabel labBenefit30_1;
	public UILabel labBenefit30_2;
	
	public UILabel labBenefit7_0;
	public UILabel labBenefit7_1;
	public UILabel labBenefit7_2;

	public UILabel labPrice30;
	public UILabel labPrice7;
    public GameObject goAutoBattleInfo;
    
    public GameObject bottomInfo;
    public GameObject buyContents;
    public GameObject remainContents;
    
    public UILabel remainTitleLabel;
    public UILabel remainBucksDay;
    public UILabel remainBucksDayValue;
    public UILabel remainEnergyDayValue;
    public UILabel remainBucksDayInfo;
    public UILabel remainPeriod;
    public UILabel remainPeriodValue;
    public UILabel remainFreePeriod;
    public UILabel remainFreePeriodValue;

    /// <summary>
    /// Localized day, hour, minute and second suffixes. They are set by ChangeLang_Membership, and
    /// GetTimeSpanString needs them set first.
    /// </summary>
    string strDD, strHH, strMM, strSS;
    
    /// <summary>
    /// Set by OpenPopup and cleared on disable. Update dereferences it without a check.
    /// </summary>
    Player mPlayer = null;
    
    /// <summary>
    /// Fills every label from the membership text table. In the templates, # takes the day count
    /// and @ takes a second amount. For example, the 30-day strEng line becomes "2." plus the
    /// template with # as 30 and @ as 100; the 7-day line uses 7 and 50.
    /// </summary>
    public void ChangeLang_Membership()
	{
        string memberTitle = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(0);
        labLocalize[0].text = memberTitle;
        labLocalize[1].text = memberTitle;
        labLocalize[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(3);
        labLocalize[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(4);
        labLocalize[4].text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(5);
        labLocalize[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(6);
        // Labels 6 and 7 get identical text, as do labels 0 and 1.
        labLocalize[6].text = "4." + RF2UI_Control.instance().m_UI_SystemFont.GetMembership(13);
        labLocalize[7].text = "4." + RF2UI_Control.instance().m_UI_SystemFont.GetMembership(13);

        string strDia = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(1);
        string strHS = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(2);
        string strEng = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(14);

        labBenefit30_0.text = "1." + strDia.Replace("#", "30");
        labBenefit30_1.text = "2." + strEng.Replace("#", "30"); labBenefit30_1.text = labBenefit30_1.text.Replace("@", "100");
        labBenefit30_2.text = "3." + strHS.Replace("#", "30");

        labBenefit7_0.text = "1." + strDia.Replace("#", "7");
        labBenefit7_1.text = "2." + strEng.Replace("#", "7"); labBenefit7_1.text = labBenefit7_1.text.Replace("@", "50");
        labBenefit7_2.text = "3." + strHS.Replace("#", "7");

        remainTitleLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(7); // "An active membership";
        remainBucksDay.text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(8); //"매일 받는 다이아몬드";
        remainPeriod.text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(9); //"멤버십 기간";
        remainFreePeriod.text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(10); // "무료 멤버십 기간";
        remainBucksDayInfo.text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(11); // "(멤버십이 종료 되어도 남은 기간 동안 다이아를 획득 할 수 있습니다)";

        // Caching the suffixes here makes them follow the current language each time the popup
        // opens.
        strDD = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(0);
        strHH = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(1);
        strMM = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(2);
        strSS = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(3);

    }

    void OnDisable()
    {
        mPlayer = null;
    }

    /// <summary>
    /// Days show days, hours and minutes; otherwise the two largest units are shown, the smaller
    /// padded to two digits. For example, 1 d 5 h 3 min gives "1"+strDD+" 05"+strHH+" 03"+strMM,
    /// while 7 s gives "7"+strSS.
    /// </summary>
    string GetTimeSpanString(TimeSpan time)
    {
        
        int d = time.Days;
        int h = time.Hours;
        int m = time.Minutes;
        int s = time.Seconds;

        string strReturn = string.Empty;
        
        if (d > 0)
        {
            strReturn = (d).ToString() + strDD + string.Format(" {0:D2}", h) + strHH + string.Format(" {0:D2}", m) + strMM;
        }
        else if (h > 0)
        {
            strReturn = (h).ToString() + strHH + string.Format(" {0:D2}", m) + strMM;
        }
        else if (m > 0)
        {
            strReturn = (m).ToString() + strMM + string.Format(" {0:D2}", s) + strSS;
        }
        else
        {
            strReturn = (s).ToString() + strSS;
        }
        
        return strReturn;
    }
    
    void Update()
    {
        if (mPlayer.IsVIP)
        {
         
            //-- server utc time
            long cTime = GotchaUI.UtcNowMilliseconds;
            // Both values are milliseconds, as FromMilliseconds below assumes.
            long rTime = (mPlayer.VipEndTime - cTime);
            if (rTime > 0)
            {
                TimeSpan ts = TimeSpan.FromMilliseconds(rTime);
                remainPeriodValue.text = GetTimeSpanString(ts);
            }
            else
            {
                // On expiry, VIP state is cleared through MemberShipGrp, with VipFreeEndTime
                // passed on. OpenPopup then rebuilds the panels from the player's state.
                RF2UI_Control.instance().MemberShipGrp.SetVip(false, 0, mPlayer.VipFreeEndTime);
                OpenPopup();
            }
        }
        else
        {
            // For a non-member, the popup reopens whenever the buy panel is not showing, so the
            // buy panel gets restored.
            if (!buyContents.activeSelf)
            {
                OpenPopup();
            }
        }
    }

    public void OpenPopup()
    {
        //-- player info
        mPlayer = Player.Instance();
        ChangeLang_Membership();

        if (mPlayer.IsVIP)
        {
            buyContents.SetActive(false);
            bottomInfo.SetActive(false);
            remainContents.SetActive(true);

            // The daily amount is fixed at 50. With 12 remaining days the label reads "50 x
            // 12"+strDD.
            remainBucksDayValue.text = "50 x " + mPlayer.VipRemainDays + strDD;
            remainEnergyDayValue.text = mPlayer.VipEnergy.ToString() + " x " + mPlayer.VipRemainDays + strDD;
            
            // The free period is the time between the paid end and the free end. Zero or less
            // shows "-".
            long rFreeTime = mPlayer.VipFreeEndTime - mPlayer.VipEndTime;
            if (rFreeTime > 0)
            {
                TimeSpan ts = TimeSpan.FromMilliseconds(rFreeTime);
                remainFreePeriodValue.text = GetTimeSpanString(ts);
            }
            else
            {
                remainFreePeriodValue.text = "-";
            }

        }
        else
        {
            buyContents.SetActive(true);
            bottomInfo.SetActive(true);
            remainContents.SetActive(false);
            
            // Item data is requested before prices are read. Price indices 5 and 6 fill the 30-day
            // and 7-day labels.
            RechargePurchase.Instance.GetRequestItem();
            
            labPrice30.text = RechargePurchase.Instance.GetCashPrice(5);
            labPrice7.text = RechargePurchase.Instance.GetCashPrice(6);
        }

        // The info panel always starts hidden. Activating the object last enables Update.
        goAutoBattleInfo.SetActive(false);
        gameObject.SetActive(true);
	}

    /// <summary>
    /// The first press hides the info panel if it is open, otherwise the popup. Either way, the
    /// next notice shows if notices remain.
    /// </summary>
    public void ClosePopup()
	{
        if (goAutoBattleInfo.activeSelf)
        {
            goAutoBattleInfo.SetActive(false);
        }
		else
		{
			gameObject.SetActive(false);
		}

        if (NoticeMgr.Instance().bEndNotice == false)
        {
            NoticeMgr.Instance().nextNotice();
        }
	}

	/// <summary>
	/// Closes the popup directly, even with the info panel open, and then advances notices the same
	/// way.
	/// </summary>
	public void OnClickClose()
	{
		gameObject.SetActive(false);

        if (NoticeMgr.Instance().bEndNotice == false)
        {
            NoticeMgr.Instance().nextNotice();
        }
	}

	public void OnClickBuy30()
	{
		// Index 0 goes with the 30-day button and index 1 with the 7-day one.
		RF2UI_Control.instance().BuyMembership(0);
	}
	
	public void OnClickBuy7()
	{
		RF2UI_Control.instance().BuyMembership(1);
	}

    public void OnClickAutoInfo()
    {
        goAutoBattleInfo.SetActive(true);
    }

    public void OnClickCloseInfo()
    {
        goAutoBattleInfo.SetActive(false);
    }

    /// <summary>
    /// Rebuilding after a purchase switches the popup to whichever panel the player's new state
    /// calls for.
    /// </summary>
    public void ChangePopupAfterBuy()
    {
        OpenPopup();
    }
}
