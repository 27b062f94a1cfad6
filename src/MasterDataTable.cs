/// <summary>
/// Named values of the game's master data, used cast to int.
/// </summary>
public static class MasterDataTable
{
	/// <summary>
	/// Fish mood shown by RF2UI_Control.SetFishStateBlueRed: state value 0-40, 40-70, above 70.
	/// </summary>
	public enum FishStatus
	{
		Default,
		Aggressive,
		Dangerousness,
	}

	/// <summary>
	/// Battle-log result codes for a lost fish (the log's bSuccess, where 1 is a catch).
	/// </summary>
	public enum basis_log_fail_data
	{
		LINE_CUT = 2,			// 거리 초과로 줄이 끊김
		LINE_RUPTURE = 3,		// 텐션 초과로 줄이 끊김
	}

	public enum fishID
	{
		/// <summary>
		/// Fish ids from here up are aggressive. It lies above the catch items (900-), whose
		/// strength cSystemLure sets from the map and which an aggressive fish would overwrite.
		/// </summary>
		AGGRESSIVE_FISH = 1000,
	}

	/// <summary>
	/// FishData.level.
	/// </summary>
	public enum fishLevel
	{
		COMMON,
		UNCOMMON,
		RARE,
		UNIQUE,
		LEGEND,
		MYTHIC,
		FABLE,
	}

	/// <summary>
	/// HelpMgr talk numbers.
	/// </summary>
	public enum helpTextID
	{
		REELING = 4,				// 릴 감기 (첫 입질부터 배틀 시작까지)
		BATTLE = 5,					// 텐션 게이지 설명
		TENSION_INIT = 10,			// 텐션 초과 - 텐션 0으로 되돌림
		ITEM_CATEGORY_USESLOT = 12,	// 퀵 아이템 슬롯
		SPECIALHUNTER = 15,			// 가디언(분노) 상태의 텐션
	}

	/// <summary>
	/// Consumable item ids used in battle (ItemWindow slot i is item 408 + i).
	/// </summary>
	public enum item_battle_category_data
	{
		LineCoating = 412,
		StrengthBooster = 413,
	}

	public enum item_effect_category_data
	{
		ReelChance = 408,
		TensionBooster = 414,
	}

	/// <summary>
	/// Daily mission kinds of DailyMissionEvent.CheckDailyMission (1 repair, 2 and 3 catches on
	/// normal and EX maps, 7 daily special quest).
	/// </summary>
	public enum missionType
	{
		FLICK = 4,
	}

	/// <summary>
	/// NowPlay mission ids of NowPlay.ChangeNowPlayMission (5 is repair).
	/// </summary>
	public enum missionWork
	{
		FLICK_SUCCESS = 2,
	}

	/// <summary>
	/// ReelControl.ReelChangeColor modes.
	/// </summary>
	public enum reelColorType
	{
		normal = 0,
		flick = 1,
	}

	/// <summary>
	/// ReelControl.ReelState: 0 released, 1 held still, 2 winding. Held still (unReel), the fish
	/// pulls against the locked line and the tension rises; released, the line runs out and the
	/// tension falls (the VIP auto-release forces 0 until the tension is down to 30%).
	/// </summary>
	public enum reelState
	{
		unReel = 1,
		reeling = 2,
	}

	/// <summary>
	/// SettingData.vibration.
	/// </summary>
	public enum vibrationmode
	{
		ON = 1,
	}
}
