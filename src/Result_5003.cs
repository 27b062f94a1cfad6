using UnityEngine;

public class Result_5003 : Result_JsonBase
{
	public Result_5003_Data data = new Result_5003_Data();

	public class Result_5003_Data
	{
		public object rodIndex;	// raw reply values, read with ToString()
		public object lineIndex;
		public object lureIndex;
		public object reelIndex;
	}
}
