/*
 * Reply 90 carries a server message with its time window and a URL; data starts null.
 */
using UnityEngine;

public class Result_90 : Result_JsonBase
{
	public Result_90_Data data;

	public class Result_90_Data
	{
		public string server_msg;
		public string server_long_msg;
		public long start_time;
		public long end_time;
		public string URL;
	}
}
