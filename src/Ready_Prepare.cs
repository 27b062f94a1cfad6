/*
 * Localizes the ready screen's seven labels when ChangeLang_Ready_Prepare is called.
 */
using UnityEngine;

public class Ready_Prepare : MonoBehaviour {
	
	public UILabel[] UI_FontText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ChangeLang_Ready_Prepare(){
		// Ready-table entries 1 and 3 to 6 fill labels 0 to 4, leaving out entry 2; labels 5 and 6
		// take store and friendship strings, so at least seven labels are needed.
		UI_FontText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(1);
		UI_FontText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(3);
		UI_FontText[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(4);
		UI_FontText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(5);
		UI_FontText[4].text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(6);
		UI_FontText[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
		UI_FontText[6].text = RF2UI_Control.instance().m_UI_SystemFont.GetFriend_FriendshipPoint(8);
	}
}
