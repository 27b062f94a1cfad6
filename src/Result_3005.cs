/*
 * Holds a count and an array of sender entries; data has no initializer, so it stays null until
 * assigned, and SetData keeps the given array itself.
 */
using UnityEngine;

public class Result_3005 : Result_JsonBase
{
	public int getCount;
	public Result_3005_Data[] data;

	public void SetData(Result_3005_Data[] giftData)
	{
		data = giftData;
	}

	public class Result_3005_Data
	{
		public long pIndex;
		public string sender;
		public long socialID;
		public long endTime;
		public string socialID2;
		public int socialType;
	}
}
