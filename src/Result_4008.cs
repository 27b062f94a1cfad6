using UnityEngine;
using System.Collections.Generic;

public class Result_4008 : Result_JsonBase
{
	public List<Result_4008_Data> storeData;

	// { sales, price, rangeIndex } of the shop index, or null when it is not in the list.
	public int[] GetStoreInfo_Sales_Price(int shopIndex)
	{
		if( storeData == null ){
			return null;
		}
		for( int i = 0; i < storeData.Count; i++ ){
			if( storeData[i].shopindex == shopIndex ){
				return new int[]{ storeData[i].sales, storeData[i].price, storeData[i].rangeIndex };
			}
		}
		return null;
	}

	public class Result_4008_Data
	{
		public int shopindex;
		public int sales;
		public int price;
		public int rangeIndex;

		public Result_4008_Data(int shopindex, int sales, int price, int rangeIndex)
		{
			this.shopindex = shopindex;
			this.sales = sales;
			this.price = price;
			this.rangeIndex = rangeIndex;
		}
	}
}
