/*
 * Reply data of three integer counts, held in a data object that starts empty.
 */
using UnityEngine;

public class Result_2070 : Result_JsonBase
{
	public Result_2070_Data data = new Result_2070_Data();

	public class Result_2070_Data
	{
		public int mailCount;
		public int fInviteCount;
		public int fMessageCount;
	}
}
