/*
 * Localizes a yes/no popup's labels and writes a number into its description text.
 */
using UnityEngine;

public class Popup_LureRecoverFont : MonoBehaviour {
	
	public UILabel 	Label_Yes;
	public UILabel 	Label_No;
	public UILabel 	Label_Desc;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeLang_PopupMessage()
	{
		Label_Yes.text	= RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(1);
		Label_No.text	= RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(2);		
		Label_Desc.text	= RF2UI_Control.instance().popup_control.mPopupManager.GetPopupMessage(99);
	}


	/// <summary>
	/// Replaces every '#' in the current description with value, so ChangeLang_PopupMessage must
	/// run first to restore the template; a second call finds no '#' left.
	/// </summary>
	public void SetDescTxt(int value)
	{
		Label_Desc.text = Label_Desc.text.Replace("#",value.ToString());
	}

}
