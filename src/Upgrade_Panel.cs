/*
 * Panel script whose Awake routes every button to OnClickUpgradeFishTank on the popup_control
 * object. It registers Popup_Upgrade_Panel with popup_control and sets its four labels from
 * Popup_Message strings.
 */
using UnityEngine;

public class Upgrade_Panel : MonoBehaviour 
{
	
	public Class_Popup_Upgrade_Panel Popup_Upgrade_Panel;
	public UIButtonMessage[]		btn_message;
	
	public UILabel					Label_Message;
	public UILabel					Label_Upgrade;
	public UILabel					Label_Upgrade_ani;
	public UILabel					Label_No;

	///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		for (int i=0;i<btn_message.Length;i++)
		{
			btn_message[i].target 			= RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName 	= "OnClickUpgradeFishTank";
		}

		RF2UI_Control.instance().popup_control.Popup_Upgrade_Panel = Popup_Upgrade_Panel;
		
		// Label_Message takes Popup_Message string 0, and Label_No further down takes string 2.
		Label_Message.text 		= RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(0);
		// The chained assignment gives both Label_Upgrade_ani and Label_Upgrade the same text,
		// Popup_Message string 3.
		Label_Upgrade_ani.text 	
		= Label_Upgrade.text 	= RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(3);
		Label_No.text 			= RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(2);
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
