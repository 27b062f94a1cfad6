/*
 * Panel script whose Awake routes every button to OnClickSellFish on the popup_control object. It
 * registers Popup_SellFish_Panel with popup_control and sets six labels from SellFish strings.
 */
using UnityEngine;

public class SellFish_Panel : MonoBehaviour 
{
	
	public Class_Popup_SellFish_Panel 	Popup_SellFish_Panel;
	public UIButtonMessage[]			btn_message;
	
	public UILabel						[] UI_FontText;

	///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		for (int i=0;i<btn_message.Length;i++)
		{
			btn_message[i].target 			= RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName 	= "OnClickSellFish";
		}

		RF2UI_Control.instance().popup_control.Popup_SellFish_Panel = Popup_SellFish_Panel;
		
		// 언어표시
		for(int i=0;i<5;i++)
		{
			// Labels 0 to 4 get SellFish strings 0 to 4, so UI_FontText needs at least six entries
			// for the step below.
			UI_FontText[i].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_SellFish(i);
		}
		// Label 5 reuses string 4 and so shows the same text as label 4.
		UI_FontText[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_SellFish(4);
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
