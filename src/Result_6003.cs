using UnityEngine;

public class Result_6003 : Result_JsonBase
{
	public Result_6003_Data data = new Result_6003_Data();

	public class Result_6003_Data
	{
		public int energy;
		public object energyTime;	// raw reply value, read with ToString()
		public int item408;
		public int item409;
		public int item410;
	}
}
