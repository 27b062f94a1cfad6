/*
 * Reply data holding one integer, coin, in a data object that starts empty rather than null.
 */
using UnityEngine;

public class Result_2000 : Result_JsonBase
{
	public Result_2000_Data data = new Result_2000_Data();

	public class Result_2000_Data
	{
		public int coin;	// bucks
	}
}
