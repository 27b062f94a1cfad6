/*
 * Describes a line's prices, tension, durability and upgrade state, with its display name and
 * grade looked up by id in the UI font table. Awake sets current and maximum durability from the
 * base duration. CloneData copies values onto a component on a new GameObject, and CompareTo sorts
 * lines by rangeIndex. Upgrade and SetUpgradeLevel replace tension with the tensionUpgrade entry
 * for the level, and Upgrade adds a bonus when named is 1 or 3.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Globalization;

public class LineData : MonoBehaviour, System.IComparable<LineData>
{
	public ObscuredInt id;				// The Key.
	public ObscuredInt index;			// For Filtering.
	public ObscuredInt rangeIndex;		// For Sorting.
	public string linename;
	public ObscuredInt coins;
	public ObscuredInt bucks;
	public ObscuredInt rank = -1;	// 랭크별 (판매여부)
	public ObscuredInt limitBuy=0;

	// 기타 수치
	public ObscuredFloat duration;				// 내구도.
	public ObscuredFloat tension;				// 인장력.
	public ObscuredInt[] tensionUpgrade;		// 클릭 한번당 올라가는 인장력.
	public GameObject prefabObject;		// unity Prefab.

	// 수치
	public ObscuredFloat minDistance;
	public ObscuredFloat maxDistance;
	public ObscuredFloat lineSnapDistance;
	public ObscuredFloat gearRatio;
	public ObscuredFloat repairMaxPrice;

	private ObscuredInt partNumber = 0;            // PartShop - 파츠 pos.
	private ObscuredFloat curDuration;				// 현재 내구도
	private ObscuredFloat curMaxDuration;		// 현재 최대 내구도
	private bool bNewItem;		// 새로운 템유무..

	private ObscuredInt upgradeLevel = 0;           // Upgrade Level.

	private ObscuredInt named      = 0;         // 네임드 
	private ObscuredInt maxUpgradeLevel = 9;    // Max Upgrade Level.
	private int sales;			// POINT제  판매가격 

	public int Sales { get {return sales;} set {sales=value;} }

    public string LineName_lang
	{
		get { return RF2UI_Control.instance().m_UI_SystemFont.GetLineName((int)id); }
	}
	
	// 장비의 등급.
	public int LineGrade
	{
		get
		{
			// int.Parse throws if the grade text for this id is not a whole number.
			int result = int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLineGrade((int)id));
			return result;
		}
	}
	
	// 장비의 등급 강화 스타.
	public int LineGradeStar
	{
		get
		{
			// The star text is parsed with the invariant culture so a dot is the decimal
			// separator, then multiplied by ten and rounded, so "1.5" gives 15.
			int result = Mathf.RoundToInt(float.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLineGradeStar((int)id), CultureInfo.InvariantCulture)*10.0f);
			return result;
		}
	}
	
	// 엔드컨텐츠.
	public float CurDuration { get{return (float)curDuration;} set{curDuration = value;} }
	public float CurMaxDuration { get{return (float)curMaxDuration;} set{curMaxDuration = value;} }
	
	//How To Use :Upgrade Level
	public int UpgradeLevel { get{return(int)upgradeLevel;} set{upgradeLevel = (ObscuredInt)value;} }
	public int Named        { get{return(int)named;} set{named = (ObscuredInt)value;} }
	public int MaxUpgradeLevel { get{return(int)maxUpgradeLevel;} set{maxUpgradeLevel = (ObscuredInt)value;} }
    //ENd
	
	//How To Use :New Item
	public bool IsNewItem  { get{return bNewItem;} set{bNewItem = value;} }
	//ENd

	public int PartNumber { get{return(int)partNumber;} set{partNumber = (ObscuredInt)value;} }
	

	void Awake()
	{
		// Both current values start at the base duration, so a fresh line has full durability.
		curDuration = curMaxDuration = duration;
	}

	public LineData CloneData()
	{
		// Each clone sits on its own new GameObject. AddComponent runs Awake before the copies
		// below, so the copied durability values replace the ones Awake set. The clone shares the
		// same tensionUpgrade array object as the source.
		LineData clone = new GameObject().AddComponent<LineData>();
		clone.id = id;
		clone.index = index;
		clone.linename = linename;
		clone.coins = coins;
		clone.bucks = bucks;
		clone.tension = tension;
		clone.tensionUpgrade = tensionUpgrade;
		clone.prefabObject = prefabObject;
		clone.partNumber = partNumber;
		clone.curDuration = curDuration;
		clone.curMaxDuration = curMaxDuration;
		clone.bNewItem = bNewItem;
		clone.named = named;
		clone.maxUpgradeLevel = maxUpgradeLevel;
		return clone;
	}

	// 정렬 기준 정의.
	public int CompareTo(LineData cus)
	{
		// Sorts ascending by rangeIndex. Equal indices return 0, so an unstable sort may reorder
		// such lines.
		if (rangeIndex == cus.rangeIndex)
			return 0;		// 같음.

		if (rangeIndex > cus.rangeIndex)
			return 1;		// 크다.

		return -1;			// 작다.
	}

	public bool CanUpgrade()
	{
		return (upgradeLevel < maxUpgradeLevel);
	}

	public bool Upgrade()
	{
		// With the default cap of 9, tensionUpgrade needs entries up to index 9 because the level
		// is raised before the lookup.
		if (upgradeLevel >= maxUpgradeLevel)
			return false;
		
		upgradeLevel++;
		// The entry read is for the new level, and tension is replaced rather than added to.
		int teanUp = (int)tensionUpgrade[upgradeLevel];
		tension = teanUp;
		
        // Named 1 adds 10% and named 3 adds 13% of the table value, rounded. A table value of 200
        // gives 220 or 226, and any other named value adds nothing.
        if(named==1)
		{
			tension = tension + Mathf.RoundToInt((int)tensionUpgrade[upgradeLevel] * 0.1f);
		}
		else if(named==3)
		{
			tension = tension + Mathf.RoundToInt((int)tensionUpgrade[upgradeLevel] * 0.13f);
		}
		return true;
	}

	public void SetUpgradeLevel(int level)
	{
		upgradeLevel = level;

		// Level 0 keeps the current tension. Other levels take the table value without the named
		// bonus that Upgrade adds.
		if (upgradeLevel != 0)
		{
			int teanUp = (int)tensionUpgrade[upgradeLevel];
			tension = teanUp;
		}
	}
}
