/*
 * Fills the store equipment screen's labels with text from the language tables of the
 * RF2UI_Control singleton. Start and Update are empty, so this class changes the labels only when
 * ChangeLang_Store is called.
 */
using UnityEngine;

public class Store_Equip : MonoBehaviour {
	/// <summary>
	/// Must hold at least 34 labels, indices 0 to 33. With fewer, ChangeLang_Store throws
	/// IndexOutOfRangeException partway through and leaves the earlier labels already updated.
	/// </summary>
	public UILabel[] UI_FontText;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Several slots share one store entry: entry 6 fills slots 5 to 8, entry 7 fills 9 and 10,
	/// entry 8 fills 11 and 12, and entry 9 fills 13 to 20.
	/// </summary>
	public void ChangeLang_Store () {
		UI_FontText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(0);
		UI_FontText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(1);
		UI_FontText[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(2);
		UI_FontText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(3);
		UI_FontText[4].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(4);

		UI_FontText[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(6);
		UI_FontText[6].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(6);
		UI_FontText[7].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(6);
		UI_FontText[8].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(6);

		UI_FontText[9].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(7);
		UI_FontText[10].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(7);

		UI_FontText[11].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(8);
		UI_FontText[12].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(8);

		UI_FontText[13].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
		UI_FontText[14].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
		UI_FontText[15].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
		UI_FontText[16].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
		UI_FontText[17].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
		UI_FontText[18].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
		UI_FontText[19].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
		UI_FontText[20].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);

		UI_FontText[21].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(11);

		// The chained assignment looks up popup message 3 once and gives slots 22 and 23 the same
		// string.
		UI_FontText[22].text = UI_FontText[23].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(3);

		UI_FontText[24].text = UI_FontText[25].text = RF2UI_Control.instance().m_UI_SystemFont.GetRepair();

		// Slot 33 is set out of order here and shares select-map entry 5 with slot 26. Slots 27 to
		// 29 take player-info entry 4, and slots 30 to 32 take entry 5.
		UI_FontText[26].text = UI_FontText[33].text = RF2UI_Control.instance().m_UI_SystemFont.GetSelectMap(5);
		UI_FontText[27].text = UI_FontText[28].text = UI_FontText[29].text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(4);
		UI_FontText[30].text = UI_FontText[31].text = UI_FontText[32].text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(5);
		

	}
}
