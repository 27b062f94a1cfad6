/*
 * Holds the player's stored fish and the best size seen per index, with capacity and allowed grade
 * tied to a tank level. Every add fetches a fresh FishData from GlobalData, parents it under the
 * player, copies the caught values in and re-sorts the list by index. Upgrade and SetLevel change
 * capacity and grade limit together. TotalFishCost sums the sale value of everything stored.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishTank
{
	List<FishData> fishDataList;
	List<float> bestSizeList;
	
	private int level;
	private int limitGrade;
	private int maxFishCount;
	
	private int maxLevel = 6;
	/// <summary>
	/// There are seven capacities, one for each level from 0 to maxLevel 6.
	/// </summary>
	private int[] m_iMaxFishCount = { 5, 7, 9, 11, 13, 15, 20 };
	// 어항 최대 제한으로 변경 (현재 사용 캐쉬창에 있는 골드 기반)
	private int[] m_iUpgradeCost = new int[6];
	// 구입으로 업글하는지
	private bool[] m_bBucksUpgrade = { false, false, true, true, true, true };
	public FishTank()
	{
		fishDataList = new List<FishData>();
		bestSizeList = new List<float>();
		
		// The best-size list always has 99 slots, so SetBestSize can write any index from 0 to 98.
		for (int i = 0; i < 99; i++)
		{
			bestSizeList.Add(0.0f);
		}

		level = 0;
		limitGrade = 0;
		maxFishCount = m_iMaxFishCount[0];
	}
	
	public int Level
	{
		get { return level; }
	}
	
	public int LimitGrade
	{
		get
		{
			return limitGrade;
		}
	}
	
	public int MaxFishCount
	{
		get
		{
			return maxFishCount;
		}
	}
	
	public int MaxFishCountNext
	{
		get
		{
			return m_iMaxFishCount[level+1];
		}
	}
	
	public int MaxLevel
	{
		get
		{
			return maxLevel;
		}
	}
	
	public bool IsMaxLevel
	{
		get
		{
			return MaxLevel == level;
		}
	}
	
	/// <summary>
	/// Nulls sort before any fish, and the rest go in ascending index order.
	/// </summary>
	private static int CompareFishData(FishData x, FishData y)
	{
		if (x == null)
		{
			if (y == null)
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}
		else
		{
			if (y == null)
			{
				return 1;
			}
			else
			{
				if (x.index > y.index)
				{
					return 1;
				}
				else if (x.index < y.index)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}
		}
	}
	
	public FishData GetFishDataFromID(int id)
	{
		FishData fishData = fishDataList.Find(fd => fd.id == id);
		
		if (fishData == null)
			return null;
			
		return fishData;
	}
	
	public FishData GetFishDataFromIndex(int index)
	{
		if (fishDataList.Count <= index)
		{
			return null;
		}
		
		return fishDataList[index];
	}
	
	public float GetBesFishSize(int index)
	{
		if (bestSizeList.Count <= index)
		{
			return 0f;
		}
		
		return bestSizeList[index];
	}
	
	public int GetFishCount()
	{
		return fishDataList.Count;
	}
	
	public int GetBestSizeCount()
	{
		return bestSizeList.Count;
	}
	
	public int GetBestSizeNonZeroCount()
	{
		int count = 0;
		for (int i = 0; i < bestSizeList.Count; i++)
		{
			if (bestSizeList[i] != 0f)
			{
				count++;
			}
		}
		return count;
	}
	
	public int GetBestSizeGradeCount(int level)
	{
		// Each entry is the last slot of a level's band, and a band starts after the previous
		// entry, so level 0 counts slots 1 to 6 and level 1 counts slots 7 to 14; slot 0 is never
		// counted.
		int[] grade = {6, 14, 24, 36, 48, 61, 69}; // 가스펙터 수정 61-> 69
		int count = 0;
		
		int maxGrade = grade[level];
		int minGrade = 0;
		if (level > 0)
			minGrade = grade[level - 1];
		
		for (int i = minGrade + 1; i < maxGrade + 1 ; i++)
		{
			if (bestSizeList[i] != 0f)
			{
				count++;
			}
		}
		
		return count;
	}
	
	public bool AddFishData(FishData fd)
	{
		// The add is refused when the fish's level is above limitGrade or the tank is already at
		// capacity.
		if (fd.level > limitGrade || fishDataList.Count >= maxFishCount)
		{
			return false;
		}
	
		FishData fishData = GlobalData.Instance().GetFishDataFromID(fd.id);
		fishData.transform.parent = Player.Instance().transform;
		
		fd.CloneData(fishData);
		fishDataList.Add(fishData);
		fishDataList.Sort(CompareFishData);
		return true;
	}
	
	/// <summary>
	/// Unlike AddFishData, this applies no grade or capacity check.
	/// </summary>
	public bool LaodFishData(FishData fd)
	{
		FishData fishData = GlobalData.Instance().GetFishDataFromID(fd.id);
		fishData.transform.parent = Player.Instance().transform;
		
		fd.CloneData(fishData);
		fishDataList.Add(fishData);
		fishDataList.Sort(CompareFishData);
		return true;
	}
	
	public void AddFishDataTemp(FishData fd)
	{
		FishData fishData = GlobalData.Instance().GetFishDataFromID(fd.id);
		fishData.transform.parent = Player.Instance().transform;
		
		fd.CloneData(fishData);
		fishDataList.Add(fishData);
		fishDataList.Sort(CompareFishData);
	}
	
	public void SetBestSize(int index, float size)
	{
		bestSizeList[index] = size;
	}
	
	public FishData RemoveFishData(FishData fd)
	{
		// Returns null when no stored fish has fd's id.
		bool bRemove = fishDataList.Exists(
			delegate(FishData d) {
				return fd.id == d.id;
			}
		);
		
		if (bRemove == false)
		{
			return null;
		}
		
		fishDataList.Remove(fd);
		
		return fd;
	}
	
	public FishData RemoveFishData(int id)
	{
		FishData fd = null;
		
		// The predicate captures the first fish with this id, and that stored instance is the one
		// removed.
		bool bRemove = fishDataList.Exists(delegate(FishData d) {
			if (id == d.id)
			{
				fd = d;
				return true;
			}
			return false;
		});
		
		if (bRemove == false)
		{
			return null;
		}
		
		fishDataList.Remove(fd);
		
		return fd;
	}
	
	public void RemoveFishFromIndex(int index)
	{
		fishDataList.RemoveAt(index);
	}
	
	public void RemoveAllFish()
	{
		fishDataList.Clear();
	}
	
	public FishData[] GetFishList()
	{
		return fishDataList.ToArray();
	}
	
	public void Upgrade()
	{
		// At maxLevel this does nothing; otherwise level, capacity and grade limit all rise by one
		// step.
		if (level >= maxLevel)
			return;
		level++;
		maxFishCount = m_iMaxFishCount[level];
		limitGrade++;
	}
	
	public void SetLevel(int lv)
	{
		// Levels above maxLevel are clamped, and limitGrade is set equal to the level.
		if (lv >= maxLevel)
		{
			lv = maxLevel;
		}
		
		level = lv;
		maxFishCount = m_iMaxFishCount[level];
		limitGrade = lv;
	}
	
	public int TotalFishCost()
	{
		int cost = 0;
		int priceRatio = 0;
		
		foreach (FishData fd in fishDataList)
		{
			priceRatio = 0;
			if (fd.id < 500)
			{
				// With a ratio of 10, a size of 3.2 and a store ratio of 1 this is 32; ids of 500
				// and above double it to 64, and the coin booster doubles it again to 128.
				priceRatio = Mathf.RoundToInt((float)fd.priceRatio * fd.Size * GlobalData.Instance().TStoreRatio);
			}
			else
			{
				priceRatio = Mathf.RoundToInt((float)fd.priceRatio * fd.Size * GlobalData.Instance().TStoreRatio) * 2;
			}
			
			if (Player.Instance().UseCoinBooster)
			{
				priceRatio *= 2;
			}
			cost += priceRatio;
		}
		return cost;
	}
	
	// 어항 최대 제한으로 변경 (현재 사용 캐쉬에 있는 있는 골드 기반)
	
	public void SetUpgradeCost(int index, int cost)
	{
		m_iUpgradeCost[index] = cost;
	}
	
	public int GetUpgradeCost()
	{
		// There is no next upgrade at maxLevel, so the cost is 0; otherwise the cost for the
		// current level is returned.
		if (Level >= maxLevel)
			return 0;
		return m_iUpgradeCost[Level];
	}
	
	public bool GetIsUpgradeBucks()
	{
		if (Level >= maxLevel)
			return false;
		return m_bBucksUpgrade[Level];
	}
	
	public void Reset()
	{
		fishDataList.Clear();
		bestSizeList.Clear();
		
		for (int i = 0; i < 99; i++)
		{
			bestSizeList.Add(0.0f);
		}
			
		level = 0;
		limitGrade = 0;
		maxFishCount = m_iMaxFishCount[0];
	}
}
