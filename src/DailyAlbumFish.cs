/// <summary>
/// One fish of today's daily album and its reward.
/// </summary>
public class DailyAlbumFish
{
	public int fishID;
	public int fishLevel;
	public int rType;		// 900 coin, 904 token
	public int rValue;
	public bool isCatch;

	public void SetFish(int fish_id, int type, int value, int catchCount)
	{
		fishID = fish_id;
		rType = type;
		rValue = value;
		isCatch = catchCount > 0;
	}
}
