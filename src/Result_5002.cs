/*
 * Holds four arrays, one each for rods, lines, lures and reels, whose entries share a type, a long
 * index and an ID; rods and lines add a level and a durability, and lures add a count. Each Set
 * method copies its list into a new array with ToArray, so later changes to that list do not reach
 * the stored array, and passing a null list throws. Every array stays null until its Set method
 * runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result_5002 : Result_JsonBase
{
	public Result_5002_Data_Rod[] data_rod;
	public Result_5002_Data_Line[] data_line;
	public Result_5002_Data_Lure[] data_lure;
	public Result_5002_Data_Reel[] data_reel;

	public void SetRod(List<Result_5002_Data_Rod> list_rod)
	{
		data_rod = list_rod.ToArray();
	}

	public void SetLine(List<Result_5002_Data_Line> list_line)
	{
		data_line = list_line.ToArray();
	}

	public void SetLure(List<Result_5002_Data_Lure> list_lure)
	{
		data_lure = list_lure.ToArray();
	}

	public void SetReel(List<Result_5002_Data_Reel> list_reel)
	{
		data_reel = list_reel.ToArray();
	}

	public class Result_5002_Data_Rod
	{
		public int rType;
		public long rIndex;
		public int rID;
		public int rLv;		// 1-based
		public int rDur;

		public Result_5002_Data_Rod(int rType, long rIndex, int rID, int rLv, int rDur)
		{
			this.rType = rType;
			this.rIndex = rIndex;
			this.rID = rID;
			this.rLv = rLv;
			this.rDur = rDur;
		}
	}

	public class Result_5002_Data_Line
	{
		public int rType;
		public long rIndex;
		public int rID;
		public int rLv;		// 1-based
		public int rDur;

		public Result_5002_Data_Line(int rType, long rIndex, int rID, int rLv, int rDur)
		{
			this.rType = rType;
			this.rIndex = rIndex;
			this.rID = rID;
			this.rLv = rLv;
			this.rDur = rDur;
		}
	}

	public class Result_5002_Data_Lure
	{
		public int rType;
		public long rIndex;
		public int rID;
		public int rCount;

		public Result_5002_Data_Lure(int rType, long rIndex, int rID, int rCount)
		{
			this.rType = rType;
			this.rIndex = rIndex;
			this.rID = rID;
			this.rCount = rCount;
		}
	}

	public class Result_5002_Data_Reel
	{
		public int rType;
		public long rIndex;
		public int rID;

		/// <summary>
		/// Reels carry only the three shared fields, with no level, durability or count.
		/// </summary>
		public Result_5002_Data_Reel(int rType, long rIndex, int rID)
		{
			this.rType = rType;
			this.rIndex = rIndex;
			this.rID = rID;
		}
	}
}
