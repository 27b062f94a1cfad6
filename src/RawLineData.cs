/*
 * Describes one fishing line as loaded from data. Its name, grade and grade stars are not stored;
 * they are read by id from the UI control's system font table on every access. CloneData copies
 * the stored stats onto a LineData. It sets both current and maximum durability from the base
 * duration and passes bNewItem on as the new-item flag.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
public class RawLineData
{
    #region << 未整備クラス >>
    public ObscuredInt id;
	public string linename 
	{
		get { return 
			RF2UI_Control.instance().m_UI_SystemFont.GetLineName((int)id); 
		}
	}
	public ObscuredInt index;
    public ObscuredInt rank = (ObscuredInt)(-1);               // member: Rank for getting RawFishdata by rank level.
	public int LineGrade 
	{
		get {
			// int.Parse throws if the table text for this id is not a plain whole number.
			int grade = int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLineGrade((int)id));
			return grade;
		}
	}

	/// <summary>
	/// (review)釣り糸のグレードの星表示を返す
	/// </summary>
	/// <value>The rod grade star.</value>
	public int LineGradeStar
	{
		get {
			// The text is parsed with the invariant culture, so a dot decimal works on any device
			// locale. The value is then scaled by ten and rounded: "3.5" gives 35, and "2.04"
			// gives 20.
			int starSum = Mathf.RoundToInt(float.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLineGradeStar((int)id), CultureInfo.InvariantCulture) * 10);
			return starSum;
		}
	}


	public ObscuredInt limitBuy = (ObscuredInt)0;

    public ObscuredInt coins;
    public ObscuredInt bucks;
    public ObscuredFloat duration;
    public ObscuredFloat tension;
    public ObscuredFloat minDistance;						// member:minimum extend lengh
    public ObscuredFloat maxDistance;						// member:maximum extend lengh
    public ObscuredFloat lineSnapDistance;					// いくら糸さを伸ばすと、切れるかの限界しきい値を持つ
    public ObscuredFloat gearRatio;							// リールの巻き上げ速度用

    public ObscuredInt[] tensionUpgrade;          // index:multiple	base:Tension*upgrade[i] arranged by value

    public string prefabName;
    public string abPrefabPath;

	public ObscuredInt partNumber = (ObscuredInt)0;			// OWNEDからコピーされる情報
	public ObscuredInt upgradeLevel = (ObscuredInt)0;   // OWNEDからコピーされる情報
	public ObscuredInt named = (ObscuredInt)0;				// OWNEDからコピーされる情報
    #endregion

    public ObscuredInt maxUpgradeLevel = (ObscuredInt)9;
    public ObscuredFloat curDuration;          // 現在の耐久度
    public ObscuredFloat curMaxDuration;       // 現在の耐久度MAX
    public bool bNewItem;

    public ObscuredFloat repairMaxPrice;        // 修理最大金額

    // 過去の販売個数を保存する
	public int sales;

	public void CloneData(LineData line)
    {
        line.id = this.id;
        line.index = this.index;
        // This reads the property, so the clone stores the name as it was looked up at clone time.
        line.linename = this.linename;
        line.rank = this.rank;
		line.limitBuy = this.limitBuy;
        line.coins = this.coins;
        line.bucks = this.bucks;
        line.duration = this.duration;
        line.tension = this.tension;
        // Arrays are references, so the clone shares this tensionUpgrade array, and element
        // changes show in both.
        line.tensionUpgrade = this.tensionUpgrade;
        line.minDistance = this.minDistance;
        line.maxDistance = this.maxDistance;
        line.lineSnapDistance = this.lineSnapDistance;
        line.gearRatio = this.gearRatio;
        line.PartNumber = (int)this.partNumber;
        // Both values start from duration, not from curDuration, so a cloned line begins at full
        // durability.
        line.CurDuration = (float)this.duration;
        line.CurMaxDuration = (float)this.duration;
        line.IsNewItem = this.bNewItem;
        line.MaxUpgradeLevel = (int)this.maxUpgradeLevel;
        line.repairMaxPrice =	this.repairMaxPrice;
    }
}
