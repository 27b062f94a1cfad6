/*
 * Reply 7102 has the same player fields as 6004 and adds myScore and myRank. data is preset, so a
 * fresh instance never holds null.
 */
using UnityEngine;

public class Result_7102 : Result_JsonBase
{
	public Result_7102_Data data = new Result_7102_Data();

	public class Result_7102_Data
	{
		public int myLv;
		public int uExp;
		public int nExp;
		public int tExp;
		public int SC;
		public int bucks;
		public int album;
		public float myScore;
		public int myRank;
		public int worldRank;
		public int[] itemAmount;	// counts of items 408, 409, ...
		public int myEnergy;
		public object myEnergyTime;	// raw reply value, read with ToString()
	}
}
