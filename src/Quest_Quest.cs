/*
 * Localizes the quest screen: the label array receives quest strings by index, and five named
 * buttons reuse strings from other screens' tables.
 */
using UnityEngine;

public class Quest_Quest : MonoBehaviour 
{
	public UILabel[] UI_FontText;
	public UILabel UI_FontText_Reward;
	public UILabel UI_FontText_Receive;
	public UILabel UI_FontText_GoFishing;
	public UILabel UI_FontText_Upgrade;
	public UILabel UI_FontText_GoStore;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ChangeLange_Quest()
	{
		// Label i receives GetQuest(i), so array order must match the quest string order, and
		// every entry must be assigned.
		for(int i=0;i<UI_FontText.Length;i++)
		{
			UI_FontText[i].text = RF2UI_Control.instance().m_UI_SystemFont.GetQuest(i);
		}

		// These take texts from the reward, friendship, ready, message and keyed tables rather
		// than quest entries.
		UI_FontText_Reward.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Reward(0);
		UI_FontText_Receive.text = RF2UI_Control.instance().m_UI_SystemFont.GetFriend_FriendshipPoint(7);
		UI_FontText_GoFishing.text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(1);
		UI_FontText_Upgrade.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(3);
		UI_FontText_GoStore.text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("GoStore");
	}	
}
