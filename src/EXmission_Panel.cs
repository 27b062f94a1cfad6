using UnityEngine;

/// <summary>
/// Redirects every button to OnClickEXMission and registers this panel's group with the popup
/// controller.
/// </summary>
public class EXmission_Panel : MonoBehaviour {

	public Class_Popup_EXmission_Panel Popup_EXmission_Panel=null;

	public UIButtonMessage[] btn_message=null;

	// Use this for initialization
	void Awake () 
	{
		for(int i=0; i<btn_message.Length; i++)
		{
			btn_message[i].target=RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName="OnClickEXMission";
            
		}

		RF2UI_Control.instance().popup_control.Popup_EXmission_Panel=Popup_EXmission_Panel;

	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
