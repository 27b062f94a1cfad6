using UnityEngine;

public class SettingData : MonoBehaviour
{
	public float musicVolume;	// 배경 사운드
	public float soundVolume;	// 효과 사운드
	public float reelPosX;		// 릴(기어) X 좌표
	public float reelPosY;		// 릴(기어) Y 좌표
	public float reelScale;		// 릴(기어) 스케일
	public int reelPosType;		// 릴(기어) 위치 타입
	public int handleWay;		// 조작방식 SingleTouch, MultiTouch
	public int reelSkinType;	// 릴 스킨 타입
	public int vibration;		// 진동 ON, OFF
	public int replay;			// 리플레이

	private static SettingData inst=null;

	/// <summary>
	/// Finds the scene object on first use and caches it. It stays null while no SettingData
	/// exists.
	/// </summary>
	public static SettingData Instance()
	{
		if(inst == null)
			inst = FindObjectOfType(typeof(SettingData)) as SettingData;
		
		return inst;
	}
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	// 전체 정보
	public void LoadData()
	{
		// When loading fails, defaults are set and saved at once, so the next load finds a file.
		if (!FileIO.Instance().OptionLoad())
		{
			musicVolume = 1.0f;
			soundVolume = 1.0f;
			reelPosX = 0.0f;
			reelPosY = -280.0f;
			reelScale = 0.9f;
			reelPosType = 0;
			handleWay = 1;
			reelSkinType = 0;
			vibration = 1;
			replay = 0;
			FileIO.Instance().OptionSave();
		}
		// These two are reset after every load, so stored reel Y and scale values never survive.
		reelPosY = -280.0f;
		reelScale = 0.9f;
	}
	
	// 전체 정보
	public void SaveData()
	{
		FileIO.Instance().OptionSave();
	}
}
