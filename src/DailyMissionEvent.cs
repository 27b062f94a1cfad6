using UnityEngine;

/// <summary>
/// Daily missions: slots 0-6 are mission kinds 1-7 (6012 mProgress1-7), slot 7 the all-challenge.
/// 6012 gives each slot's progress and received flag; a mission counted here is reported on 6020,
/// whose reply refreshes its row. Goals, rewards and rows are set per slot in the Inspector.
/// </summary>
[System.Serializable]
public class DailyMissionEvent {
	public DailyMissionItem[] missionItem = new DailyMissionItem[0];
	public int[] missionGoal = new int[0];
	public int[] rewardKind = new int[0];
	public int[] rewardValue = new int[0];

	private int[] m_iProgress = new int[8];
	private bool[] m_bReceived = new bool[8];

	public void SetSyncDataToServer(int slot, int progress, int getReward){
		m_iProgress[slot] = progress;
		m_bReceived[slot] = (getReward == 1);		// 0 미수령  1수령
		ShowMission(slot);
	}

	/// <summary>
	/// Counts one for mission kind 1-7 until its goal is reached.
	/// </summary>
	public void CheckDailyMission(int kind){
		int slot = kind - 1;
		if(m_bReceived[slot] || (slot < missionGoal.Length && m_iProgress[slot] >= missionGoal[slot]))	return;

		++m_iProgress[slot];
		RF2UI_Control.instance().facebook_json.Game_ChangeQuestInfo_Daily(1000, kind, m_iProgress[slot], 0, 0, kind);
	}

	/// <summary>
	/// A row's receive button (through RF2UI_Control.OnClickBTN) claims its mission on 6020.
	/// </summary>
	public void ReceiveReward(GameObject button){
		for(int slot = 0; slot < missionItem.Length; slot++)
			if(missionItem[slot] != null && button == missionItem[slot].go_btn_receive_grp)
				RF2UI_Control.instance().facebook_json.Game_ChangeQuestInfo_Daily(1000, slot + 1, m_iProgress[slot], 1, 0, slot + 1);
	}

	public void SetStateChangeDailyMission(int m_dailyTypeKind){
		ShowMission(m_dailyTypeKind - 1);
	}

	public void SetStateChangeReceiveEnd(int m_dailyTypeKind){
		m_bReceived[m_dailyTypeKind - 1] = true;
		ShowMission(m_dailyTypeKind - 1);
	}

	public void ChangeLangDailyMission(){
		for(int i = 0; i < m_iProgress.Length; i++)
			ShowMission(i);
	}

	private void ShowMission(int slot){
		if(slot >= missionItem.Length || missionItem[slot] == null)	return;

		DailyMissionItem item = missionItem[slot];
		item.SetMission(RF2UI_Control.instance().m_UI_SystemFont.GetDailyQuestDesc(slot + 1));
		item.SetProgress(m_iProgress[slot], missionGoal[slot]);
		item.SetReward(rewardKind[slot].ToString(), rewardValue[slot].ToString());

		if(m_bReceived[slot])							item.SetReceiveEnd();
		else if(m_iProgress[slot] >= missionGoal[slot])	item.SetReceiveReady();
		else											item.SetNotComplete();
	}
}
