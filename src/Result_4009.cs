/*
 * Reply data holding a single ver integer, in a data object that starts empty.
 */
using UnityEngine;

public class Result_4009 : Result_JsonBase
{
	public Result_4009_Data data = new Result_4009_Data();

	public class Result_4009_Data
	{
		public int ver;
	}
}
