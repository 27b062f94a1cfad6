/*
 * Reply data holding only a coin value, in a data object that starts empty.
 */
using UnityEngine;

public class Result_5010 : Result_JsonBase
{
	public Result_5010_Data data = new Result_5010_Data();

	public class Result_5010_Data
	{
		public int coin;
	}
}
