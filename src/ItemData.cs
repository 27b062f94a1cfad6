/*
 * Holds an item's key, prices in coins and bucks, quantity and text. ItemInfo returns the
 * description in the language the app is set to. CloneData builds a new ItemData from the field
 * values.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ItemData : MonoBehaviour
{
	public ObscuredInt id;			// The Key.
	public ObscuredInt index;		// For Filtering.
	public string itemname;
	public string itemInfo;
	public string itemInfoK;		// Korea Language
	public ObscuredInt coins;
	public ObscuredInt bucks;
	public ObscuredInt quantity = 1;
	public string prefabPath;		// Prefab Path.
	public GameObject prefabObject;	// unity Prefab.
	private int sales;				// POINT제  판매가격 

	public int Sales { get {return sales;} set {sales=value;} }

	public int Quantity
	{
		get {return quantity;}
		set {quantity = value;}
	}

	public string ItemInfo
	{
		get {
			// AppLanguage 0 returns the Korean text in itemInfoK; every other language value falls
			// back to itemInfo.
			if (GlobalData.AppLanguage == 0) 	// Korea
			{
				return itemInfoK;
			}
			else
			{
				return itemInfo;
			}
		}
	}

	public ItemData CloneData()
	{
		return new ItemData {
		 	id = id,
		 	index = index,
		 	itemname = itemname,
		 	itemInfo = itemInfo,
			itemInfoK = itemInfoK,
		 	coins = coins,
		 	bucks = bucks,
		 	prefabObject = prefabObject,
		 	quantity = quantity
		};
	}
}
