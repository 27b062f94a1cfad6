/*
 * Several integer counts and flags plus a list of reward id and amount pairs; the list starts
 * empty, not null.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result_4012 : Result_JsonBase
{
	public int newMail;
	public int month;
	public int conCount;
	public int fw_day;
	public int fw_flag;
	public List<Result_4012_Data> dailyReward = new List<Result_4012_Data>();

	/// <summary>
	/// Appends a new pair on each call, so rewards keep the order they were added and duplicates
	/// are kept.
	/// </summary>
	public void addList(int rewardId, int rewardAmount)
	{
		Result_4012_Data reward = new Result_4012_Data();
		reward.rewardId = rewardId;
		reward.rewardAmount = rewardAmount;
		dailyReward.Add(reward);
	}

	public class Result_4012_Data
	{
		public int rewardId;
		public int rewardAmount;
	}
}
