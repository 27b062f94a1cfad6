/*
 * Panel script whose Awake points every button at the popup_control object with the handler name
 * OnClickSubMission. It also gives popup_control its Popup_SubMission_Panel, so that object holds
 * a reference to this panel's parts.
 */
using UnityEngine;

public class SubMission_Panel : MonoBehaviour 
{
	
	public Class_Popup_SubMission_Panel 	Popup_SubMission_Panel;
	public UIButtonMessage[]				btn_message;

	///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		for (int i=0;i<btn_message.Length;i++)
		{
			btn_message[i].target 			= RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName 	= "OnClickSubMission";
		}

		RF2UI_Control.instance().popup_control.Popup_SubMission_Panel = Popup_SubMission_Panel;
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
