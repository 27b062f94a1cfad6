using UnityEngine;

public class Result_6004 : Result_JsonBase
{
	public Result_6004_Data data = new Result_6004_Data();

	public class Result_6004_Data
	{
		public int myLv;
		public int uExp;
		public int nExp;
		public int tExp;
		public int SC;
		public int bucks;
		public int album;
		public int worldRank;
		public int[] itemAmount;	// counts of items 408, 409, ...
		public int myEnergy;
		public object myEnergyTime;	// raw reply value, read with ToString()
	}
}
