/*
 * Reply for 6005: beside ret and error, data holds SC and item416 counts.
 */
using UnityEngine;

public class Result_6005 : Result_JsonBase
{
	public Result_6005_Data data = new Result_6005_Data();

	public class Result_6005_Data
	{
		public int SC;
		public int item416;
	}
}
