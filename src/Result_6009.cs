/*
 * Reply for 6009: data is preset to an empty object and carries one rCount value.
 */
using UnityEngine;

public class Result_6009 : Result_JsonBase
{
	public Result_6009_Data data = new Result_6009_Data();

	public class Result_6009_Data
	{
		public int rCount;
	}
}
