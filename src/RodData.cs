/*
 * Describes a rod's prices, power and durability, its upgrade level and named status, with its
 * display name and grade looked up by id in the UI font table. Awake and SetMaxDuration set
 * current and maximum durability to the base duration. CloneData copies values onto a component on
 * a new GameObject, and CompareTo sorts by rangeIndex. Upgrade and SetUpgradeLevel replace power
 * with the powerUpgrade entry for the level, and Upgrade adds a bonus when named is 1 or 3.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Globalization;

public class RodData : MonoBehaviour, System.IComparable<RodData>
{
	public ObscuredInt id;
	public ObscuredInt index;
	public ObscuredInt rangeIndex;
	public string rodname;
	public ObscuredInt coins;
	public ObscuredInt bucks;
	public ObscuredInt rank = -1;		// 랭크별 (판매여부)
	public ObscuredInt limitBuy=0;
	public ObscuredFloat duration;					// 내구도.
	public ObscuredInt power;						// 낚시대 파우어.
	public ObscuredInt[] powerUpgrade;				// 낚시대 파우어.
	public string abPrefabPath;		// assetBundle Path.

	public ObscuredFloat repairMaxPrice;

	private ObscuredInt partNumber = 0;             // PartShop - 파츠 pos.
	private ObscuredInt upgradeLevel = 0;           // Upgrade Level.
	private ObscuredFloat curDuration;				// 현재 내구도.
	private ObscuredFloat curMaxDuration;
	private ObscuredInt named      = 0;             // 네임드.
	private ObscuredInt maxUpgradeLevel = 9;        // Max Upgrade Level.
	private bool bNewItem;                          // New Item

	private int sales;				// POINT제  판매가격 

	public int Sales { get {return sales;} set {sales=value;} }
	
	public string RodName_lang
	{
		get { return RF2UI_Control.instance().m_UI_SystemFont.GetRodName((int)id); }
	}
	
	public int RodGrade
	{
		get
		{
			// Throws if the grade text for this id is not a whole number.
			int result = int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetRodGrade((int)id));
			return result;
		}
	}
	
	public int RodGradeStar
	{
		get
		{
			// Parsed with the invariant culture, multiplied by ten and rounded, so "3.2" gives 32.
			int result = Mathf.RoundToInt(float.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetRodGradeStar((int)id), CultureInfo.InvariantCulture)*10.0f);
			return result;
		}
	}
	
	public float CurDuration { get{return (float)curDuration;} set{curDuration = value;} }
	public float CurMaxDuration { get{return (float)curMaxDuration;} set{curMaxDuration = value;} }

	//How To Use : Named Rod Status
	public int Named { get{return(int)named;} set{named = (ObscuredInt)value;} }
	//END.
	
	//How To Use :New Item
	public bool IsNewItem  { get{return bNewItem;} set{bNewItem = value;} }
	//ENd

	//How To Use : BUpgrade
	public int UpgradeLevel { get{return(int)upgradeLevel;} set{upgradeLevel = (ObscuredInt)value;} }
	public int MaxUpgradeLevel { get{return(int)maxUpgradeLevel;} set{maxUpgradeLevel = (ObscuredInt)value;} }
	//END.
	
	//How To Use : Parts
	public int PartNumber { get{return(int)partNumber;} set{partNumber = (ObscuredInt)value;} }
	//END.


	void Awake()
	{
		curDuration = curMaxDuration = duration;
	}

	public RodData CloneData()
	{
		// AddComponent runs Awake before these copies, so the copied durability values replace the
		// ones Awake set. powerUpgrade is shared with the source rather than copied element by
		// element.
		RodData clone = new GameObject().AddComponent<RodData>();
		clone.id = id;
		clone.index = index;
		clone.rodname = rodname;
		clone.coins = coins;
		clone.bucks = bucks;
		clone.power = power;
		clone.duration = duration;
		clone.partNumber = partNumber;
		clone.curDuration = curDuration;
		clone.curMaxDuration = curMaxDuration;
		clone.powerUpgrade = powerUpgrade;
		clone.named = named;
		clone.maxUpgradeLevel = maxUpgradeLevel;
		clone.bNewItem = bNewItem;
		return clone;
	}

	// 낚시대 정렬 기준 정의.
	public int CompareTo(RodData cus)
	{
		// Sorts ascending by rangeIndex, and equal indices return 0.
		if(rangeIndex == cus.rangeIndex)
			return 0;		// 같음.
		
		if(rangeIndex > cus.rangeIndex)
			return 1;		// 크다.
		
		return -1;			// 작다.
	}

	public bool CanUpgrade()
	{
		return (upgradeLevel < maxUpgradeLevel);
	}

	// Rod Upgrade
	public bool Upgrade()
	{
		// With the default cap of 9, powerUpgrade must hold indices up to 9, since the level is
		// raised before the lookup.
		if(upgradeLevel >= maxUpgradeLevel)
			return false;

		upgradeLevel++;
		power = powerUpgrade[upgradeLevel];
		
        // Named 1 adds 10% and named 3 adds 13% of the table value, rounded. A table value of 300
        // gives 330 or 339, and other named values add nothing.
        if(named == 1)
		{
			power = power + Mathf.RoundToInt((int)powerUpgrade[upgradeLevel]* 0.1f);
		}
		else if(named == 3)
		{
			power = power + Mathf.RoundToInt((int)powerUpgrade[upgradeLevel]* 0.13f);
		}
		return true;
	}
	
	public void SetUpgradeLevel(int level)
	{
		upgradeLevel = level;
		
		// Level 0 leaves power as it is. Other levels take the table value without the named
		// bonus.
		if (upgradeLevel != 0)
			power = powerUpgrade[upgradeLevel];
	}

	/// <summary>
	/// Restores both current and maximum durability to the base duration.
	/// </summary>
	public void SetMaxDuration()
	{
		curMaxDuration = duration;
		curDuration = duration;
	}
}
