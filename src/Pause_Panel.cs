/*
 * Sets up the pause popup. Its buttons are pointed at popup_control's OnClickQuestInfo, the popup
 * is registered there, and eight labels are localized. Coins and bucks are written once here, and
 * only when the popup has at least two such labels.
 */
using UnityEngine;

public class Pause_Panel : MonoBehaviour {

	public Class_Popup_Pause_Panel Popup_Pause_Panel=null;
	
	public UIButtonMessage[] btn_message=null;
	public UILabel[] UI_FontText;

	// Use this for initialization
	void Awake () 
	{
		for(int i=0; i<btn_message.Length; i++)
		{
			btn_message[i].target=RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName="OnClickQuestInfo";
            
		}

		RF2UI_Control.instance().popup_control.Popup_Pause_Panel=Popup_Pause_Panel;
		
		UI_FontText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(0);
		UI_FontText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(1);
		// Labels 1 to 3 share the same pause text.
		UI_FontText[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(1);
		UI_FontText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(1);
		UI_FontText[4].text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(2);
		UI_FontText[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(3);

		
		UI_FontText[6].text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(8);
		UI_FontText[7].text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(4);
		
		// Without this check a null or one-entry array would throw on the second index.
		if(Popup_Pause_Panel.CoinBucks_Label!=null)
		{
			if(Popup_Pause_Panel.CoinBucks_Label.Length>1)
			{
				Player tPlayer=Player.Instance();
				
				Popup_Pause_Panel.CoinBucks_Label[0].text=tPlayer.Coins.ToString();
				Popup_Pause_Panel.CoinBucks_Label[1].text=tPlayer.Bucks.ToString();
			}
		}
		
	}


	// Use this for initialization
	void Start () {
	
	}
	
}
