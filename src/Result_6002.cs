/*
 * Declares no data field of its own; the nested type pairs a long fish id with a record string.
 */
using UnityEngine;

public class Result_6002 : Result_JsonBase
{
	public class Result_6002_Data
	{
		public long fishid;
		public string fishrecord;

		public Result_6002_Data(long fishid, string fishrecord)
		{
			this.fishid = fishid;
			this.fishrecord = fishrecord;
		}
	}
}
