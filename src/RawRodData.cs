/*
 * Serialized rod row that mirrors the line data. Its name, grade and star count are looked up by
 * id in the UI control's system font table on each read. CloneData copies the stored stats into a
 * RodData and sets its durability to full.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
public class RawRodData
{

	public ObscuredInt id;
	public string rodname
	{
		get { return 
			RF2UI_Control.instance().m_UI_SystemFont.GetRodName((int)id); 
		}
	}
	public ObscuredInt rank = (ObscuredInt)(-1);
	public int RodGrade 
	{
		get {
			// Like the line grade, this throws unless the table text is a whole number.
			int grade = int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetRodGrade((int)id));
			return grade;
		}
	}

	/// <summary>
	/// (review)竿のグレードの星表示を返す
	/// </summary>
	/// <value>The rod grade star.</value>
	public int RodGradeStar 
	{
		get {
			// The invariant-culture parse is multiplied by ten and rounded, so "4" gives 40 and
			// "2.5" gives 25.
			int starSum = Mathf.RoundToInt(float.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetRodGradeStar((int)id), CultureInfo.InvariantCulture) * 10);
			return starSum;
		}
	}
	public ObscuredInt limitBuy = (ObscuredInt)0;
	public ObscuredInt index;
	public ObscuredInt coins;
	public ObscuredInt bucks;
	public ObscuredInt power;
	public ObscuredFloat duration;
	public ObscuredInt[] powerUpgrade;
	public ObscuredInt partNumber = (ObscuredInt)0;			// OWNEDからコピーされる情報
	public ObscuredInt upgradeLevel = (ObscuredInt)0;   // OWNEDからコピーされる情報
	public ObscuredInt named = (ObscuredInt)0;				// OWNEDからコピーされる情報

	public ObscuredInt maxUpgradeLevel = (ObscuredInt)9;
	public ObscuredFloat curDuration;          // 現在の耐久度
	public ObscuredFloat curMaxDuration;       // 現在の耐久度MAX
	public ObscuredInt sales = (ObscuredInt)0;
	public bool bNewItem;

	public string abPrefabPath;
	public string prefabName;
	public ObscuredFloat repairMaxPrice;        // 修理最大金額

	public void CloneData(RodData data)
	{
		data.id = this.id;
		data.index = this.index;
		data.rank = this.rank;
		data.limitBuy = this.limitBuy;
		data.coins = this.coins;
		data.bucks = this.bucks;
		data.power = this.power;
		data.duration = this.duration;
		data.PartNumber = (int)this.partNumber;
		// Current and maximum durability both take the base duration, so the clone starts fully
		// repaired.
		data.CurDuration = (float)this.duration;
		data.CurMaxDuration = (float)this.duration;

		// The clone shares this array instance rather than a copy.
		data.powerUpgrade = this.powerUpgrade;
		// named is passed through the Named property. upgradeLevel and sales are not copied.
		data.Named = (int)named;
		data.MaxUpgradeLevel = (int)this.maxUpgradeLevel;
		data.IsNewItem = this.bNewItem;
		data.abPrefabPath = this.abPrefabPath;
		data.repairMaxPrice = this.repairMaxPrice;
	}

}
