/*
 * Reply data of coin, SC and energy; data has no initializer, so it is null until assigned.
 */
using UnityEngine;

public class Result_3014 : Result_JsonBase
{
	public Result_3014_Data data;

	public class Result_3014_Data
	{
		public int coin;	// bucks
		public int SC;
		public int energy;
	}
}
