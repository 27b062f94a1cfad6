/*
 * Holds a list of pIndex and amount pairs; data is null until SetData stores the list it is given,
 * not a copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result_4004 : Result_JsonBase
{
	public List<Result_4004_Data> data;

	public void SetData(List<Result_4004_Data> list_4004)
	{
		data = list_4004;
	}

	public class Result_4004_Data
	{
		public int pIndex;
		public int amount;

		public Result_4004_Data(int pIndex, int amount)
		{
			this.pIndex = pIndex;
			this.amount = amount;
		}
	}
}
