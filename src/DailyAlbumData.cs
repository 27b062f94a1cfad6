/// <summary>
/// Today's daily album: three fish to catch, and the state of its reward.
/// </summary>
public class DailyAlbumData
{
	public DailyAlbumFish[] dailyFish;
	public int catchFishCount;
	public bool isComplete;
	public int sendComplete;
	public int totalCoinValue;
	public int totalTokenValue;
	public int endCount;
	public int endDay;
	public long resetTime;

	public DailyAlbumData()
	{
		dailyFish = new DailyAlbumFish[3];
		for (int i = 0; i < dailyFish.Length; i++)
		{
			dailyFish[i] = new DailyAlbumFish();
		}
	}
}
