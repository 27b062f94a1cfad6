/*
 * Reply data of SC and coin integers, in a data object that starts empty.
 */
using UnityEngine;

public class Result_5000 : Result_JsonBase
{
	public Result_5000_Data data = new Result_5000_Data();

	public class Result_5000_Data
	{
		public int SC;
		public int coin;
	}
}
