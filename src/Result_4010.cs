/*
 * A list of mail entries, each with an index, a message type, a reward type and amount, and an
 * expiry time; data starts as an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result_4010 : Result_JsonBase
{
	public List<Result_4010_Data> data = new List<Result_4010_Data>();

	/// <summary>
	/// Builds a new entry from the five arguments and appends it, so entries keep call order and a
	/// repeated mailIndex is added a second time.
	/// </summary>
	public void AddList(long mailIndex, int mesType, int rType, int rCount, long expireTime)
	{
		Result_4010_Data mail = new Result_4010_Data();
		mail.mailIndex = mailIndex;
		mail.messageType = mesType;
		mail.rewardItemType = rType;
		mail.rewardItemAmount = rCount;
		mail.expTime = expireTime;
		data.Add(mail);
	}

	public class Result_4010_Data
	{
		public long mailIndex;
		public int messageType;
		public int rewardItemType;
		public int rewardItemAmount;
		public long expTime;
	}
}
