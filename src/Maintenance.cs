/*
 * Shows server maintenance and update notices. Init fills the maintenance layout from a Result_90
 * reply and picks its text and buttons by ret code, while OpenUpdateNotice switches to the update
 * layout and records whether the update is forced. Both turn on the shared popup backdrop. OnBtn
 * acts on the button name; the update close button quits when the update is forced, and otherwise
 * hides the backdrop, cancels the update through the JSON manager and destroys this object.
 */
using UnityEngine;

public class Maintenance : MonoBehaviour 
{
	public UILabel mTitle;
	public UILabel startDate;
	public UILabel endDate;
	public UILabel mContent;
	public string mURL;

	public UILabel goCafeBtnLabel;
	public UILabel goAskBtnLabel;

	public GameObject goUpdate;
	public GameObject goNoneUpdate;
	public UILabel labUpdate;

	/// <summary>
	/// Set only by OpenUpdateNotice; Init resets it so that the maintenance layout never forces a
	/// quit through the update close button.
	/// </summary>
	private bool m_bIsForceUpdate = false;

	private void OnBtn(GameObject go)
	{
		switch(go.name)
		{
		case "GoCafeBtn":
			Application.OpenURL(mURL);
			break;
		case "GoAsk":
			Setting_Phone_Panel.SendAsk();
			break;
		case "XBtn":
			Application.Quit();
			break;
		case "GoUpdate":
			Application.OpenURL("market://details?id=com.example.fishinggame");
			break;
		case "XBtn_update":
				// A forced update leaves only quitting; otherwise the popup is dismissed and the
				// update is cancelled.
				if(m_bIsForceUpdate == true)
				{
					Application.Quit();
				}
				else
				{
					RF2UI_Control.instance().popup_control.Popup_Back.SetActive(false);
					RF2UI_Control.instance().facebook_json.CancelUpdate();
					Destroy(this.gameObject);
				}
			break;
		}
	}

	public void Init( Result_90 ret)
	{
		RF2UI_Control.instance().popup_control.Popup_Back.SetActive(true);
		goUpdate.SetActive(false);
		goNoneUpdate.SetActive(true);
		
		mTitle.text = ret.data.server_msg;

		// All three text labels are centered before any text is set.
		startDate.pivot = UIWidget.Pivot.Center;
		endDate.pivot = UIWidget.Pivot.Center;
		mContent.pivot = UIWidget.Pivot.Center;

		mURL = ret.data.URL;
		// Code 90 prefixes the content with a login caption and shows the ask button with dates;
		// 80 shows dates and the cafe button that opens mURL; 81 shows the ask button with no
		// dates. Any other code leaves the text fields and buttons as they were.
		if (ret.ret == 90)
		{
			mContent.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(17) + ":" + ret.data.server_long_msg;
			goAskBtnLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(15);
			startDate.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(14) + ":" + FPTimeZone.GetDate(ret.data.start_time);
			endDate.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(15) + ":" + FPTimeZone.GetDate(ret.data.end_time);
			goAskBtnLabel.transform.parent.gameObject.SetActive(true);          
			goCafeBtnLabel.transform.parent.gameObject.SetActive(false);
		}
		else if (ret.ret == 80)
		{
			mContent.text = ret.data.server_long_msg;
			goCafeBtnLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(16);
			startDate.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(14) + ":" + FPTimeZone.GetDate(ret.data.start_time);
			endDate.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(15) + ":" + FPTimeZone.GetDate(ret.data.end_time);
			goAskBtnLabel.transform.parent.gameObject.SetActive(false);
			goCafeBtnLabel.transform.parent.gameObject.SetActive(true);
		}
		else if (ret.ret == 81)
		{
			mContent.text = ret.data.server_long_msg;
			goAskBtnLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(15);
			startDate.text = string.Empty;
			endDate.text = string.Empty;
			goAskBtnLabel.transform.parent.gameObject.SetActive(true);
			goCafeBtnLabel.transform.parent.gameObject.SetActive(false);
		}

		m_bIsForceUpdate = false;
	}

	public void OpenUpdateNotice( bool isForceUpdate )	
	{
		RF2UI_Control.instance().popup_control.Popup_Back.SetActive(true);
		
		goNoneUpdate.SetActive(false);
		goUpdate.SetActive(true);

		m_bIsForceUpdate = isForceUpdate;
		
		string stringContent = string.Empty;
		// A forced update uses popup message 24 with its "#.#.#" placeholder replaced by the
		// server version string; otherwise message 25 is shown as is.
		if( m_bIsForceUpdate == true )
		{
			stringContent = PopupManager.Instance().GetPopupMessage(24);
			stringContent = stringContent.Replace("#.#.#",Setting_Phone_Panel.VersionIntToString(GlobalData.Instance().ServerVersion));
		}
		else
		{
			stringContent = PopupManager.Instance().GetPopupMessage(25);
		}
		
		labUpdate.text = stringContent;
	}
}
