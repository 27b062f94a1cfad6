/*
 * Flat quest reply data: one group named q0 and fourteen named qm0 to qm13, each with an id, a
 * count, a reward id and a reward count, giving fifteen groups and sixty integers. The four values
 * of a group line up in order with the questID, questCnt, rewardID and rewardCnt parameters of
 * RankQuestManager.SetSyncParameter.
 */
using UnityEngine;

public class Result_6000 : Result_JsonBase
{
	public Result_6000_Data data = new Result_6000_Data();

	public class Result_6000_Data
	{
		public int q0id;
		public int q0cnt;
		public int q0rewardid;
		public int q0rewardcnt;
		/// <summary>
		/// The fourteen qm groups repeat the q0 pattern, numbered 0 to 13; since there is no array,
		/// each group is read through its own field names.
		/// </summary>
		public int qm0id;
		public int qm0cnt;
		public int qm0rewardid;
		public int qm0rewardcnt;
		public int qm1id;
		public int qm1cnt;
		public int qm1rewardid;
		public int qm1rewardcnt;
		public int qm2id;
		public int qm2cnt;
		public int qm2rewardid;
		public int qm2rewardcnt;
		public int qm3id;
		public int qm3cnt;
		public int qm3rewardid;
		public int qm3rewardcnt;
		public int qm4id;
		public int qm4cnt;
		public int qm4rewardid;
		public int qm4rewardcnt;
		public int qm5id;
		public int qm5cnt;
		public int qm5rewardid;
		public int qm5rewardcnt;
		public int qm6id;
		public int qm6cnt;
		public int qm6rewardid;
		public int qm6rewardcnt;
		public int qm7id;
		public int qm7cnt;
		public int qm7rewardid;
		public int qm7rewardcnt;
		public int qm8id;
		public int qm8cnt;
		public int qm8rewardid;
		public int qm8rewardcnt;
		public int qm9id;
		public int qm9cnt;
		public int qm9rewardid;
		public int qm9rewardcnt;
		public int qm10id;
		public int qm10cnt;
		public int qm10rewardid;
		public int qm10rewardcnt;
		public int qm11id;
		public int qm11cnt;
		public int qm11rewardid;
		public int qm11rewardcnt;
		public int qm12id;
		public int qm12cnt;
		public int qm12rewardid;
		public int qm12rewardcnt;
		public int qm13id;
		public int qm13cnt;
		public int qm13rewardid;
		public int qm13rewardcnt;
	}
}
