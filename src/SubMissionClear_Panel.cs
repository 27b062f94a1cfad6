/*
 * Panel script whose Awake points every button at the popup_control object with the handler name
 * OnClickMissionClear. It also gives popup_control its Popup_SubMissionClear_Panel, so that object
 * holds a reference to this panel's parts.
 */
using UnityEngine;

public class SubMissionClear_Panel : MonoBehaviour 
{
	
	public Class_Popup_SubMissionClear_Panel 	Popup_SubMissionClear_Panel;
	public UIButtonMessage[]				btn_message;

	///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		for (int i=0;i<btn_message.Length;i++)
		{
			btn_message[i].target 			= RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName 	= "OnClickMissionClear";
		}

		RF2UI_Control.instance().popup_control.Popup_SubMissionClear_Panel = Popup_SubMissionClear_Panel;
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
