/// <summary>
/// One row of the champion ranking (7303 list); ranking is filled in by the client from score.
/// </summary>
public class ChampsRankData
{
	public int ranking;
	public int userLv;
	public string nickName;
	public int score;
	public string country;
	public long userid;			// facebook id
	public string so_userid;	// google id
	public int soType;			// 1 facebook, 2 google
}
