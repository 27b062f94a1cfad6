/*
 * Fills one inbox mail row: a title chosen by message type, a reward icon with an optional item
 * name and grade letter, a remaining-time label, and the reward and index data held on its
 * InboxPindex component. Callers fill each part through separate setters. SetReward and SetPindex
 * both write into the shared InboxPindex. SetButtonTarget sends the receive button's message to a
 * chosen object and method name.
 */
using UnityEngine;

public class MailItem : MonoBehaviour {

	public UILabel labTitle;
	public UILabel labSub;
	public UILabel labExpire;
	public RewardIconMgr rewardMgr;
	public InboxPindex inboxPindex;
	public UIButtonMessage receiveButtonMsg;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetMessageType(int msgType) {
		// Types 11 to 40 share one inbox text whose "#" is replaced by the type minus 10, so type
		// 15 shows "5".
		if( 10<msgType && msgType<41 ) {
			string str = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(20);
			str = str.Replace("#", (msgType-10).ToString());
			labTitle.text = str;
		} else {
			// Types 1 to 10 map to inbox entries 10 to 19, and 51 to 54 map to 23, 25, 26 and 24
			// in that order. Any other type leaves the title text unchanged.
			switch(msgType) {
			case 1: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(10); break;
			case 2: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(11); break;
			case 3: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(12); break;
			case 4: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(13); break;
			case 5: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(14); break;
			case 6: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(15); break;
			case 7: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(16); break;
			case 8: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(17); break;
			case 9: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(18); break;
			case 10: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(19); break;
			case 51: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(23); break;
			case 52: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(25); break;
			case 53: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(26); break;
			case 54: labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(24); break;
			}
		}
	}

	public void SetReward(int reward_id, int reward_value) {
		rewardMgr.SetIcon(reward_id, reward_value);
		
		// Ids 100 to 199 are looked up as rods, 200 to 299 as lines and 300 to 399 as lures, each
		// shown as name plus grade letter. Every other id hides the sub label.
		if( 99<reward_id && reward_id<400 ) {
			string name = string.Empty;
			int idx = 0;
			string[] sGrade = new string[] {"E","D","C","B","A","S","SS"};
			if( 99<reward_id && reward_id<200 ) {
				name = RF2UI_Control.instance().m_UI_SystemFont.GetRodName(reward_id);
				// The grade text is parsed with int.Parse, which throws on non-numeric text, and
				// the result indexes sGrade, so it must be 0 to 6; for example "3" gives "B".
				idx = int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetRodGrade(reward_id));
			} else if( 199<reward_id && reward_id<300 ) {
				name = RF2UI_Control.instance().m_UI_SystemFont.GetLineName(reward_id);
				idx = int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLineGrade(reward_id));
			} else if( 299<reward_id && reward_id<400 ) {
				name = RF2UI_Control.instance().m_UI_SystemFont.GetLureName(reward_id);
				idx = int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLureGrade(reward_id));
			}
			labSub.text = name + "("+ sGrade[idx] +")";
			labSub.gameObject.SetActive(true);
		} else {
			labSub.gameObject.SetActive(false);
		}

		// The reward id and amount are kept here alongside the pIndex set by SetPindex.
		inboxPindex.rewardItemType = reward_id;
		inboxPindex.rewardItemAmount = reward_value;
	}

	public void SetExpireTime(long expTime) {
		labExpire.text = GlobalData.Instance().getReminTime(expTime);
	}

	public void SetPindex(long pIndex) {
		inboxPindex.pIndex = pIndex;
	}

	public void SetButtonTarget(GameObject _target, string fName) {
		receiveButtonMsg.target = _target;
		receiveButtonMsg.functionName = fName;
	}
}
