/*
 * Panel script whose Awake routes every button to OnClick_Setting on the popup_control object,
 * registers Popup_Setting_Pad_Panel with popup_control, then calls ChangeLang. ChangeLang is
 * public, so other code can run it again to refresh every label's text.
 */
using UnityEngine;

public class Setting_Pad_Panel : MonoBehaviour 
{
	public Class_Popup_Setting_Pad_Panel Popup_Setting_Pad_Panel;
	public UIButtonMessage[] btn_message;

	public UILabel[] UI_FontText;
	public UILabel		UI_FontText_Lang;

	///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		for (int i=0;i<btn_message.Length;i++)
		{
			btn_message[i].target = RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName = "OnClick_Setting";
		}
		
		RF2UI_Control.instance().popup_control.Popup_Setting_Pad_Panel = Popup_Setting_Pad_Panel;

		ChangeLang();
	}

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ChangeLang()
	{
		// 언어표시
		UI_FontText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(0);
		// Labels do not follow string order: label 1 takes Setting string 3, label 2 takes string
		// 4, label 3 takes string 1 and label 4 takes string 2. Only label 0 matches its index.
		UI_FontText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(3);
		UI_FontText[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(4);
		UI_FontText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(1);
		UI_FontText[4].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(2);
		// The language label gets its text from a separate getter that takes no index.
		UI_FontText_Lang.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting_Language();
	}
	
}
