/*
 * Runs the special daily reward popup. A static instance lets SelectMapControl hold back other
 * popups and lets the day items report animation state. Awake fills every label from the system
 * font tables. OpenRewardPopup copies the current day's item into the reward popup, and the back
 * key and buttons close the reward popup or destroy the whole popup.
 */
using UnityEngine;

public class SpecialDaily : MonoBehaviour {

	public SpecialDailyItem[] items;
	public SpecialDailyItem rewardPopup;
	
	public UILabel popupTitle;
	public UILabel rewardPopupTitle;
	public UILabel info;
	public UILabel checkYourMailbox;
	
	public UILabel[] confirmBtnLabels;
	
	private static SpecialDaily instance;
	
	/// <summary>
	/// Cleared by the current day's item when its checker animation starts, set by OpenRewardPopup,
	/// and used to gate closing with the back key.
	/// </summary>
	[HideInInspector]
	public bool aniDone;
	public static SpecialDaily Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
		
		aniDone = false;

		info.text = RF2UI_Control.instance().m_UI_SystemFont.GetSpecialDaily(2);
		popupTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetSpecialDaily(3);
		rewardPopupTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetSpecialDaily(4);
		checkYourMailbox.text = RF2UI_Control.instance().m_UI_SystemFont.GetSpecialDaily(5);
		
		for(int i = 0; i < confirmBtnLabels.Length; ++i)
		{
			confirmBtnLabels[i].text = RF2UI_Control.instance().m_UI_SystemFont.GetSpecialDaily(6);
		}
		
		string nameTemp = string.Empty;
		
		// Names are fixed by index 0 to 6; since nameTemp is not reset, any item past index 6
		// reuses the index 6 name.
		for(int i = 0; i < items.Length; ++i)
		{
			if(i == 0)
				nameTemp = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(15);
			else if(i == 1)
				nameTemp = string.Format(RF2UI_Control.instance().m_UI_SystemFont.GetConsumName(419), "3");
			else if(i == 2)
				nameTemp = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(14);
			else if(i == 3)
				nameTemp = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(13);
			else if(i == 4)
				nameTemp = RF2UI_Control.instance().m_UI_SystemFont.GetRodName(109);
			else if(i == 5)
				nameTemp = RF2UI_Control.instance().m_UI_SystemFont.GetLineName(209);
			else if(i == 6)
				nameTemp = RF2UI_Control.instance().m_UI_SystemFont.GetLureName(343);
			items[i].rewardName.text = nameTemp;
		}
	}

	void OnDestroy()
	{
		instance = null;
	}
	
	public void OpenRewardPopup()
	{
		// fw_day is 1-based: day 3 selects items[2].
		rewardPopup.SetSpecialDailyItem(items[RF2UI_Control.instance().facebook_json.result_Json_4012.fw_day - 1]);
		rewardPopup.gameObject.SetActive(true);
		aniDone = true;
	}
	
	public void CloseRewardPopup()
	{
		rewardPopup.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Always reports the key as handled: it first closes the reward popup, then ignores the key
	/// until aniDone, and only then destroys the popup.
	/// </summary>
	public bool OnBackKey()
	{
		if(NGUITools.GetActive(rewardPopup.gameObject) == true)
		{
			CloseRewardPopup();
			return true;
		}
		
		if(aniDone == false)
			return true;
		
		NGUITools.Destroy(gameObject);
		
		return true;
	}
	
	/// <summary>
	/// Dispatch is by the clicked GameObject's name.
	/// </summary>
	void OnBtn(GameObject btn)
	{
		switch(btn.name)
		{
		case "PopupXBtn":
			CloseRewardPopup();
			break;
		case "ConfirmBtn":
			NGUITools.Destroy(gameObject);			
			break;
		}
	}
}
