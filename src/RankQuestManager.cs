using UnityEngine;

/// <summary>
/// The main (rank) quest line. rankQuest lists the quests in order (Inspector); 6000/6019 name the
/// current one with its count and reward, a claim is sent on 6020 and its reply moves to the next.
/// Quest_Type 1 asks for rank parameter1, 6 for buying item parameter1 and 7 for power parameter2;
/// these are checked here and count 1 once reached. The other types are counted by the server up
/// to parameter3 on map parameter1 (-1: no map); type 4 asks for one catch of big fish parameter3.
/// </summary>
[System.Serializable]
public class RankQuestManager {
	public Class_RankQuest_grp[] rankQuest = new Class_RankQuest_grp[0];

	private int m_iQuestIndex = -1;
	// null before the first sync and after the last quest
	private Class_RankQuest_grp curQuest;

	private void SetCurrentQuest(int index){
		m_iQuestIndex = index;
		curQuest = (index >= 0 && index < rankQuest.Length) ? rankQuest[index] : null;
	}

	private bool IsCheckedHere(){
		return curQuest.Quest_Type == 1 || curQuest.Quest_Type == 6 || curQuest.Quest_Type == 7;
	}

	public void SetSyncParameter(int questID, int questCnt, int rewardID, int rewardCnt){
		SetCurrentQuest(System.Array.FindIndex(rankQuest, q => q.QuestNo == questID));
		if(curQuest == null)	return;

		curQuest.parameter3_player = questCnt;
		curQuest.reward_ID = rewardID;
		curQuest.reward_count = rewardCnt;
	}

	public void ChangeQuestNumber(){
		if(curQuest == null)	return;

		SetCurrentQuest(m_iQuestIndex + 1);
		if(curQuest != null)	curQuest.parameter3_player = 0;
	}

	/// <summary>
	/// Sends the claim; the reply calls ChangeQuestNumber, so the getters then give the next quest.
	/// </summary>
	public void RankQuestChange_Next(){
		int next = (m_iQuestIndex + 1 < rankQuest.Length) ? rankQuest[m_iQuestIndex + 1].QuestNo : -1;
		RF2UI_Control.instance().facebook_json.Game_ChangeQuestInfo(-1, curQuest.QuestNo, curQuest.parameter3_player, 1, next);
	}

	/// <summary>
	/// Rechecks the rank and power goals against the player; bReport sends a goal reached now to the
	/// server, whose reply shows the quest window.
	/// </summary>
	public void CheckRankQuest(bool bReport){
		Player player = Player.Instance();
		CheckGoal(1, player.Rank >= GetParameter1(), bReport);
		CheckGoal(7, player.Power >= GetParameter2(), bReport);
	}

	public void QuestCheck_Type1(int rank){
		CheckGoal(1, rank >= GetParameter1(), true);
	}

	public void QuestCheck_Type6(int m_Equip_id_i){
		CheckGoal(6, m_Equip_id_i == GetParameter1(), true);
	}

	public void QuestCheck_Type7(float power){
		CheckGoal(7, power >= GetParameter2(), true);
	}

	private void CheckGoal(int type, bool reached, bool bReport){
		if(GetCurrentMainQuestType() != type || !reached || IsComplete())	return;

		curQuest.parameter3_player = 1;
		if(bReport)
			RF2UI_Control.instance().facebook_json.Game_ChangeQuestInfo(-1, curQuest.QuestNo, 1, 0, -1);
	}

	private int GetParameter1(){
		return curQuest != null ? curQuest.parameter1 : 0;
	}

	private float GetParameter2(){
		return curQuest != null ? curQuest.parameter2 : 0f;
	}

	public bool GetCompleteEND(){
		return curQuest == null;
	}

	public bool IsComplete(){
		if(curQuest == null)	return false;

		int goal = (IsCheckedHere() || curQuest.Quest_Type == 4) ? 1 : curQuest.parameter3;
		return curQuest.parameter3_player >= goal;
	}

	public int GetCurrentMainQuestType(){
		return curQuest != null ? curQuest.Quest_Type : 0;
	}

	public int GetCurrentMainQuestMap(){
		if(curQuest == null || IsCheckedHere())	return -1;
		return curQuest.parameter1;
	}

	/// <summary>
	/// Target fish of a type 4 quest on map mapID (or on any map when the quest has none), else -1.
	/// </summary>
	public int GetTargetBigFish(int mapID){
		if(GetCurrentMainQuestType() != 4)	return -1;
		if(curQuest.parameter1 >= 0 && curQuest.parameter1 != mapID)	return -1;
		return curQuest.parameter3;
	}

	public string GetQuestObjective(){
		if(curQuest == null)	return string.Empty;
		return RF2UI_Control.instance().m_UI_SystemFont.GetRankQuestDesc(curQuest.QuestNo);
	}

	public int GetQuestUserLv(){
		return curQuest != null ? curQuest.QuestLv : Player.Instance().Rank;
	}

	public int GetRewardID(){
		return curQuest != null ? curQuest.reward_ID : 0;
	}

	public string GetRewardValue(){
		return curQuest != null ? curQuest.reward_count.ToString() : "0";
	}
}
