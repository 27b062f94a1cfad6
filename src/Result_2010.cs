/*
 * Reply data of four status and version integers, held in a data object that starts empty.
 */
using UnityEngine;

public class Result_2010 : Result_JsonBase
{
	public Result_2010_Data data = new Result_2010_Data();

	public class Result_2010_Data
	{
		public int adStatus;
		public int access;
		public int fbStatus;
		public int curServerVer;
	}
}
