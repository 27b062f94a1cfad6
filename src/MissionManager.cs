/*
 * Draws missions at random from the MissionData children under a per-map parent. A bottle draw
 * puts the mission straight into the active selection. Other draws fill three offer slots, and
 * GetMissionSelect later copies one of them into the selection. CheckMission then raises a shared
 * progress counter toward the selected mission's condition, using fish data from GameData.
 * MissionComplete or ResetMission clear that progress. Target, Condition and RewardRatio read
 * through the selected mission, so a mission must be selected first.
 */
using UnityEngine;

public class MissionManager : MonoBehaviour {

	#region //Data
	public GameObject[] missionDataList;
	/// <summary>
	/// Parallel arrays indexed by offer slot 0..2, filled together by the non-bottle path of
	/// GetMissionRandomData.
	/// </summary>
	int[] missionType = new int[3];
	int[] conditionType = new int[3];
	int[] targetType = new int[3];
	int[] conditionTarget = new int[3];

	MissionData[] missionData = new MissionData[3];
	bool bExMission = false;
	int nSelectMissionType;
	int nTargetType;
	int nConditionType;
	/// <summary>
	/// Progress toward the selected mission's condition; CheckMission raises it, and
	/// MissionComplete and ResetMission set it back to zero.
	/// </summary>
	int nConditionData;

	bool bMissionStart = false;
	int nFishingCount = 0;

	MissionData selectMission;
	#endregion //Data

	#region //Property
	private static MissionManager inst = null;
	/// <summary>
	/// Finds the scene's MissionManager on the first call and caches it for later calls.
	/// </summary>
	public static MissionManager Instance()
	{
		if( inst == null )
		{
			inst = FindObjectOfType( typeof(MissionManager) ) as MissionManager;
		}
		return inst;
	}
	public bool IsExMission
	{
		get { return bExMission; }
	}
	public int TargetType
	{
		get { return nTargetType; }
	}
	public int ConditionType
	{
		get { return nConditionType; }
	}
	public int SelectMissionType
	{
		get { return nSelectMissionType; }
	}
	public int FishingCount
	{
		get { return nFishingCount; }
		set { nFishingCount = value; }
	}
	public float Target
	{
		get { return selectMission.target[nTargetType]; }
	}
	public int Condition
	{
		get { return selectMission.condition[nConditionType]; }
	}
	public float RewardRatio
	{
		get { return selectMission.rewardRatio[nConditionType]; }
	}
	public int ConditionData
	{
		get { return nConditionData; }
	}
	public bool MissionStart
	{
		get { return bMissionStart; }
		set { bMissionStart = value; }
	}
	public MissionData SelectMission
	{
		get { return selectMission; }
	}
	public MissionData[] MissionList
	{
		get { return missionData; }
	}
	public int[] TargetList
	{
		get { return conditionTarget; }
	}
	#endregion //Property

	void Start ()
	{
	}
	
	void Update ()
	{
	}

	/// <summary>
	/// Returns the drawn mission for bottle draws; otherwise fills the three offer slots and
	/// returns null. map indexes missionDataList, and that object's child count is the pool to draw
	/// from.
	/// </summary>
	public MissionData GetMissionRandomData( int map, bool bBottle )
	{
		int max = missionDataList[map].transform.childCount;
		// Child indices already offered in this call, so the three slots get distinct missions.
		int[] checkType = new int[3] { -1, -1, -1 };

		int nCount = 0;
		while( true )
		{
			int judge = (int)(Random.value*max );
			bool bSame = false;
			// Redraws until judge matches none of the nCount indices taken so far.
			while( true )
			{
				bSame = false;
				for( int i=0; i<nCount; i++ )
				{
					if( judge == checkType[i] )
					{
						bSame = true;
						break;
					}
				}
				if( !bSame ) checkType[nCount] = judge;
				else judge = (int)(Random.value*max );

				if( !bSame ) break;
			}

			// Random.value can be 1.0, which would make judge equal max, so it is clamped to the
			// last child.
			if( judge >= max ) judge = max-1;

			int cType;
			// Non-bottle draws pick condition index 0, 1 or 2; bottle draws pick 2 or 3, e.g.
			// Random.value 0.7 gives 2 + 1 = 3.
			if( bBottle == false )
			{
				cType = (int)(Random.value*3);
				if( cType >= 3 ) cType = 2;
			}
			else
			{
				cType = 2 + (int)(Random.value*2);
				if( cType >= 4 ) cType = 3;
			}

			MissionData temp = missionDataList[map].transform.GetChild(judge).GetComponent<MissionData>();

			int tMax = temp.target.Length;
			int tType = (int)(Random.value*tMax);
			if( tType >= tMax ) tType = tMax-1;
			temp.SetMissionInfo(tType);

			// This path leaves the offer slots untouched and clears bExMission.
			if( bBottle == true )//After drawing, MissionData is selected immediately by bottletype
			{
				nSelectMissionType = judge;
				nConditionType = cType;
				nTargetType = tType;
				selectMission = temp;
				bExMission = false;
				return temp;
			}

			missionType[nCount] = judge;
			conditionType[nCount] = cType;
			targetType[nCount] = tType;
			missionData[nCount] = temp;
			// Caches each slot's condition value so TargetList can expose it directly.
			conditionTarget[nCount] = temp.condition[cType];
			bExMission = true;
			nCount ++;

			if( nCount >= 3 ) break;
		}
		return null;
	}

	/// <summary>
	/// Copies offer slot index (0..2) into the active selection, so it is meant to follow a
	/// non-bottle GetMissionRandomData; progress is not reset here.
	/// </summary>
	public MissionData GetMissionSelect( int index  )
	{
		nSelectMissionType = missionType[index];
		nConditionType = conditionType[index];
		nTargetType = targetType[index];
		selectMission = missionData[index];
		return selectMission;
	}

	/// <summary>
	/// With countUp false, only reports whether progress already meets the condition; with countUp
	/// true, first applies one fishing result by mission type, then compares.
	/// </summary>
	public bool CheckMission( bool success, bool countUp )
	{
		if( !countUp )
		{
			if( nConditionData >= selectMission.condition[nConditionType] )
				return true;
			else
				return false;
		}
		else
		{
			// Types 0 and 13 count every success; a failure returns false but keeps progress.
			if( nSelectMissionType == 0 )
			{
				if( success == true ) nConditionData ++;
				else return false;
			}
			else if( nSelectMissionType == 1 )
			{
				// Types 1 and 14 count consecutive successes, so a failure resets progress to
				// zero.
				if( success == true ) nConditionData ++;
				else
				{
					nConditionData = 0;
					return false;
				}
			}
			else if( nSelectMissionType <= 3 )
			{
				// Types 2 and 3 count only catches whose fish id equals the target value.
				if( success == true )
				{
					int fishID = (int)GameData.Instance().fishData.id;
					if( fishID == selectMission.target[nTargetType] )
						nConditionData ++;
				}
				else return false;
			}
			else if( nSelectMissionType <= 7 )
			{
				if( success == true )
				{
					int Level = (int)GameData.Instance().fishData.level;
					int fishID = (int)GameData.Instance().fishData.id;
					// Types 4 to 7 count catches with id below 900 whose level equals the target.
					if( fishID < 900 && Level == selectMission.target[nTargetType] )
						nConditionData ++;
				}
				else return false;
			}
			else if( nSelectMissionType <= 11 )
			{
				if( success == true )
				{
					float size = GameData.Instance().FishSize;
					int fishID = (int)GameData.Instance().fishData.id;

					// Types 8 to 11 count catches with id below 900 whose size is at least the
					// target.
					if( fishID < 900 && size >= selectMission.target[nTargetType] )
						nConditionData ++;
				}
				else return false;
			}
			else if( nSelectMissionType <= 12 )
			{
				int fishID = (int)GameData.Instance().fishData.id;
				if( success == true )
				{
					// Type 12 counts only catches with id 902.
					if( fishID == 902 )
						nConditionData ++;
				}
				else return false;
			}
			else if( nSelectMissionType == 13 )
			{
				if( success == true ) nConditionData ++;
				else return false;
			}
			else if( nSelectMissionType == 14 )
			{
				if( success == true ) nConditionData ++;
				else
				{
					nConditionData = 0;
					return false;
				}
			}
			// Any other type leaves progress unchanged. Example: condition 3 and progress 2; a
			// success on type 1 raises it to 3 and returns true.
			if( nConditionData >= selectMission.condition[nConditionType] )
				return true;
			else
				return false;
			
		}
	}

	/// <summary>
	/// Clears progress and the start flag but keeps the selected mission and the offer slots.
	/// </summary>
	public void MissionComplete()
	{
		nConditionData = 0;
		bMissionStart = false;
	}

	/// <summary>
	/// Also clears the fishing count; selectMission and the offer slots stay as they were.
	/// </summary>
	public void ResetMission()
	{
		nSelectMissionType = 0;
		nTargetType = 0;
		nConditionType = 0;
		nConditionData = 0;
		bMissionStart = false;
		nFishingCount = 0;
	}
}
