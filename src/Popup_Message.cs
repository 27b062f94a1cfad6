/*
 * Localizes a message popup and its exit prompt, and handles the exit popup's buttons.
 */
using UnityEngine;

public class Popup_Message : MonoBehaviour {

	public UILabel Label_Message;
	public UILabel Label_ExitMsg;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Either label may be left unassigned; a null one is skipped.
	/// </summary>
	public void ChangeLang_PopupMessage()
	{
		if(Label_Message != null)
			Label_Message.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(0);
		if(Label_ExitMsg != null)		
			Label_ExitMsg.text = RF2UI_Control.instance().popup_control.mPopupManager.GetPopupMessage(81);
	}

	public void onClickExitPopup(GameObject obj)
	{
		// Only the button named 2_positive_btn quits the application; any other button just hides
		// this popup.
		if(obj.name == "2_positive_btn")
		{
			Application.Quit();
			return;			
		}
		gameObject.SetActive(false);
	}
}
