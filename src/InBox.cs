/*
 * Fills the inbox screen's labels with strings from the shared RF2UI_Control system-font tables
 * whenever ChangeLange_InBox is called.
 */
using UnityEngine;

public class InBox : MonoBehaviour {
	
	public UILabel[] UI_FontText;
	/// <summary>
	/// UI_FontText needs at least 15 entries, since index 14 is written; index 2 is not set here
	/// and keeps its current text.
	/// </summary>
	public void ChangeLange_InBox()
	{
		UILabel mWISH_LIST_res = UI_FontText[0];
		// The gift text is fetched once and written to both label 0 and label 8.
		string text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox_Gift();
		UI_FontText[8].text = text;
		mWISH_LIST_res.text = text;

		UI_FontText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(1);
	
		// Label indices and GetInBox arguments differ: label 3 takes entry 4 through label 7
		// taking entry 8, and entry 0 goes to label 13.
		UI_FontText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(4);
		UI_FontText[4].text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(5);
		UI_FontText[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(6);
		UI_FontText[6].text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(7);
		UI_FontText[7].text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(8);

		UILabel mWISH_LIST_mail = UI_FontText[9];
		text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox_Mail();
		// The mail text likewise fills both label 9 and label 10.
		UI_FontText[10].text = text;
		mWISH_LIST_mail.text = text;

		UI_FontText[11].text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox_Mailwillbe();
		UI_FontText[12].text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox_Youcurrently();

		UI_FontText[13].text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(0);
		
		UI_FontText[14].text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("ReceiveAll");
	}
}
