/*
 * Reply for 6012: data holds seven numbered mProgress and getReward pairs, followed by
 * allChallengeProgress and getRewardAll for the set as a whole.
 */
using UnityEngine;

public class Result_6012 : Result_JsonBase
{
	public Result_6012_Data data = new Result_6012_Data();

	public class Result_6012_Data
	{
		public int mProgress1;
		public int getReward1;
		public int mProgress2;
		public int getReward2;
		public int mProgress3;
		public int getReward3;
		public int mProgress4;
		public int getReward4;
		public int mProgress5;
		public int getReward5;
		public int mProgress6;
		public int getReward6;
		public int mProgress7;
		public int getReward7;
		public int allChallengeProgress;
		public int getRewardAll;
	}
}
