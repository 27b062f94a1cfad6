using UnityEngine;

/// <summary>
/// Redirects every button to the popup controller's OnClickDailyGift and registers this panel's
/// group.
/// </summary>
public class DailyGift_Panel : MonoBehaviour {

	public Class_Popup_DailyGift_Panel Popup_DailyGift_Panel=null;

	public UIButtonMessage[] btn_message=null;

	// Use this for initialization
	void Awake () 
	{
		for(int i=0; i<btn_message.Length; i++)
		{
			btn_message[i].target=RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName="OnClickDailyGift";
            
		}

		RF2UI_Control.instance().popup_control.Popup_DailyGift_Panel=Popup_DailyGift_Panel;

	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
