/*
 * Reply data of the tank level, a tempUpgrade value, SC and bucks, in a data object that starts
 * empty.
 */
using UnityEngine;

public class Result_5008 : Result_JsonBase
{
	public Result_5008_Data data = new Result_5008_Data();

	public class Result_5008_Data
	{
		public int fishTank;	// 1-based tank level
		public int tempUpgrade;
		public int SC;
		public int bucks;
	}
}
