using UnityEngine;

public class Result_4000 : Result_JsonBase
{
	public Result_4000_Data data = new Result_4000_Data();

	public class Result_4000_Data
	{
		public int energy;
		public object energytime;	// raw reply value, read with ToString()
		public long curTime;
		public int e_charge_time;
	}
}
