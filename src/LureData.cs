/*
 * Describes a lure's prices, target kind and percentages, and the power, tension, flick, reel and
 * experience bonuses it adds. Its display name and grade are looked up by id in the UI font table.
 * NewCopyData copies values onto a component on a new GameObject, and CompareTo sorts lures by
 * rangeIndex.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LureData : MonoBehaviour, System.IComparable<LureData>
{
	public ObscuredInt id;				// The Key.
	public ObscuredInt index;			// For Filtering.
	public ObscuredInt rangeIndex;		// For Sorting.
	public string lurename;
	public ObscuredInt coins;
	public ObscuredInt bucks;
	public ObscuredInt mainTarget;				// Target Kind.
	public ObscuredFloat targetPercent;					// Target Percent.
	public ObscuredInt powerPlus;				// obscuredInt.
	public ObscuredInt tensionPlus;			// obscuredInt.
	public ObscuredFloat flickActionPlus;
	public ObscuredFloat flickTimePlus;
	public ObscuredFloat reelPerfPlus;
	public GameObject prefabObject;		// unity Prefab.
	private ObscuredInt quantity = 1;
	public ObscuredInt[] targetPercentNew; // 테스트
	public string description; // 설명
	public ObscuredInt rank = -1;	// 랭크별 (판매여부)
	public ObscuredInt limitBuy=0;
	public ObscuredFloat expGetPlus;        // 경험치 추가
	public string abPrefabPath;		// assetBundle Path.
	private int sales;				// POINT제  판매가격 
	private bool bNewItem;			// New Item
	public int Sales { get {return sales;} set {sales=value;} }
	
	public string LureName_lang
	{
		get { return RF2UI_Control.instance().m_UI_SystemFont.GetLureName((int)id); }
	}
	
	public int LureGrade
	{
		get
		{
			// int.Parse throws if the grade text for this id is not a whole number.
			int result = int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLureGrade((int)id));
			return result;
		}
	}
	
	public int LureGradeStar
	{
		get
		{
			// Parsed with the invariant culture, then multiplied by ten and rounded, so "2.5"
			// gives 25.
			int result = Mathf.RoundToInt(float.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLureGradeStar((int)id), System.Globalization.CultureInfo.InvariantCulture)*10.0f);
			return result;
		}
	}
	



	//How To Use : Quantity
	public int Quantity
	{
		get {return(int)quantity;}
		set {quantity = (ObscuredInt)value;}
	}
	//END.
	
	
	//How To Use :New Item
	public bool IsNewItem  { get{return bNewItem;} set{bNewItem = value;} }
	//ENd

	public LureData NewCopyData()
	{
		// The clone lives on its own new GameObject. targetPercentNew is an array, so the clone
		// shares the same array object with this lure rather than getting its own copy.
		LureData clone = new GameObject().AddComponent<LureData>();
		clone.id = id;
		clone.lurename = lurename;
		clone.coins = coins;
		clone.bucks = bucks;
		clone.mainTarget = mainTarget;
		clone.targetPercent = targetPercent;
		clone.powerPlus = powerPlus;
		clone.tensionPlus = tensionPlus;
		clone.flickActionPlus = flickActionPlus;
		clone.flickTimePlus = flickTimePlus;
		clone.reelPerfPlus = reelPerfPlus;
		clone.expGetPlus = expGetPlus;
		clone.prefabObject = prefabObject;
		clone.quantity = quantity;
		clone.bNewItem = bNewItem;
		clone.targetPercentNew = targetPercentNew;
		clone.description = description;
		return clone;
	}

	// Lure 테스트용 정렬 기준 정의.
	public int CompareTo(LureData cus)
	{
		// Sorts ascending by rangeIndex, and equal indices return 0.
		if (rangeIndex == cus.rangeIndex)
			return 0;		// 같음.
		
		if (rangeIndex > cus.rangeIndex)
			return 1;		// 크다.
		
		return -1;			// 작다.
	}
}
