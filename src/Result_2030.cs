/*
 * Reply data holding only a bucks value, in a data object that starts empty.
 */
using UnityEngine;

public class Result_2030 : Result_JsonBase
{
	public Result_2030_Data data = new Result_2030_Data();

	public class Result_2030_Data
	{
		public int bucks;
	}
}
