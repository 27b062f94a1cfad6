/*
 * Shows one day cell of the special daily popup, and also serves as the reward popup's display. A
 * days value of 0 marks a cell without a day label or day-state logic. Awake sets the day and
 * count texts. OnEnable compares days with the server's fw_day to dim past days, animate the
 * current day's checker, or hide it for future days.
 */
using UnityEngine;

public class SpecialDailyItem : MonoBehaviour {
	
	public int days;
	public int count;
	
	public UILabel dayLabel;
	public UISprite rewardIcon;
	public UILabel rewardCount;
	public UILabel rewardName;
	
	public TweenAlpha alphaTweener;
	public TweenScale scaleTweener;
	
	void Awake()
	{
		if(days != 0)
			dayLabel.text = string.Format(RF2UI_Control.instance().m_UI_SystemFont.GetSpecialDaily(1), days);
	
		// A count of 0 hides the count label, if one is assigned.
		if(count == 0)
		{
			if(rewardCount != null)
				rewardCount.gameObject.SetActive(false);
		}
		else
		{
			if(rewardCount != null)
			{
				rewardCount.gameObject.SetActive(true);
				rewardCount.text = string.Format(RF2UI_Control.instance().m_UI_SystemFont.GetSpecialDaily(0), count);
			}
		}
	}
	
	void OnEnable()
	{
		if(days != 0)
		{
			int currDay = RF2UI_Control.instance().facebook_json.result_Json_4012.fw_day;
			
			// With fw_day 3, days 1 and 2 are dimmed, day 3 animates, and day 4 onward hides its
			// checker.
			if(days < currDay)
				SetAlreadyChecker();
			else if(days == currDay)
				EnableChecker();
			else if(alphaTweener != null)
				alphaTweener.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Copies another item's display; with a nonzero count the name gets that item's count text
	/// appended after a space.
	/// </summary>
	public void SetSpecialDailyItem(SpecialDailyItem iteminfo)
	{
		dayLabel.text = iteminfo.dayLabel.text;
		rewardIcon.spriteName = iteminfo.rewardIcon.spriteName;
		rewardIcon.MakePixelPerfect();
		count = iteminfo.count;
		
		if(count == 0)
			rewardName.text = iteminfo.rewardName.text;
		else
			rewardName.text = iteminfo.rewardName.text + " " + iteminfo.rewardCount.text;
	}
	
	void EnableChecker()
	{
		alphaTweener.gameObject.SetActive(true);
		
		alphaTweener.PlayForward();
		scaleTweener.PlayForward();
		
		// Reads SpecialDaily.Instance, which is set in SpecialDaily.Awake, so back-key closing
		// waits for OpenRewardPopup.
		SpecialDaily.Instance.aniDone = false;
	}
	
	void SetAlreadyChecker()
	{
		rewardIcon.color = Color.black;
		dayLabel.alpha = 0.5f;
		rewardName.alpha = 0.5f;
		
		if(rewardCount != null)
			rewardCount.alpha = 0.5f;
		
		// The scale tween's finish callbacks are removed before both tweens are skipped to their
		// end state.
		scaleTweener.onFinished.Clear();
		
		alphaTweener.gameObject.SetActive(true);
		
		alphaTweener.Skip();
		scaleTweener.Skip();
	}
}
