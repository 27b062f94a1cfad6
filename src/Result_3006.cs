/*
 * Reply data of a received item, its count and SC, energy and coin values.
 */
using UnityEngine;

public class Result_3006 : Result_JsonBase
{
	public Result_3006_Data data = new Result_3006_Data();

	public class Result_3006_Data
	{
		public int getItem;
		public int getCount;
		public int SC;
		public int energy;
		public int coin;
	}
}
