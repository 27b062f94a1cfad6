using UnityEngine;

/// <summary>
/// The daily album the client made (DailyAlbum.MakeDailyAlbumQuest/RenewBucks): its three fish
/// and whether the completed one's reward is claimed with it.
/// </summary>
public class Json_6021 : UnityJsonDataHeader
{
	public int today { get; set; }
	public int f_id1 { get; set; }
	public int f_id2 { get; set; }
	public int f_id3 { get; set; }
	public int getReward { get; set; }

	public Json_6021()
	{
		DailyAlbumData album = DailyAlbum.Instance.dailyAlbumQuest;
		f_id1 = album.dailyFish[0].fishID;
		f_id2 = album.dailyFish[1].fishID;
		f_id3 = album.dailyFish[2].fishID;
		getReward = album.sendComplete;
	}
}
