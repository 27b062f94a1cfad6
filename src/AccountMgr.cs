using UnityEngine;

/// <summary>
/// Account popup (RF2UI_Popup_Control.Popup_Account), opened from the settings login button. Its
/// confirm popups (general kinds 10126/10127) answer through OnPopupYes; confirming goes back to
/// the login screen with the saved login cleared, where another account can be chosen.
/// </summary>
public class AccountMgr : MonoBehaviour
{
	public void OpnePopup()
	{
		gameObject.SetActive(true);
	}

	/// <summary>The popup's switch button: the confirm for a guest (10126) or a linked account (10127).</summary>
	public void OnClickSwitch(GameObject go)
	{
		RF2UI_Control.instance().popup_control.ShowGeneralPopup(GlobalData.Instance().login_SocialType > -1 ? 10127 : 10126, RF2UI_Popup_Control.PopupType.PB_YESNO);
	}

	public void OnPopupYes(bool flag)
	{
		gameObject.SetActive(false);

		if (flag)
		{
			Support.LoginFacebookInGame();
		}
	}
}
