/*
 * Reply for 6007: data is preset to an empty object and holds one fishid string.
 */
using UnityEngine;

public class Result_6007 : Result_JsonBase
{
	public Result_6007_Data data = new Result_6007_Data();

	public class Result_6007_Data
	{
		public string fishid;
	}
}
