/// <summary>
/// The mail row's present index and the reward it grants.
/// </summary>
[System.Serializable]
public class InboxPindex
{
	public long pIndex;
	public int rewardItemType;
	public int rewardItemAmount;
}
