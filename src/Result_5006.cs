/*
 * Reply data of SC, energy and bucks plus an integer array of item amounts.
 */
using UnityEngine;

public class Result_5006 : Result_JsonBase
{
	public Result_5006_Data data = new Result_5006_Data();

	public class Result_5006_Data
	{
		public int SC;
		public int energy;
		public int bucks;
		public int[] itemAmounts;	// counts of items 408, 409, ...
	}
}
