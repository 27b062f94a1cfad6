/*
 * Reply data of adStatus and freeBucks integers, held in a data object that starts empty.
 */
using UnityEngine;

public class Result_2020 : Result_JsonBase
{
	public Result_2020_Data data = new Result_2020_Data();

	public class Result_2020_Data
	{
		public int adStatus;
		public int freeBucks;
	}
}
