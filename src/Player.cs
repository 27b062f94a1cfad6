using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The player's state: money, energy, level, consumable items, the gear inventory and what is
/// equipped, the fish tank, open maps and map quests, VIP and event values. Filled from the
/// server's replies (login 4022 and later) and from the save file; read everywhere.
/// Gear objects made for the inventory are parented to this object.
/// </summary>
public class Player : MonoBehaviour
{
	private static Player inst = null;

	private const int MAP_COUNT = 8;			// maps per mode (SelectMapControl_New.MAX_STAGE)
	private const int MAP_QUEST_STEPS = 9;		// steps of a map's quest line (the quest id's last two digits)

	public RankUpManager rankMan;			// rank, rank points

	public string PlayerName = "";

	// 재화
	public ObscuredInt Coins;
	public ObscuredInt Bucks;
	public int GetTempCoins;				// server value, applied to Coins after the effect
	public int GetTempBucks;				// server value, applied to Bucks after the effect
	public ObscuredInt GaPoint;
	public int FriendPoint;

	// 경험치
	public float CurExp;
	public float NextExp;
	public float TotalExp;
	public bool IsLevelUp;

	// 에너지
	public ObscuredInt Energy;
	public int MaxEnergy = 50;				// energy cap (the server refills up to it)
	public long EnergyTime;					// server time (ms) of the last energy charge
	public long EnergyTimeServer;			// server time (ms) at the last energy sync (4000)
	public float EnergyDeltaTime;			// seconds since the last energy sync
	public int EnergyReccoverMinute;		// minutes per energy point
	public int EnergyReccoverSecond;		// and the seconds past them
	public bool CheckEnergy;				// the energy timer runs (set after login)

	// 소모 아이템
	public ObscuredInt QuickItemCount417;
	public ObscuredInt QuickItemCount418;
	public int QuickItemPrice417;
	public int QuickItemPrice418;
	public bool UseReelItem;
	public bool UsePeromon;
	public bool UseLuckyItem;
	public bool UseOnePeromon;				// a pheromone was spent on this cast
	public bool UseOneLuckyItem;			// a lucky item was spent on this cast
	public bool UseFiveColoredSand;
	public bool UseLineCoating;
	public bool UseStrengthBooster;
	public bool UseTensionBooster;
	public bool UseEXPBooster;
	public bool UseCoinBooster;
	public bool StrengthBooster;			// booster active in this battle
	public bool TensionBooster;				// booster active in this battle

	// 장비
	private Equipment inventory = new Equipment();
	public int SelectedRodID;
	public int SelectedRodIndex = -1;
	public int SelectedRodPartNumber;
	public int SelectedLineID;
	public int SelectedLineIndex = -1;
	public int SelectedLinePartNumber;
	public int SelectedLureID;
	public int SelectedLureIndex = -1;
	public int MaxReelType;					// owned reels, bits 1, 2, 4, 8 for reels 1..4
	public int PlusLimit;					// extra line length
	public float SetTheHookBarValue;		// 0..1
	public int TempPowerUp;					// bucks price of the battle power-up (1000914)
	public int TempPowerUpStr;				// strength bought for the current battle
	public float PowerUpDistanceKeepTime;	// seconds the fish gains no distance
	public int TempUpgrade;

	// 어항
	private FishTank fishTanks = new FishTank();
	public int[] InstantFishTankUp = new int[10];	// bucks price of a temporary tank slot per level

	// 맵
	public int OpenExMap;
	public int[] MapOpenState_Normal = new int[MAP_COUNT];
	public int[] MapOpenState_Ex = new int[MAP_COUNT];
	public int[] MapQuest_Lv_Normal = new int[MAP_COUNT];		// map quest step
	public int[] MapQuest_Lv_Ex = new int[MAP_COUNT];
	public int[] MapQuest_FishEA_Normal = new int[MAP_COUNT];	// fish counted for the map quest
	public int[] MapQuest_FishEA_Ex = new int[MAP_COUNT];
	private int[,] mapQuestData = new int[MAP_COUNT * 2, 4];	// per quest slot: id, count, reward id, reward count
	private int mapQuestSyncCount;

	public int[] mapCatchFishCheck_0 = new int[GlobalData.mapFishID_Normal_1_all.Length];
	public int[] mapCatchFishCheck_1 = new int[GlobalData.mapFishID_Normal_2_all.Length];
	public int[] mapCatchFishCheck_2 = new int[GlobalData.mapFishID_Normal_3_all.Length];
	public int[] mapCatchFishCheck_3 = new int[GlobalData.mapFishID_Normal_4_all.Length];
	public int[] mapCatchFishCheck_4 = new int[GlobalData.mapFishID_Normal_5_all.Length];
	public int[] mapCatchFishCheck_5 = new int[GlobalData.mapFishID_Normal_6_all.Length];
	public int[] mapCatchFishCheck_6 = new int[GlobalData.mapFishID_Normal_7_all.Length];
	public int[] mapCatchFishCheck_Ex0 = new int[GlobalData.mapFishID_Ex_1_all.Length];
	public int[] mapCatchFishCheck_Ex1 = new int[GlobalData.mapFishID_Ex_2_all.Length];
	public int[] mapCatchFishCheck_Ex2 = new int[GlobalData.mapFishID_Ex_3_all.Length];
	public int[] mapCatchFishCheck_Ex3 = new int[GlobalData.mapFishID_Ex_4_all.Length];
	public int[] mapCatchFishCheck_Ex4 = new int[GlobalData.mapFishID_Ex_5_all.Length];
	public int[] mapCatchFishCheck_Ex5 = new int[GlobalData.mapFishID_Ex_6_all.Length];
	public int[] mapCatchFishCheck_Ex6 = new int[GlobalData.mapFishID_Ex_7_all.Length];

	// 어류도감
	public AlbumQuestInfo AlbumQuestInfo = new AlbumQuestInfo();

	// 랭킹
	public int WorldRanking;
	public int BeforeWorldRanking;
	public int BeforeTournamentRanking;

	// 멤버쉽
	public bool IsVIP;
	public bool IsFreeVIP;
	public long VipEndTime;					// ms
	public long VipFreeEndTime;				// ms
	public int VipRemainDays;
	public int VipEnergy;					// energy a day

	// 핫타임
	public long HotTimeEndTime;				// ms
	public int HotTimeHotEnergy;
	public int HotTimeOrgEnergy;
	public int HotTimeRareRatio;

	// UI
	public bool IsShowEquipMentPreView;
	public bool IsShowItemWindowPreView;

	/// <summary>
	/// Finds the instance in the scene on first use and caches it. The cache is cleared in
	/// OnDestroy.
	/// </summary>
	public static Player Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(Player)) as Player;
		}
		return inst;
	}

	void OnDestroy()
	{
		inst = null;
	}

	void Update()
	{
		EnergyDeltaTime += Time.deltaTime;

		// When the next point is due, energy is asked from the server once; the 4000 reply clears
		// bCheck_Energy and restarts the count.
		if (CheckEnergy && Energy < MaxEnergy && EnergyPeriodMilliseconds > 0 && GetEnergyRemainMilliseconds() <= 0)
		{
			if (!RF2UI_Control.instance().bCheck_Energy)
			{
				RF2UI_Control.instance().bCheck_Energy = true;
				RF2UI_Control.instance().facebook_json.Energy_Sync();
			}
		}
	}

	public Equipment Inventory
	{
		get { return inventory; }
	}

	public FishTank FishTanks
	{
		get { return fishTanks; }
	}

	/// <summary>
	/// Level index, 0-based (server level - 1).
	/// </summary>
	public int Rank
	{
		get { return rankMan.Rank; }
	}

	public int RankPoint
	{
		get { return rankMan.RankPoint; }
	}

	public int TotalRankPoint
	{
		get { return rankMan.TotalRankPoint; }
	}

	public int NextRankPoint
	{
		get { return rankMan.NextRankPoint; }
	}

	/// <summary>
	/// Levels 1 to 5, as the beginner tips in UI_SystemFont.GetNormalTip.
	/// </summary>
	public bool IsBeginner
	{
		get { return Rank + 1 < 6; }
	}

	public bool IsTotalVIP
	{
		get { return IsVIP || IsFreeVIP; }
	}

	/// <summary>
	/// Strength of the equipped rod with the lure's and the reel's bonus. A power-up bought in
	/// battle raises it to TempPowerUpStr.
	/// </summary>
	public float Power
	{
		get
		{
			float power = (int)GetSelectRodData().power + RF2UI_Control.instance().GetReelPlus(0);
			LureData lure = GetSelectLureData();
			if (lure != null)
				power += (int)lure.powerPlus;
			return Mathf.Max(power, TempPowerUpStr);
		}
	}

	/// <summary>
	/// Tension the equipped line holds, with the lure's and the reel's bonus.
	/// </summary>
	public float Tension
	{
		get
		{
			float tension = (float)GetSelectLineData().tension + RF2UI_Control.instance().GetReelPlus(1);
			LureData lure = GetSelectLureData();
			if (lure != null)
				tension += (int)lure.tensionPlus;
			return tension;
		}
	}

	/// <summary>
	/// Time to the next energy point, "mm:ss".
	/// </summary>
	public string EnergyCheckTime
	{
		get
		{
			int sec = (int)(System.Math.Max(0L, GetEnergyRemainMilliseconds()) / 1000);
			return string.Format("{0:D2}:{1:D2}", sec / 60, sec % 60);
		}
	}

	/// <summary>
	/// Clears the state that login and the save file load again: money, level, energy, items,
	/// gear and what is equipped, tank, rank and the use flags. VIP, prices and map data stay.
	/// </summary>
	public void Reset()
	{
		inventory.Reset();
		SelectedRodID = SelectedLineID = SelectedLureID = 0;
		SelectedRodIndex = SelectedLineIndex = SelectedLureIndex = -1;
		SelectedRodPartNumber = SelectedLinePartNumber = 0;
		MaxReelType = 0;

		Coins = 0;
		Bucks = 0;
		GetTempCoins = GetTempBucks = 0;
		GaPoint = 0;
		CurExp = NextExp = TotalExp = 0f;
		Energy = 0;
		EnergyTime = 0;
		QuickItemCount417 = 0;
		QuickItemCount418 = 0;
		SetTheHookBarValue = 0f;
		TempPowerUpStr = 0;
		TempUpgrade = 0;
		OpenExMap = 0;

		UseReelItem = UsePeromon = UseLuckyItem = false;
		UseOnePeromon = UseOneLuckyItem = false;
		UseFiveColoredSand = UseLineCoating = UseStrengthBooster = UseTensionBooster = false;
		UseEXPBooster = UseCoinBooster = false;
		StrengthBooster = TensionBooster = false;

		fishTanks.Reset();
		rankMan.Reset();
	}

	//----------------------------------
	// 재화
	//----------------------------------

	/// <summary>
	/// True when the coins cover the (negative) change; nothing is taken here.
	/// </summary>
	public bool Change_Coins_Check(int value)
	{
		return (int)Coins + value >= 0;
	}

	/// <summary>
	/// True when the bucks cover the (negative) change; nothing is taken here.
	/// </summary>
	public bool Change_Bucks(int value)
	{
		return (int)Bucks + value >= 0;
	}

	public void Change_Coins(int value)
	{
		Coins = (int)Coins + value;
	}

	//----------------------------------
	// 에너지
	//----------------------------------

	/// <summary>
	/// Milliseconds per energy point, as the last energy sync (4000) gave them.
	/// </summary>
	private long EnergyPeriodMilliseconds
	{
		get { return (EnergyReccoverMinute * 60L + EnergyReccoverSecond) * 1000L; }
	}

	/// <summary>
	/// Milliseconds until the next energy point, counted on the server's clock from the last sync
	/// (on the device's clock before the first one).
	/// </summary>
	private long GetEnergyRemainMilliseconds()
	{
		long period = EnergyPeriodMilliseconds;
		if (period <= 0)
			return 0;
		long serverNow = (EnergyTimeServer > 0) ? EnergyTimeServer + (long)(EnergyDeltaTime * 1000f) : GotchaUI.UtcNowMilliseconds;
		return EnergyTime + period - serverNow;
	}

	/// <summary>
	/// Sets the "energy full" notice (alarm 0) to the time energy reaches MaxEnergy; cancels it
	/// when energy is already full.
	/// </summary>
	public void SetEnergyAlarm()
	{
		if (Energy >= MaxEnergy || EnergyPeriodMilliseconds <= 0)
		{
			Support.cancelAlarm(0);
			return;
		}
		long remain = GetEnergyRemainMilliseconds() + (MaxEnergy - Energy - 1) * EnergyPeriodMilliseconds;
		Support.setAlarm(0, (int)(System.Math.Max(0L, remain) / 1000), RF2UI_Control.instance().m_SourceTextData.GetAlarmMsg());
	}

	/// <summary>
	/// The hot time's rare fish bonus while it lasts, else 0.
	/// </summary>
	public int GetRareRatio()
	{
		if (HotTimeEndTime > GotchaUI.UtcNowMilliseconds)
			return HotTimeRareRatio;
		return 0;
	}

	//----------------------------------
	// 소모 아이템 (408 ~ 418)
	//----------------------------------

	/// <summary>
	/// The held item of the id; a new one (quantity 0) is added when none is held. Null for an id
	/// the item table does not have.
	/// </summary>
	private ItemData GetItem(int id)
	{
		ItemData item = inventory.GetItemDataFromID(id);
		if (item == null)
		{
			item = GlobalData.Instance().GetItemDataFromID(id);
			if (item == null)
				return null;
			item.Quantity = 0;
			item.transform.parent = transform;
			inventory.AddItemData(item);
		}
		return item;
	}

	/// <summary>
	/// Sets the count held; 417 and 418 are the quick items counted apart.
	/// </summary>
	public void SetItem(int id, int count)
	{
		if (id == 417)
		{
			QuickItemCount417 = count;
			return;
		}
		if (id == 418)
		{
			QuickItemCount418 = count;
			return;
		}
		ItemData item = GetItem(id);
		if (item != null)
			item.Quantity = count;
	}

	public void AddItem(int id, int count)
	{
		ItemData item = GetItem(id);
		if (item != null)
			item.Quantity += count;
	}

	/// <summary>
	/// Takes count from the item held, not below 0.
	/// </summary>
	public void RemoveItemFromID(int id, int count)
	{
		ItemData item = inventory.GetItemDataFromID(id);
		if (item != null)
			item.Quantity = Mathf.Max(0, item.Quantity - count);
	}

	/// <summary>
	/// Stores one of the three use toggles (kind 0 reel item, 1 pheromone, 2 lucky item) for the
	/// user.
	/// </summary>
	public void ChangeUseItemState(int userIndex, int kind, bool isUse)
	{
		PlayerPrefs.SetInt("UseItemState_" + userIndex + "_" + kind, isUse ? 1 : 0);
		PlayerPrefs.Save();
	}

	public void LoadUseItemState(int userIndex)
	{
		UseReelItem = PlayerPrefs.GetInt("UseItemState_" + userIndex + "_0", 0) == 1;
		UsePeromon = PlayerPrefs.GetInt("UseItemState_" + userIndex + "_1", 0) == 1;
		UseLuckyItem = PlayerPrefs.GetInt("UseItemState_" + userIndex + "_2", 0) == 1;
	}

	//----------------------------------
	// 장비
	//----------------------------------

	public RodData GetSelectRodData()
	{
		return inventory.GetRodDataFromIndex(SelectedRodIndex);
	}

	public LineData GetSelectLineData()
	{
		return inventory.GetLineDataFromIndex(SelectedLineIndex);
	}

	/// <summary>
	/// Null when no lure is equipped.
	/// </summary>
	public LureData GetSelectLureData()
	{
		return inventory.GetLureDataFromIndex(SelectedLureIndex);
	}

	public void SelectRodID(int id)
	{
		SelectedRodID = id;
		SelectedRodIndex = inventory.GetRodIndex(id);
	}

	public void SelectRodIndex(int index)
	{
		RodData rod = inventory.GetRodDataFromIndex(index);
		SelectedRodIndex = index;
		SelectedRodID = (rod != null) ? (int)rod.id : 0;
	}

	public void SelectLineID(int id)
	{
		SelectedLineID = id;
		SelectedLineIndex = inventory.GetLineIndex(id);
	}

	public void SelectLineIndex(int index)
	{
		LineData line = inventory.GetLineDataFromIndex(index);
		SelectedLineIndex = index;
		SelectedLineID = (line != null) ? (int)line.id : 0;
	}

	public void SelectLureID(int id)
	{
		SelectedLureID = id;
		SelectedLureIndex = inventory.GetLureIndex(id);
	}

	public void SelectLureIndex(int index)
	{
		LureData lure = inventory.GetLureDataFromIndex(index);
		SelectedLureIndex = (lure != null) ? index : -1;
		SelectedLureID = (lure != null) ? (int)lure.id : 0;
	}

	public void AddRodData(RodData rodData)
	{
		rodData.transform.parent = transform;
		inventory.AddRodData(rodData);
	}

	public void AddLineData(LineData lineData)
	{
		lineData.transform.parent = transform;
		inventory.AddLineData(lineData);
	}

	/// <summary>
	/// Adds a new rod of the id, at full durability.
	/// </summary>
	public void AddRod(int id)
	{
		AddRodData(GlobalData.Instance().GetRodDataFromID(id));
	}

	public void AddLine(int id)
	{
		AddLineData(GlobalData.Instance().GetLineDataFromID(id));
	}

	/// <summary>
	/// Adds count lures of the id: to the stack held, or as a new stack.
	/// </summary>
	public void AddLure(int id, int count)
	{
		LureData lure = inventory.GetLureDataFromID(id);
		if (lure != null)
		{
			lure.Quantity += count;
			return;
		}
		lure = GlobalData.Instance().GetLureDataFromID(id);
		lure.Quantity = count;
		lure.transform.parent = transform;
		inventory.AddLureData(lure);
		SelectedLureIndex = inventory.GetLureIndex(SelectedLureID);
	}

	public int GetRemainLureCount(int id)
	{
		LureData lure = inventory.GetLureDataFromID(id);
		return (lure != null) ? lure.Quantity : 0;
	}

	/// <summary>
	/// Removes the rod at the inventory index; the equipped rod keeps its place by id.
	/// </summary>
	public void RemoveRodFromIndex(int index)
	{
		inventory.RemoveRodFromIndex(index);
		SelectedRodIndex = inventory.GetRodIndex(SelectedRodID);
	}

	public void RemoveLineFromIndex(int index)
	{
		inventory.RemoveLineFromIndex(index);
		SelectedLineIndex = inventory.GetLineIndex(SelectedLineID);
	}

	/// <summary>
	/// Takes count lures from the stack at the index; a stack that runs out leaves the inventory.
	/// Returns the index of the equipped lure afterwards, -1 when it ran out.
	/// </summary>
	public int RemoveLureFromIndex(int index, int count)
	{
		LureData lure = inventory.GetLureDataFromIndex(index);
		if (lure != null)
		{
			lure.Quantity -= count;
			if (lure.Quantity <= 0)
			{
				lure.Quantity = 0;
				inventory.RemoveLureFromIndex(index);
			}
		}
		SelectedLureIndex = inventory.GetLureIndex(SelectedLureID);
		return SelectedLureIndex;
	}

	//----------------------------------
	// 맵 퀘스트
	// One quest slot per map and mode: normal maps 0..7 are slots 0..7, expert maps slots 8..15
	// (the order of the map quests in 6019). Each holds the quest's id, fish count, reward id and
	// reward count as synced; MapQuest_FishEA_* count the fish caught for it.
	//----------------------------------

	/// <summary>
	/// Empties the quest slots before a sync fills them again in order.
	/// </summary>
	public void SetMapQuestMaxCount()
	{
		mapQuestData = new int[MAP_COUNT * 2, 4];
		mapQuestSyncCount = 0;
	}

	public void SetMapQuestSyncValue(int questID, int questCount, int rewardID, int rewardCount)
	{
		if (mapQuestSyncCount >= MAP_COUNT * 2)
			return;
		mapQuestData[mapQuestSyncCount, 0] = questID;
		mapQuestData[mapQuestSyncCount, 1] = questCount;
		mapQuestData[mapQuestSyncCount, 2] = rewardID;
		mapQuestData[mapQuestSyncCount, 3] = rewardCount;
		mapQuestSyncCount++;
	}

	private int GetMapQuestFishCount(int mapIndex, int mapMode)
	{
		return (mapMode == 0) ? MapQuest_FishEA_Normal[mapIndex] : MapQuest_FishEA_Ex[mapIndex];
	}

	/// <summary>
	/// Field 0 quest id, 1 fish count, 2 reward id, 3 reward count.
	/// </summary>
	public string GetMapQuestData(int mapIndex, int field, int mapMode)
	{
		return mapQuestData[mapMode * MAP_COUNT + mapIndex, field].ToString();
	}

	/// <summary>
	/// The same field for the next step; its id follows the current one.
	/// </summary>
	public string GetMapQuestData_Next(int mapIndex, int field, int mapMode)
	{
		if (field == 0)
			return (mapQuestData[mapMode * MAP_COUNT + mapIndex, 0] + 1).ToString();
		return GetMapQuestData(mapIndex, field, mapMode);
	}

	public int GetMapQuesRewardKind(int mapIndex, int mapMode)
	{
		return mapQuestData[mapMode * MAP_COUNT + mapIndex, 2];
	}

	public bool GetMapQuestFishState_Clear(int mapIndex, int mapMode)
	{
		int goal = mapQuestData[mapMode * MAP_COUNT + mapIndex, 1];
		return goal > 0 && GetMapQuestFishCount(mapIndex, mapMode) >= goal;
	}

	/// <summary>
	/// "caught/goal" of the map quest.
	/// </summary>
	public string GetMapQuestComplete(bool isEx, int mapIndex)
	{
		int mapMode = isEx ? 1 : 0;
		return GetMapQuestFishCount(mapIndex, mapMode) + "/" + mapQuestData[mapMode * MAP_COUNT + mapIndex, 1];
	}

	public float GetMapQuestComplete_Gauge(bool isEx, int mapIndex)
	{
		int mapMode = isEx ? 1 : 0;
		int goal = mapQuestData[mapMode * MAP_COUNT + mapIndex, 1];
		if (goal <= 0)
			return 0f;
		return Mathf.Min(1f, (float)GetMapQuestFishCount(mapIndex, mapMode) / goal);
	}

	/// <summary>
	/// Moves the map to its next quest step with no fish counted.
	/// </summary>
	public void SetMapQuestChange(int mapIndex, int mapMode)
	{
		if (mapMode == 0)
		{
			MapQuest_Lv_Normal[mapIndex]++;
			MapQuest_FishEA_Normal[mapIndex] = 0;
		}
		else
		{
			MapQuest_Lv_Ex[mapIndex]++;
			MapQuest_FishEA_Ex[mapIndex] = 0;
		}
		// After the last step the line is done: no goal is left.
		if (mapQuestData[mapMode * MAP_COUNT + mapIndex, 0] % 100 < MAP_QUEST_STEPS) mapQuestData[mapMode * MAP_COUNT + mapIndex, 0]++;
		else mapQuestData[mapMode * MAP_COUNT + mapIndex, 1] = 0;
	}

	//----------------------------------
	// 일간 보고서
	//----------------------------------

	/// <summary>
	/// Highest fish grade (0 E .. 6 SS) of the daily album for the level index: one grade per
	/// five levels, as the trophy tiers.
	/// </summary>
	public int GetGradePoint(int uLvl)
	{
		return Mathf.Min(uLvl / 5, 6);
	}
}
