/// <summary>
/// One fish album quest: catches so far against the goal, and the reward for reaching it. The name
/// and the count of rewards already taken (the goal is scaled by it before) are not kept.
/// </summary>
public class AlbumQuestData
{
	public int f_id;
	public int fGoal;			// 달성 목표
	public int f_count;
	public int rewardId;
	public int rewardValue;		// 리워드 수치

	public AlbumQuestData(int id, string name, int goal, int count, int rID, int rValue, int getReward)
	{
		f_id = id;
		fGoal = goal;
		f_count = count;
		rewardId = rID;
		rewardValue = rValue;
	}
}
