/*
 * Reply data of the same two integers as Result_5000, SC and coin, in its own nested type.
 */
using UnityEngine;

public class Result_5001 : Result_JsonBase
{
	public Result_5001_Data data = new Result_5001_Data();

	public class Result_5001_Data
	{
		public int SC;
		public int coin;
	}
}
