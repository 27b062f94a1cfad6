/*
 * Reply 6021 carries bucks, SC, resetTime and remainComCount; data starts null.
 */
using UnityEngine;

public class Result_6021 : Result_JsonBase
{
	public Result_6021_Data data;

	public class Result_6021_Data
	{
		public int bucks;
		public int SC;
		public long resetTime;
		public int remainComCount;
	}
}
