/*
 * Reply for 6008: data is preset to an empty object and carries the item408 count.
 */
using UnityEngine;

public class Result_6008 : Result_JsonBase
{
	public Result_6008_Data data = new Result_6008_Data();

	public class Result_6008_Data
	{
		public int item408;
	}
}
