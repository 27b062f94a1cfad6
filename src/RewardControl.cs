/*
 * Keeps the current reward category for the scene's reward component and, at start, picks an
 * aspect ratio from GlobalData; callers reach it through a lazily found static instance.
 */
using UnityEngine;

public class RewardControl : MonoBehaviour {
	GameObject rewardObject = null;
	public enum eRewardType {
		RET_RankUp,
		RET_Treasure,
		RET_Mission,
		RET_Event,
		RET_Attendance
	}
	eRewardType rewardType = eRewardType.RET_RankUp;
	
	enum eRewardItem {
		RET_Rod,
		RET_Lure,
		RET_Line,
		RET_Coin,
		RET_Bucks,
		RET_Item
	}

	private static RewardControl inst = null;
	public static RewardControl Instance()
	{
		// The search result is cached, but while no RewardControl exists in the scene, inst stays
		// null and each call searches again.
		if(inst == null)
		{
			inst = FindObjectOfType(typeof(RewardControl)) as RewardControl;
		}
		
		return inst;
	}
	
	public RewardControl.eRewardType RewardType
	{
		get
		{
			return rewardType;
		}
		set
		{
			rewardType = value;
		}
	}
	
	public bool ShowWindow
	{
		get
		{
			// Always returns false, whatever the component's state.
			return false;
		}
	}
	
	float asRatio;
	// Use this for initialization
	void Start () {
		if (GlobalData.Instance().DeviceModel == 2)		//안드로이드 디바이스일때만...
		{
			asRatio     = GlobalData.Instance().AsRatio;
			// Keeps the GlobalData ratio only when it is below 1.15 and Excetion is set; e.g. 1.1
			// with the flag stays 1.1, while 1.3 or a cleared flag becomes 1.0.
			if (asRatio < 1.15f && GlobalData.Instance().Excetion)
			{
			}else
			{
				asRatio = 1.0f;
			}
		}else	//iphone
		{
			// Any other device model gets a fixed ratio of 1.0.
			asRatio = 1.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetRankUpReward( )
	{
		
	}
	
	public void SetTresureReward( int mode )
	{
		
	}
	
	public void SetMissionReward()
	{
		
	}
	
	public void SetEventReward()
	{
		
	}
	
	public void SetLastQuestReward(int type)
	{
		
	}
	
	public void DestoryWindow()
	{

	}
}
