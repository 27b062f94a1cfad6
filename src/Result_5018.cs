using UnityEngine;
using System.Collections.Generic;

public class Result_5018 : Result_JsonBase
{
	public Result_5018_Data data;

	public class Result_5018_Data
	{
		public List<Result_5018_Map> map_list;
		public int bucks;
	}

	public class Result_5018_Map
	{
		public int mapIndex;	// below 100 normal map, 100 and above extra map (% 100)
		public int opened;
	}
}
