/*
 * Reply data of SC and coin, the same shape as Result_5000.
 */
using UnityEngine;

public class Result_5009 : Result_JsonBase
{
	public Result_5009_Data data = new Result_5009_Data();

	public class Result_5009_Data
	{
		public int SC;
		public int coin;
	}
}
