using UnityEngine;
using System.Collections.Generic;

public class Result_7303 : Result_JsonBase
{
	public Result_7303_Data data;

	public class Result_7303_Data
	{
		public List<ChampsRankData> list;	// ranking is computed by the client from score
	}
}
