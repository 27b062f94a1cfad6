/*
 * Shows either the membership button or a countdown of remaining membership time. While
 * Player.IsTotalVIP is true, Update recomputes the countdown every frame. SetVip writes the paid
 * and free VIP state into Player and refreshes the view. When paid time runs out, CheckTime clears
 * the paid state through SetVip, and it clears the free state as well once that ends. The
 * time-unit strings used in the label are loaded by ChangeLang, which Start calls.
 */
using UnityEngine;
using System;

public class MemberShipMgr : MonoBehaviour {

	public UISprite sprMembershipBtn;
	public UISprite sprMebershipRemain;
	public UILabel labRemainTime;
	
	private string strDD;
	private string strHH;
	private string strMM;
	private string strSS;

	public bool SetAutoOn;

	public void ChangeLang() {

		strDD = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(0);
		strHH = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(1);
		strMM = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(2);
		strSS = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(3);

	}

	void Start () {
		ChangeLang ();
	}

	void Update () {
		if( Player.Instance().IsTotalVIP ) {
			CheckTime();
		}
	}

	public void ShowMembership(bool isShow) {
		gameObject.SetActive(isShow);
		SetViewObj();
	}

	private void SetViewObj() {
		// Each reddot is shown only when the matching membership is off: total VIP for the button,
		// paid VIP for the remaining display.
		ReddotManager.Instance.memberShipBtnReddot.SetActive(!Player.Instance().IsTotalVIP);
		ReddotManager.Instance.memberShipRemainReddot.SetActive(!Player.Instance().IsVIP);

		if(Player.Instance().IsTotalVIP) {
			sprMembershipBtn.gameObject.SetActive(false);
			sprMebershipRemain.gameObject.SetActive(true);

			CheckTime();
		} else {
			sprMembershipBtn.gameObject.SetActive(true);
			sprMebershipRemain.gameObject.SetActive(false);
		}
	}

	public void SetVip(bool isMember, long endTime, long freeEndTime) {
		Player player = Player.Instance();
		
		player.IsVIP = isMember;
		player.VipEndTime = endTime;
		player.VipFreeEndTime = freeEndTime;
		// Free VIP counts as active only while its end time, in milliseconds, is still later than
		// now.
		player.IsFreeVIP = (freeEndTime - GotchaUI.UtcNowMilliseconds > 0);

		SetViewObj();
	}

	private void CheckTime() {
		Player player = Player.Instance();

		long now = GotchaUI.UtcNowMilliseconds;

		long remainVip = player.VipEndTime - now;
		long remainFreeVip = player.VipFreeEndTime - now;

		// If free time outlasts paid time, the extra is added, so the label counts down to the
		// free end time. For example, paid ending in 2 days and free ending 1 day later shows 3
		// days.
		if(remainVip >= 0) {
			if(player.VipFreeEndTime > player.VipEndTime) {
				remainVip += (player.VipFreeEndTime - player.VipEndTime);
			}
			SetRemainTimeLabel(remainVip);
		} else if(remainFreeVip > 0) {
			SetRemainTimeLabel(remainFreeVip);

			// Clears the paid flag once, keeping the free end time, so later frames skip this
			// call.
			if(player.IsVIP)
				SetVip(false, 0, player.VipFreeEndTime );
		} else {
			SetVip(false, 0, 0);
		}
	}

	private void SetRemainTimeLabel(long milli) {
		TimeSpan ts = TimeSpan.FromMilliseconds(milli);
		
		int dd = ts.Days;
		int hh = ts.Hours;
		int mm = ts.Minutes;
		int ss = ts.Seconds;

		string remainTime = string.Empty;
		// The label shows the largest nonzero unit plus the next unit as two digits. For example,
		// 90061000 ms shows 1 day " 01" hours " 01" minutes, with the seconds dropped.
		if( dd>0 ) 
			remainTime = dd.ToString() + strDD + string.Format(" {0:D2}", (hh)) + strHH + string.Format(" {0:D2}", (mm)) + strMM;
		else if( hh>0 )
			remainTime = hh.ToString() + strHH + string.Format(" {0:D2}", (mm)) + strMM;
		else if( mm>0 )
			remainTime = mm.ToString() + strMM + string.Format(" {0:D2}", (ss)) + strSS;
		else 
			remainTime = ss.ToString() + strSS;

		labRemainTime.text = remainTime;
	}
}
