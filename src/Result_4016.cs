/*
 * Reply data holding a single get_count value, in a data object that starts empty.
 */
using UnityEngine;

public class Result_4016 : Result_JsonBase
{
	public Result_4016_Data data = new Result_4016_Data();

	public class Result_4016_Data
	{
		public int get_count;
	}
}
