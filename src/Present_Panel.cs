/*
 * Wires the present popup's buttons to popup_control's OnClickPresent, registers the popup, and
 * fills its three text lines and OK label from localized messages.
 */
using UnityEngine;

public class Present_Panel : MonoBehaviour {

	public Class_Popup_Present_Panel Popup_Present_Panel=null;

	public UIButtonMessage[] btn_message=null;

	public UILabel Label_OK;

	// Use this for initialization
	void Awake () 
	{
		for(int i=0; i<btn_message.Length; i++)
		{
			btn_message[i].target=RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName="OnClickPresent";
            
		}

		RF2UI_Control.instance().popup_control.Popup_Present_Panel=Popup_Present_Panel;



		string mInputText = RF2UI_Control.instance().popup_control.mPopupManager.GetPopupMessage(22);
		// Message 22 must contain at least three newline-separated lines. Anything past the third
		// is not shown, and fewer lines throw an index error.
		string[] mSpiltByLine = mInputText.Split('\n');
		Popup_Present_Panel.text_Label_1.text = mSpiltByLine[0];
		Popup_Present_Panel.text_Label_2.text = mSpiltByLine[1];
		Popup_Present_Panel.text_Label_3.text = mSpiltByLine[2];

		Label_OK.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_SellFish(4);
	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
