using UnityEngine;

using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class RawLureData
{
	#region << 未整備クラス >>
	public bool bNewItem;
	public ObscuredInt id;
	public string lurename 
	{
		get { 
			return RF2UI_Control.instance().m_UI_SystemFont.GetLureName((int)id); 
		}
	}
	public ObscuredInt rank = (ObscuredInt)(-1);               // member: Rank for getting RawFishdata by rank level.
	public int LureGrade 
	{
		get {
			// Throws FormatException if the grade text is not a whole number.
			return int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLureGrade((int)id));
		}
	}
	/// <summary>
	/// (review)ルアーのグレードの星表示を返す
	/// </summary>
	/// <value>The rod grade star.</value>
	public int LureGradeStar
	{
		get {
			// The star text is scaled by 10, so "2.5" gives 25. Text that is not a number throws
			// FormatException.
			int starSum = Mathf.RoundToInt(float.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLureGradeStar((int)id), CultureInfo.InvariantCulture) * 10);
			return starSum;
		}
	}
	public ObscuredInt index;


	public ObscuredInt limitBuy = (ObscuredInt)0;

	public ObscuredInt coins;                   // member : coin cost to buy
	public ObscuredInt bucks;                   // member : buck cost to buy
	public ObscuredInt mainTarget;              // member : main target fish to catch
	public ObscuredFloat targetPercent;           // member : percentage for getting main target fish
	public ObscuredInt powerPlus;               // member : help increasing power
	public ObscuredInt tensionPlus;             // member : help increasing tension
	public ObscuredFloat flickActionPlus;         // member : help flick more effectively
	public ObscuredFloat flickTimePlus;           // member : undetermined: for keeping flick time longer
	public ObscuredFloat reelPerfPlus;            // member : for game perfection in reel
	public ObscuredFloat expGetPlus;              // member : for catching fish more easily
	/// <summary>
	/// Has the same length and meaning as the RawFish rank lists; it is used alongside
	/// targetPercent.
	/// </summary>
	public ObscuredInt[] targetPercentNew;        // member : Percentage for getting main target fish, same as RawFish's rank system

	public string description;
	public string prefabName;
	public string abPrefabPath;

	public ObscuredInt quantity = (ObscuredInt)1;                            // 一組の数量

	/// <summary>
	/// Neither prefabObject nor the lPosition, lScale and lRotation values are copied to LureData.
	/// </summary>
	public GameObject prefabObject;             // ルアーのプレハブ
	#endregion

	public Vector3 lPosition;
	public float lScale;
	public float lRotation;

	/// <summary>
	/// Fills a LureData. targetPercentNew is shared by reference, and the localized name is looked
	/// up once and stored as a string.
	/// </summary>
	public void CloneData(LureData data)
	{
		data.id = this.id;
		data.index = this.index;
		data.lurename = this.lurename;
		data.rank = this.rank;
		data.limitBuy = this.limitBuy;
		data.coins = this.coins;
		data.bucks = this.bucks;
		data.mainTarget = this.mainTarget;
		data.targetPercent = this.targetPercent;
		data.powerPlus = this.powerPlus;
		data.tensionPlus = this.tensionPlus;
		data.flickActionPlus = this.flickActionPlus;
		data.flickTimePlus = this.flickTimePlus;
		data.reelPerfPlus = this.reelPerfPlus;
		data.expGetPlus = this.expGetPlus;
		// Quantity defaults to 1, so one purchase gives one lure unless the data says more.
		data.Quantity = (int)this.quantity;
		data.IsNewItem = bNewItem;

		data.targetPercentNew = this.targetPercentNew;
		data.description = description;
		data.abPrefabPath = this.abPrefabPath;
	}
}
