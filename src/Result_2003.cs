/*
 * Reply data holding a single userIndex, in a data object that starts empty rather than null.
 */
using UnityEngine;

public class Result_2003 : Result_JsonBase
{
	public Result_2003_Data data = new Result_2003_Data();

	public class Result_2003_Data
	{
		public int userIndex;
	}
}
