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

	public void OnPopupYes(bool flag)
	{
		gameObject.SetActive(false);

		if (flag)
		{
			Support.LoginFacebookInGame();
		}
	}
}
