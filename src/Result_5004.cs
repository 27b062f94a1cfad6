using UnityEngine;

public class Result_5004 : Result_JsonBase
{
	public Result_5004_Data data = new Result_5004_Data();

	public class Result_5004_Data
	{
		public long rIndex;
		public int rCount;	// lures held in total after the purchase
		public int SC;
		public int bucks;
	}
}
