using UnityEngine;

/// <summary>
/// Data of the battle in progress, shared by the fishing states: the hooked fish, line distance,
/// tension, the map being fished and the named-fish counters.
/// </summary>
public class GameData : MonoBehaviour
{
	private static GameData inst = null;
	public static GameData Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(GameData)) as GameData;
		}
		return inst;
	}

	/// <summary>
	/// The hooked fish: a copy of its master data that the battle changes (hp, str, speed ...).
	/// </summary>
	public FishData fishData;

	public float Distance;				// 현재 줄 길이
	public float BiteDistance;			// 입질 거리
	public float ForceCatchDistance;	// 이 거리 안에서는 릴을 감을 때마다 입질 체크
	public float GearRatio;				// 캐스팅 후 릴 한 바퀴에 감기는 길이의 절반
	public float Tension;

	public long BattleTime;

	public bool NamedFishAppeared;
	public int NamedFishCheckCount;
	public int NamedFishCount;
	public int NamedFishID;
	public int NamedFishMap;

	// 물고기 상태 수치 (FishStateManager, cSystemBattle)
	public float statusInitStart = 0f;		// 시작 상태값 범위 (0~40 : 기본 상태)
	public float statusInitEnd = 40f;
	public float statusSTR = 1f;
	public float statusREG = 1f;
	public float statusHP = 1f;

	// 릴을 잡고만 있을 때 프레임당 텐션 감소 비율 (유저 텐션 대비)
	public float reduceTensonStart = 0.01f;
	public float reduceTensonEnd = 0.02f;

	void Awake()
	{
		fishData = gameObject.AddComponent<FishData>();
	}

	public int mapIndex
	{
		get { return RF2UI_Control.instance().selectMapControl.MapIndex; }
	}

	public int mapMode
	{
		get { return RF2UI_Control.instance().selectMapControl.CURR_MODE; }
	}

	/// <summary>
	/// Size of the hooked fish.
	/// </summary>
	public float FishSize
	{
		get { return fishData.Size; }
	}

	/// <summary>
	/// Cast with the given line: the lure lands between the line's minimum and maximum distance,
	/// reeling uses the line's gear ratio, and inside its minimum distance every reel step checks
	/// for a bite.
	/// </summary>
	public void CastDistance030(LineData line)
	{
		Distance = Random.Range((float)line.minDistance, (float)line.maxDistance);
		GearRatio = (float)line.gearRatio;
		ForceCatchDistance = (float)line.minDistance;
	}

	/// <summary>
	/// Hooks a fish: its master data is copied into fishData and its size is drawn around the
	/// fish's base size. ratio is the rank the fish was drawn from.
	/// </summary>
	public void SetFishData(FishData master, int ratio = 0)
	{
		master.CloneData(fishData);
		fishData.Size = (float)fishData.baseSize * Random.Range(0.5f, 1.5f);
	}
}
