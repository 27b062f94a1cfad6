/*
 * Sets up a notice popup's buttons. Kind 0 shows the first button group and any other kind shows
 * the second. The button labels come from the text table, and all four button messages go to one
 * target object. SetNoMoreTodayCheck shows or hides the check mark.
 */
using UnityEngine;

public class NoticeItem : MonoBehaviour {

	public TweenScale Tween_scale_panel;
	public UIScrollView mScrollView;
	public UITexture mNoticeTexture;
	public UIButtonMessage[] btn_message;

	public GameObject[] Btn_Grp;
	public UILabel[] mLabelButton;
	public UILabel labTerm;

	public GameObject goNoMore;
	public GameObject goCheck;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void SetButton(int kind, GameObject _target) {
		if(kind == 0) {
			Btn_Grp[0].SetActive(true);
			Btn_Grp[1].SetActive(false);
		}
		else {
			Btn_Grp[0].SetActive(false);
			Btn_Grp[1].SetActive(true);
		}

		// Labels 0 and 1 are close, 2 is go, and 3 is no-more-today. The btn_message entries use
		// the same order, so the target must have OnClickClose, OnClickNotice and
		// OnClickNoMorreToday.
		mLabelButton[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("Notice_Close");
		mLabelButton[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("Notice_Close");
		mLabelButton[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("Notice_Nomore");
		mLabelButton[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("Notice_Go");
	
		btn_message[0].target = _target;
		btn_message[1].target = _target;
		btn_message[2].target = _target;
		btn_message[3].target = _target;

		btn_message[0].functionName = "OnClickClose";
		btn_message[1].functionName = "OnClickClose";
		btn_message[2].functionName = "OnClickNotice";
		btn_message[3].functionName = "OnClickNoMorreToday";
	}

	public void SetNoMoreTodayCheck(bool isCheck) {
		goCheck.SetActive(isCheck);
	}
}
