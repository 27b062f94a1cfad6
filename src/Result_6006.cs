/*
 * Reply 6006 adds no fields to the inherited ret and error. Its nested record has no parameterless
 * constructor, so it can only be built through the five-argument one.
 */
using UnityEngine;

public class Result_6006 : Result_JsonBase
{
	public class Result_6006_Data
	{
		public string userid;
		public string firstname;	// the reply's nickName
		public string fishrecord;
		public string so_userid;
		public int soType;

		public Result_6006_Data(string userid, string nickName, string fishrecord, string so_userid, int soType)
		{
			this.userid = userid;
			this.firstname = nickName;
			this.fishrecord = fishrecord;
			this.so_userid = so_userid;
			this.soType = soType;
		}
	}
}
