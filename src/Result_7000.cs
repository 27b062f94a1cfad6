/*
 * Reply for 7000: data is preset to an empty object and holds one result int.
 */
using UnityEngine;

public class Result_7000 : Result_JsonBase
{
	public Result_7000_Data data = new Result_7000_Data();

	public class Result_7000_Data
	{
		public int result;
	}
}
