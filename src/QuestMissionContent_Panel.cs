using UnityEngine;

/// <summary>
/// Shares the OnClickQuestInfo handler with the quest info and pause popups, and registers this
/// panel's group.
/// </summary>
public class QuestMissionContent_Panel : MonoBehaviour {

	public Class_Popup_QuestMissionContent_Panel Popup_QuestMissionContent_Panel=null;

	public UIButtonMessage[] btn_message=null;

	// Use this for initialization
	void Awake () 
	{
		for(int i=0; i<btn_message.Length; i++)
		{
			btn_message[i].target=RF2UI_Control.instance().popup_control.gameObject;
			btn_message[i].functionName="OnClickQuestInfo";
            
		}

		RF2UI_Control.instance().popup_control.Popup_QuestMissionContent_Panel=Popup_QuestMissionContent_Panel;

	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
