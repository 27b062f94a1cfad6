/*
 * Panel script whose Awake points every button at the shared popup_control object with the handler
 * name OnClickQuestRankUp. It then hands its Popup_RankUp_Panel data to popup_control and fills
 * its labels with localized text.
 */
using UnityEngine;

public class RankUp_Panel : MonoBehaviour 
{
	
	public Class_Popup_RankUp_Panel Popup_RankUp_Panel;
	public UIButtonMessage[]		btn_message;
	
	public UILabel					[] UI_FontText;
	
	///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		for (int i=0;i<btn_message.Length;i++)
		{
			btn_message[i].target 			= RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName 	= "OnClickQuestRankUp";
		}

		RF2UI_Control.instance().popup_control.Popup_RankUp_Panel = Popup_RankUp_Panel;
		
		// 언어표시
		for(int i=0;i<UI_FontText.Length;i++)
		{
			// Label i takes RankUp string i, so the order of UI_FontText in the inspector must
			// follow the string index order.
			UI_FontText[i].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_RankUp(i);
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
}
