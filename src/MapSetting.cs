using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fishing settings of the loaded map: line limits and the fish that can bite, by rank.
/// </summary>
public class MapSetting : MonoBehaviour
{
	/// <summary>
	/// Reel gear ratio in battle: that of the equipped line.
	/// </summary>
	public float gearRatio
	{
		get { return (float)Player.Instance().GetSelectLineData().gearRatio; }
	}

	/// <summary>
	/// Distance at which the line snaps: the equipped line's limit.
	/// </summary>
	public float lineSnapDistance
	{
		get { return (float)Player.Instance().GetSelectLineData().lineSnapDistance; }
	}

	/// <summary>
	/// Fish of the map (GlobalData.mapFishID_*, map index from 0) for normal and EX mode.
	/// </summary>
	private int[] GetMapFishList(int mapIndex, int mapMode)
	{
		int[][] normalList = {
			GlobalData.mapFishID_Normal_1_all, GlobalData.mapFishID_Normal_2_all, GlobalData.mapFishID_Normal_3_all, GlobalData.mapFishID_Normal_4_all,
			GlobalData.mapFishID_Normal_5_all, GlobalData.mapFishID_Normal_6_all, GlobalData.mapFishID_Normal_7_all, GlobalData.mapFishID_Normal_8_all };
		int[][] exList = {
			GlobalData.mapFishID_Ex_1_all, GlobalData.mapFishID_Ex_2_all, GlobalData.mapFishID_Ex_3_all, GlobalData.mapFishID_Ex_4_all,
			GlobalData.mapFishID_Ex_5_all, GlobalData.mapFishID_Ex_6_all, GlobalData.mapFishID_Ex_7_all, GlobalData.mapFishID_Ex_8_all };

		if (mapMode == (int)SelectMapControl_New.eModeName.eMode_EX)
			return exList[mapIndex];
		return normalList[mapIndex];
	}

	/// <summary>
	/// Fish of the map with ids in [minID, maxID) whose level passes the test.
	/// </summary>
	private List<int> GetFishList(int mapIndex, int mapMode, int minID, int maxID, int rank, bool upToRank)
	{
		List<int> list = new List<int>();
		int[] mapFish = GetMapFishList(mapIndex, mapMode);

		for (int i = 0; i < mapFish.Length; i++)
		{
			if (mapFish[i] < minID || mapFish[i] >= maxID)
				continue;

			RawFishData fish = GlobalData.Instance().GetFishLoadPathFromID(mapFish[i]);
			if (fish == null)
				continue;

			int level = (int)fish.level;
			if (level == rank || (upToRank && level < rank))
				list.Add(mapFish[i]);
		}
		return list;
	}

	/// <summary>
	/// Ordinary fish (ids below 500) of the map of the given rank (fish level).
	/// </summary>
	public List<int> GetFishListwithRankGlu(int ratio, int mapIndex, int mapMode)
	{
		return GetFishList(mapIndex, mapMode, 0, 500, ratio, false);
	}

	/// <summary>
	/// Boss fish (ids 700-899) of the map up to the given rank.
	/// </summary>
	public List<int> GetBossFishList(int rank, int mapIndex, int mapMode)
	{
		return GetFishList(mapIndex, mapMode, 700, 900, rank, true);
	}

	/// <summary>
	/// Named fish (ids 500-699), which live on the EX maps, up to the given rank.
	/// </summary>
	public List<int> GetNamedFishListGlu(int rank, int mapIndex)
	{
		return GetFishList(mapIndex, (int)SelectMapControl_New.eModeName.eMode_EX, 500, 700, rank, true);
	}
}
