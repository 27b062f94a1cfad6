using UnityEngine;
using System.Collections.Generic;

public class Result_5017 : Result_JsonBase
{
	public Result_5017_Data data;

	public class Result_5017_Data
	{
		public List<Result_5017_Map> map_list;
	}

	public class Result_5017_Map
	{
		public int mapIndex;	// below 100 normal map, 100 and above extra map (% 100)
		public int opened;
	}
}
