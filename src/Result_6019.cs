/*
 * Reply 6019 lists quests with counts and rewards. data has no initializer, so a fresh instance
 * holds null.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result_6019 : Result_JsonBase
{
	public Result_6019_Data data;

	public class Result_6019_Data
	{
		public List<Result_6019_Quest> questList;
	}

	public class Result_6019_Quest
	{
		public int questID;	// below 10000 main quest, otherwise map quest
		public int questCnt;
		public int rewardID;
		public int rewardCnt;
	}
}
