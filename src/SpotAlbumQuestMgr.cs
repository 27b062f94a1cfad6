/*
 * Keeps the spot quest for each map in questList and the distinct fish caught in catchFishList,
 * and pushes each quest's finished state to SelectMapPanel. Callers fill questList with ClearList
 * and AddList, size the catch counts with ResetCatchCount and SetCatchCount, then pick a map with
 * SetCurrentQuest so the GetCurrent accessors read that entry. ChangeCurrentQuest overwrites the
 * selected entry in place and re-runs CheckEndQuest, which needs m_iCatchCount to have at least as
 * many slots as questList.
 */
using UnityEngine;
using System.Collections.Generic;


public class SpotAlbumQuestMgr : MonoBehaviour {
	
	public List<SpotAlbumQuestData> questList = new List<SpotAlbumQuestData>();
	public List<SpotCatchFishData> catchFishList = new List<SpotCatchFishData>();

	int m_iCurrnetMapIndex;
	public SpotAlbumQuestData currentQuest;

	int[] m_iCatchCount;
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ClearList(){
		if(questList == null)
			questList = new List<SpotAlbumQuestData>();
		questList.Clear();
	}
	
	public void AddList(SpotAlbumQuestData qData)
	{
		questList.Add(qData);
	}

	public void SetCurrentQuest(int mapIndex){
		if(currentQuest != null){
			currentQuest = null;
		}

		m_iCurrnetMapIndex = mapIndex;
		// The map index is used directly as a list position, so it must be below questList.Count
		// or the indexer throws.
		currentQuest = questList[m_iCurrnetMapIndex];
	}

	public int GetCurrentQuestIndex(){
		return currentQuest.qIndex;
	}
	
	public int GetCurrentRewardType(){
		return currentQuest.rewardID;
	}
	
	public int GetCurrentRewardValue(){
		return currentQuest.rewardValue;
	}

	public SpotAlbumQuestData GetCurrentQuest()
	{
		return currentQuest;
	}

	public void ChangeCurrentQuest(SpotAlbumQuestData qData)
	{
		// Fields are copied into the existing list object rather than replacing it, so anything
		// else holding that reference sees the new values.
		questList[m_iCurrnetMapIndex].qIndex = qData.qIndex;
		questList[m_iCurrnetMapIndex].qGoal = qData.qGoal;
		questList[m_iCurrnetMapIndex].rewardID = qData.rewardID;
		questList[m_iCurrnetMapIndex].rewardValue = qData.rewardValue;

		SetCurrentQuest(m_iCurrnetMapIndex);
		CheckEndQuest();
	}

	//------------------------------------

	public void ClearCatchFishList(){
		if(catchFishList == null)
			catchFishList = new List<SpotCatchFishData>();
		catchFishList.Clear();
	}
	
	public void AddCatchFish(int f_id){
		int idx = catchFishList.FindIndex(x => x.fishID == f_id);
		
		// Only fish IDs not already present are added, so GetCatchFishCount returns the number of
		// distinct fish.
		if(idx < 0)
			catchFishList.Add(new SpotCatchFishData(f_id));

	}

	public int GetCatchFishCount(){
		return catchFishList.Count;	
	}

	public bool isCatchFish(int fishID){
		
		int idx = catchFishList.FindIndex(x => x.fishID == fishID);
		if(idx >= 0)
			return true;
		
		return false;	
	}

	//------------------------------------
	
	public void CheckEndQuest()
	{
		int listNum = questList.Count;
	
		for(int i = 0; i < listNum; ++i){
			// A goal of zero or less never counts as finished; otherwise the quest ends once that
			// spot's count reaches the goal, e.g. goal 5 with 5 caught.
			if(questList[i].qGoal > 0 && questList[i].qGoal <= m_iCatchCount[i])
				SelectMapPanel.Instance().SetEndSpotQuest(i, true);
			else
				SelectMapPanel.Instance().SetEndSpotQuest(i, false);
		}
	}


	public void ResetCatchCount(int count)
	{
		if(m_iCatchCount != null)
			m_iCatchCount = null;

		m_iCatchCount = new int[count];
	}

	public void SetCatchCount(int spotNum, int catchCount)
	{
		m_iCatchCount[spotNum] = catchCount;
	}

	public bool IsUseSpotQuest()
	{
		int qIdx = 0;

		int listNum = questList.Count;
		for(int i = 0; i < listNum; ++i){
			// Only the last two digits of qIndex are tested: 305 gives 5 and returns true, 201
			// gives 1 and does not.
			qIdx = questList[i].qIndex%100;
			if(qIdx > 1)
				return true;
		}

		return false;
	}

}
