using UnityEngine;

/// <summary>
/// The quest, mission, present and reward popups. Like ShowSellFish, each Show* runs in two
/// phases: state 0 keeps the values, builds the prefab (its panel script registers the panel
/// group here in Awake) and queues the popup number for ShowPopup; state 1, from ShowPopup on the
/// next Update, fills and shows the panel. The panel buttons come back to the OnClick* handlers.
/// </summary>
public partial class RF2UI_Popup_Control : MonoBehaviour
{
	private void CreatePause()
	{
		DestoryPause();
		Popup_Back.SetActive(true);
		if (TempPause_frefab == null)
		{
			TempPause_frefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/", "Pause");
			TempPause_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

			TempPause_frefab.transform.localPosition = PopupPoint.transform.localPosition;
			TempPause_frefab.transform.localRotation = PopupPoint.transform.localRotation;
			TempPause_frefab.transform.localScale = PopupPoint.transform.localScale;
			Popup_Back.GetComponent<UIPanelNGUI>().depth = TempPause_frefab.GetComponent<UIPanelNGUI>().depth - 2;
		}
	}

	private void DestoryPause()
	{
		if (TempPause_frefab != null)
		{
			GameObject.Destroy(TempPause_frefab.gameObject);
		}

		TempPause_frefab = null;
	}

	private void CreateNewQuest()
	{
		DestoryNewQuest();
		Popup_Back.SetActive(true);
		if (TempNewQuest_frefab == null)
		{
			TempNewQuest_frefab = Instantiate(Resources.Load("Popup2/NewQuest", typeof(GameObject))) as GameObject;
			TempNewQuest_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

			TempNewQuest_frefab.transform.localPosition = PopupPoint.transform.localPosition;
			TempNewQuest_frefab.transform.localRotation = PopupPoint.transform.localRotation;
			TempNewQuest_frefab.transform.localScale = PopupPoint.transform.localScale;
			Popup_Back.GetComponent<UIPanelNGUI>().depth = TempNewQuest_frefab.GetComponent<UIPanelNGUI>().depth - 2;
		}
	}

	private void DestoryNewQuest()
	{
		if (TempNewQuest_frefab != null)
		{
			GameObject.Destroy(TempNewQuest_frefab.gameObject);
		}

		TempNewQuest_frefab = null;
	}

	private void DestoryQuestInfo()
	{
		if (TempQuestInfo_frefab != null)
		{
			GameObject.Destroy(TempQuestInfo_frefab.gameObject);
		}

		TempQuestInfo_frefab = null;
	}

	private void DestoryQuestMissionContent()
	{
		if (TempQuestMissionContent_frefab != null)
		{
			GameObject.Destroy(TempQuestMissionContent_frefab.gameObject);
		}

		TempQuestMissionContent_frefab = null;
	}

	/// <summary>
	/// Rank-up popup for the rank change SetRankUpEffect recorded (mRankBefore to mRankCur), with
	/// both ranks' labels and trophies and the new rank's reward.
	/// </summary>
	public void ShowQuestRankUP(int state)
	{
		if (state == 0)
		{
			m_iNextPopup = 5;
			bNextPopup = true;
			CreateRankUp();
			IsPopupShow = true;
			return;
		}

		Popup_RankUp_Panel.Root.SetActive(true);

		// One trophy tier per 5 ranks, capped at 7, and its font as the player info draws it.
		int trophyBefore = Mathf.Min(mRankBefore / 5, 7);
		int trophyCur = Mathf.Min(mRankCur / 5, 7);
		SetQuestRankUp_RankLabel(mRankBefore + 1, trophyBefore >= 6 ? 3 : trophyBefore % 3);
		SetQuestRankUp_higher_RankLabel(mRankCur + 1, trophyCur >= 6 ? 3 : trophyCur % 3);

		for (int i = 0; i < Popup_RankUp_Panel.Trophy_grp.Length; i++)
		{
			Popup_RankUp_Panel.Trophy_grp[i].SetActive(i == trophyBefore);
		}
		for (int i = 0; i < Popup_RankUp_Panel.Trophy_grp_higher.Length; i++)
		{
			Popup_RankUp_Panel.Trophy_grp_higher[i].SetActive(i == trophyCur);
		}

		// Reward of the new rank (RankUpManager's table), in the panel slot of its reward id.
		RankUpData[] rankData = mPlayer.rankMan.rankUpData;
		int rewardID = (mRankCur < rankData.Length) ? rankData[mRankCur].nRewardID : -1;
		for (int i = 0; i < Popup_RankUp_Panel.Reward_grp.Length; i++)
		{
			Popup_RankUp_Panel.Reward_grp[i].SetActive(i == rewardID);
		}
		if (rewardID >= 0 && rewardID < Popup_RankUp_Panel.Reward_Value.Length)
		{
			Popup_RankUp_Panel.Reward_Value[rewardID].text = rankData[mRankCur].nRewardQuantity.ToString();
		}
	}

	/// <summary>
	/// Closing the rank-up popup goes on with the maps the new rank opens (OpenMapPopup chain).
	/// </summary>
	public void OnClickQuestRankUp()
	{
		Popup_RankUp_Panel.Root.SetActive(false);
		IsPopupShow = false;
		SetDestoryPopup(5);

		m_iOpenMapIndex = RF2UI_Control.instance().CheckMapOpen();
		if (m_iOpenMapIndex != -1)
		{
			ShowOpenMapPoupup(true);
		}
	}

	/// <summary>
	/// A new map or mode is open; mapIndex is mode*100 + map.
	/// </summary>
	public void ShowQuestNewMap(int mapIndex, int state)
	{
		if (state == 0)
		{
			mQuestMapIndex = mapIndex;
			m_iNextPopup = 6;
			bNextPopup = true;
			CreateNewMap();
			return;
		}

		Popup_NewMap_Panel.Root.SetActive(true);
		Popup_NewMap_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_NewMap_Panel.Tween_scale_panel.PlayForward();

		int map = GlobalData.Instance().GetMapIDNoneMode(mapIndex);
		bool isNormal = GlobalData.Instance().IsDayMode(mapIndex);
		Popup_NewMap_Panel.text_Label_1.text = RF2UI_Control.instance().m_SourceTextData.Get_MapName(mapIndex);

		for (int i = 0; i < Popup_NewMap_Panel.NorMap.Length; i++)
		{
			Popup_NewMap_Panel.NorMap[i].SetActive(isNormal && i == map);
		}
		for (int i = 0; i < Popup_NewMap_Panel.ExMap.Length; i++)
		{
			Popup_NewMap_Panel.ExMap[i].SetActive(!isNormal && i == map);
		}
	}

	public void OnClickQuestNewMap()
	{
		Popup_NewMap_Panel.Root.SetActive(false);
		IsPopupShow = false;
		SetDestoryPopup(6);
	}

	/// <summary>
	/// Items now sold, one name per label.
	/// </summary>
	public void ShowQuestNewItem(string[] items, int state)
	{
		if (state == 0)
		{
			mQuestItem = items;
			m_iNextPopup = 7;
			bNextPopup = true;
			CreateNewItem();
			return;
		}

		Popup_NewItem_Panel.Root.SetActive(true);
		Popup_NewItem_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_NewItem_Panel.Tween_scale_panel.PlayForward();

		for (int i = 0; i < Popup_NewItem_Panel.itemName_Label.Length; i++)
		{
			bool isShow = items != null && i < items.Length;
			Popup_NewItem_Panel.itemName_Label[i].gameObject.SetActive(isShow);
			if (isShow)
				Popup_NewItem_Panel.itemName_Label[i].text = items[i];
		}
	}

	public void OnClickQuestNewItme()
	{
		Popup_NewItem_Panel.Root.SetActive(false);
		IsPopupShow = false;
		SetDestoryPopup(7);
	}

	/// <summary>
	/// The EX mission drawn for this trip (ExMissionSelectWindow keeps which one in
	/// IsPopupResult).
	/// </summary>
	public void ShowEXMission(string script, string condition, int target, int state)
	{
		if (state == 0)
		{
			mScript = script;
			mCondition = condition;
			mTarget = target;
			m_iNextPopup = 8;
			bNextPopup = true;
			CreateEXmission();
			IsPopupShow = true;
			return;
		}

		Popup_EXmission_Panel.Root.SetActive(true);
		Popup_EXmission_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_EXmission_Panel.Tween_scale_panel.PlayForward();

		Popup_EXmission_Panel.text_Label_1.text = script;
		Popup_EXmission_Panel.text_Label_2.text = condition;
	}

	public void OnClickEXMission()
	{
		Popup_EXmission_Panel.Root.SetActive(false);
		IsPopupShow = false;
		SetDestoryPopup(8);
	}

	/// <summary>
	/// The mission is cleared (description, condition; data is the count reached).
	/// </summary>
	public void ShowEXMissionClear(string desc, string cond, int data, bool exMode, int state)
	{
		if (state == 0)
		{
			mScript = desc;
			mCondition = cond;
			mTarget = data;
			mExMission = exMode;
			m_iNextPopup = 9;
			bNextPopup = true;
			CreateEXmissionClear();
			IsPopupShow = true;
			return;
		}

		Popup_EXmissionClear_Panel.Root.SetActive(true);
		Popup_EXmissionClear_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_EXmissionClear_Panel.Tween_scale_panel.PlayForward();
		Popup_EXmissionClear_Panel.Tween_alpha_FlatCircle_Sprite.ResetToBeginning();
		Popup_EXmissionClear_Panel.Tween_alpha_FlatCircle_Sprite.PlayForward();
		Popup_EXmissionClear_Panel.Tween_scale_FlatCircle_Sprite.ResetToBeginning();
		Popup_EXmissionClear_Panel.Tween_scale_FlatCircle_Sprite.PlayForward();

		Popup_EXmissionClear_Panel.text_Label_1.text = desc;
		Popup_EXmissionClear_Panel.text_Label_2.text = cond;
	}

	/// <summary>
	/// The sub-mission offer found in a bottle. The player's answer is left in IsPopupResult
	/// (1 accepted) for cSystemMission.
	/// </summary>
	public void ShowSubMission(string script, string condition, int target, bool exMode, int state)
	{
		if (state == 0)
		{
			mScript = script;
			mCondition = condition;
			mTarget = target;
			mExMission = exMode;
			m_iNextPopup = 10;
			bNextPopup = true;
			CreateSubMission();
			IsPopupResult = 0;
			IsPopupShow = true;
			return;
		}

		Popup_SubMission_Panel.Root.SetActive(true);
		Popup_SubMission_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_SubMission_Panel.Tween_scale_panel.PlayForward();

		Popup_SubMission_Panel.text_Label_1.text = script;
		Popup_SubMission_Panel.text_Label_2.text = condition;
	}

	public void OnClickSubMission(GameObject go)
	{
		IsPopupResult = (go.name == "2_positive_btn") ? 1 : 0;

		Popup_SubMission_Panel.Root.SetActive(false);
		IsPopupShow = false;
		SetDestoryPopup(10);
	}

	public void ShowSubMissionClear(string desc, string cond, int data, bool exMode, int state)
	{
		if (state == 0)
		{
			mScript = desc;
			mCondition = cond;
			mTarget = data;
			mExMission = exMode;
			m_iNextPopup = 11;
			bNextPopup = true;
			CreateSubMissionClear();
			IsPopupShow = true;
			return;
		}

		Popup_SubMissionClear_Panel.Root.SetActive(true);
		Popup_SubMissionClear_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_SubMissionClear_Panel.Tween_scale_panel.PlayForward();
		Popup_SubMissionClear_Panel.Tween_alpha_FlatCircle_Sprite.ResetToBeginning();
		Popup_SubMissionClear_Panel.Tween_alpha_FlatCircle_Sprite.PlayForward();
		Popup_SubMissionClear_Panel.Tween_scale_FlatCircle_Sprite.ResetToBeginning();
		Popup_SubMissionClear_Panel.Tween_scale_FlatCircle_Sprite.PlayForward();

		Popup_SubMissionClear_Panel.text_Label_1.text = desc;
		Popup_SubMissionClear_Panel.text_Label_2.text = cond;
	}

	/// <summary>
	/// Shared by the sub-mission and EX mission clear popups (both panels send it).
	/// </summary>
	public void OnClickMissionClear()
	{
		if (TempSubMissionClear_frefab != null)
		{
			Popup_SubMissionClear_Panel.Root.SetActive(false);
			SetDestoryPopup(11);
		}
		if (TempEXmissionClear_frefab != null)
		{
			Popup_EXmissionClear_Panel.Root.SetActive(false);
			SetDestoryPopup(9);
		}
		IsPopupShow = false;
	}

	/// <summary>
	/// Present popup showing gift icon index.
	/// </summary>
	public void ShowPresent_030(int index, int state)
	{
		if (state == 0)
		{
			mPresentIndex = index;
			m_iNextPopup = 17;
			bNextPopup = true;
			CreatePresent();
			IsPopupShow = true;
			return;
		}

		Popup_Present_Panel.Root.SetActive(true);
		Popup_Present_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_Present_Panel.Tween_scale_panel.PlayForward();
		Popup_Present_Panel.Tween_alpha_FlatCircle_Sprite.ResetToBeginning();
		Popup_Present_Panel.Tween_alpha_FlatCircle_Sprite.PlayForward();
		Popup_Present_Panel.Tween_scale_FlatCircle_Sprite.ResetToBeginning();
		Popup_Present_Panel.Tween_scale_FlatCircle_Sprite.PlayForward();

		for (int i = 0; i < Popup_Present_Panel.Reward_grp.Length; i++)
		{
			Popup_Present_Panel.Reward_grp[i].SetActive(i == index);
		}
	}

	public void OnClickPresent()
	{
		Popup_Present_Panel.Root.SetActive(false);
		IsPopupShow = false;
		SetDestoryPopup(17);
	}

	/// <summary>
	/// Daily gift: reward kind and value, plus gift_bucks bucks. Shown by the reward window.
	/// </summary>
	public void ShowDailyGift(int kind, int value, int bucks)
	{
		m_iRewardKind = kind;
		m_iRewardValue = value;
		mGift_bucks = bucks;

		m_iNextPopup = 16;
		bNextPopup = true;
		CreateDailyGift();
		IsPopupShow = true;
	}

	/// <summary>
	/// Reward window (DailyGift prefab). Opened from the reward state (treasure chest), it shows
	/// what the catch report gave: the coins and bucks still waiting in the player's temporary
	/// balances, which are applied when the window closes.
	/// </summary>
	public void ShowRewardWindow(int state)
	{
		if (state == 0)
		{
			m_iRewardKind = 0;
			m_iRewardValue = (int)mPlayer.GetTempCoins - (int)mPlayer.Coins;
			mGift_bucks = (int)mPlayer.GetTempBucks - (int)mPlayer.Bucks;

			m_iNextPopup = 16;
			bNextPopup = true;
			CreateDailyGift();
			IsPopupShow = true;
			return;
		}

		Popup_DailyGift_Panel.Root.SetActive(true);
		Popup_DailyGift_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_DailyGift_Panel.Tween_scale_panel.PlayForward();

		SourceTextData sourceText = RF2UI_Control.instance().m_SourceTextData;
		Popup_DailyGift_Panel.Title_Label.text = sourceText.Get_RewardWindow_TitleLabel();
		Popup_DailyGift_Panel.text_Label_1.text = sourceText.Get_RewardWindow_Label1();
		Popup_DailyGift_Panel.text_Label_2.text = sourceText.Get_RewardWindow_Label2();

		// Reward_grp / Reward_Value slot = reward kind; slot 1 is bucks.
		for (int i = 0; i < Popup_DailyGift_Panel.Reward_grp.Length; i++)
		{
			bool isShow = (i == m_iRewardKind) || (i == 1 && mGift_bucks > 0);
			Popup_DailyGift_Panel.Reward_grp[i].SetActive(isShow);
		}
		if (m_iRewardKind < Popup_DailyGift_Panel.Reward_Value.Length)
		{
			Popup_DailyGift_Panel.Reward_Value[m_iRewardKind].text = m_iRewardValue.ToString();
		}
		if (mGift_bucks > 0 && m_iRewardKind != 1 && Popup_DailyGift_Panel.Reward_Value.Length > 1)
		{
			Popup_DailyGift_Panel.Reward_Value[1].text = mGift_bucks.ToString();
		}
	}

	public void OnClickDailyGift()
	{
		Popup_DailyGift_Panel.Root.SetActive(false);
		ChangeTempPlayerCoinsBucks();
		IsPopupShow = false;
		SetDestoryPopup(16);
	}
}
