/*
 * Keeps game progress counters in static fields and turns them into leaderboard and achievement
 * progress reported through Support. CheckUpdateHighScore sends one score to a board chosen by
 * index and to board 0. CheckAchievement maps each counter to a 0–100 value for achievement ids 0
 * to 21, then saves through FileIO. The counters are only read here, so they must hold current
 * values before CheckAchievement runs.
 */
using UnityEngine;

public class GameCenterData : MonoBehaviour {
	public static int questCount;
	public static int fishAlbumCount;
	public static int treasureBox;
	public static int pearlCount;
	public static int missionBottle;
	public static int fishingCount = 0;
	public static int trashCanCount;
	public static int releaseCount;
	
	public const int MAIN_QUEST_COUNT = 169;
	public const int FISH_ALBUM_COUNT = 97;
	
	// Use this for initialization
	void Start () {
		
	}
	
	public static void CheckUpdateHighScore(int index, double score)
	{
		double t = score;
		double recordScore = 0;
		double recordFriendScore = 0;
		// Board ids are shifted by one so that board 0 stays the shared board; index 0 reports to
		// board 1.
		int rankingId = index + 1;
		// A score above 20000 is sent as 0, so 20001 submits 0 while 20000 submits 20000.
		if( t > 20000) t = 0;
		
		recordScore = Support.GetHighScore(rankingId);
		recordFriendScore = Support.GetHighScore(0);

		// Android submits both scores without comparing; other platforms submit only a score
		// higher than the stored record.
		if(Application.platform == RuntimePlatform.Android)
		{
			Support.UpdateHighScore(rankingId, t);
			Support.UpdateHighScore(0, t);
		}else{
			if( t > recordScore)	Support.UpdateHighScore(rankingId, t);
			if( t > recordFriendScore)	Support.UpdateHighScore(0, t);
		}
	}
	
	public static void CheckAchievement()
	{
		// Returning here also skips the save at the end, so nothing is reported or saved while
		// disconnected.
		if( !Support.IsGameCenterConnect())	return;
		
		float achievement = 0;
		// Scaled by 100 and capped, so a single catch already gives full progress for achievement
		// 0.
		achievement = fishingCount * 100;
		if( achievement > 100 ) achievement = 100;
		
		Support.CheckAchievment(0, achievement);
		
		achievement = fishingCount;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(10, achievement);
		
		// Integer division happens before the float conversion, so 499 catches give 99 and 500
		// give 100.
		achievement = fishingCount / 5;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(11, achievement);
		
		achievement = fishingCount / 10;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(12, achievement);
		
		achievement = fishingCount / 50;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(13, achievement);
		
		// Quest : 169 / 10
		int t = Mathf.CeilToInt(MAIN_QUEST_COUNT / 10.0f);
		// questCount / t is integer division, so the value stays 0 until the threshold and then
		// jumps to 100. With t = ceil(16.9) = 17, 16 quests give 0 and 17 give 100.
		achievement = (questCount / t) * 100;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(1, achievement);
		
		// Quest : 169 / 2
		t = Mathf.CeilToInt(MAIN_QUEST_COUNT / 2.0f);
		achievement = (questCount / t) * 100;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(2, achievement);
		
		// Quest  : 169 * 4 / 5
		t = Mathf.CeilToInt(MAIN_QUEST_COUNT * 4.0f / 5.0f);
		achievement = (questCount / t) * 100;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(3, achievement);
		
		// Quest : 169 
		achievement = (questCount / MAIN_QUEST_COUNT) * 100;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(4, achievement);
		
		// Fish album : 97 * 15 / 100
		t = Mathf.CeilToInt(FISH_ALBUM_COUNT * 0.15f);
		// Same step behaviour: t = ceil(97 × 0.15) = 15, so 14 entries give 0 and 15 give 100.
		achievement = (fishAlbumCount / t) * 100;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(5, achievement);
		
		// Fish album : 97 * 3 / 10
		t = Mathf.CeilToInt(FISH_ALBUM_COUNT * 0.3f);
		achievement = (fishAlbumCount / t) * 100;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(6, achievement);
		
		// Fish album : 97 / 2
		t = Mathf.CeilToInt(FISH_ALBUM_COUNT / 2.0f);
		achievement = (fishAlbumCount / t) * 100;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(7, achievement);
		
		// Fish album : 97 * 3 / 4
		t = Mathf.CeilToInt(FISH_ALBUM_COUNT / 4.0f * 3.0f);
		achievement = (fishAlbumCount / t) * 100;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(8, achievement);
		
		// Album : 97;
		achievement = (fishAlbumCount / FISH_ALBUM_COUNT) * 100;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(9, achievement);
		
		// Treasure box : 10
		achievement = treasureBox * 10;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(14, achievement);
		
		// Treasure box : 100
		achievement = treasureBox;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(15, achievement);
		
		// Pearl : 10
		achievement = pearlCount * 10;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(16, achievement);
		
		// Pearl : 100;
		achievement = pearlCount;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(17, achievement);
		
		// TrashCan : 50
		achievement = trashCanCount * 2;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(18, achievement);
		
		// Release : 20
		achievement = releaseCount * 5;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(19, achievement);
		
		// Release : 100
		achievement = releaseCount;
		if( achievement > 100 ) achievement = 100;
		Support.CheckAchievment(20, achievement);
		
		// Release : 500
		achievement = releaseCount / 5;
		if( achievement > 100 ) achievement = 100;
		
		Support.CheckAchievment(21, achievement);
		
		// Runs only after every achievement value has been sent.
		FileIO.Instance().AchivementSave();
		
	}
}
