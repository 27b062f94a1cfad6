/*
 * Reply for 6010: data is preset to an empty object and carries one fPoint value.
 */
using UnityEngine;

public class Result_6010 : Result_JsonBase
{
	public Result_6010_Data data = new Result_6010_Data();

	public class Result_6010_Data
	{
		public int fPoint;
	}
}
