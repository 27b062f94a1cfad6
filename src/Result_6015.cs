/*
 * Response shapes for the bucks store: the inner data block holds the product list, store version,
 * event flag and energy purchase counts.
 */
using System.Collections.Generic;

public class Result_6015 : Result_JsonBase
{
	public Result_6015_Inner data;
	
	public class Result_6015_Inner
	{
		public List<BucksShopData> bucksStoreList;
		public int storeVer;
		public int eventFlag;
		public int energyBuyCount;
		public int energyBuyCountMax;
	}	
}

/// <summary>
/// One product row of bucksStoreList, with its pay and get amounts, bonus and event values, display
/// order and icon.
/// </summary>
public class BucksShopData
{
	public int productID;
	public int tabID;
	public string productName;
	public int orderNum;
	public int subFrameSize;
	public int iconID;
	public int paySortID;
	public int payAmount;
	public int eventPayAmount;
	public int getSortID;
	public int getAmount;
	public int bonusAmount;
	public int eventAmount;
	public int hit;
	public int bonusPercent;
	public int eventPercent;
}
