/*
 * Item row stored as plain ints. CloneData casts each number to ObscuredInt as it writes into an
 * ItemData, so the target holds masked values while this row keeps ordinary ones.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class RawItemData
{
	#region << 未整備クラス >>
	public int id;

	public int index;
	public string itemname;
	/// <summary>
	/// 1組の数量
	/// </summary>
	public int quantity = 1;
	public int coins;                           // member : coin cost to buy
	public int bucks;                           // member : buck cost to buy

	public string prefabName;                           // ItemのPrefabの名前
	public string prefabPath;                           // ItemのPrefabのパス
	#endregion

	public void CloneData(ItemData data)
	{
		data.id = (ObscuredInt)this.id;
		data.index = (ObscuredInt)this.index;
		data.itemname = this.itemname;
		data.coins = (ObscuredInt)this.coins;
		data.bucks = (ObscuredInt)this.bucks;
		data.quantity = (ObscuredInt)this.quantity;
		data.prefabPath = this.prefabPath;
	}
}
