/*
 * Reply 6020 carries currencies, level, experience, item counts, fPoint and energy. data starts
 * null, and myEnergyTime is a long here.
 */
using UnityEngine;

public class Result_6020 : Result_JsonBase
{
	public Result_6020_Data data;

	public class Result_6020_Data
	{
		public int SC;
		public int bucks;
		public int myLv;
		public int uExp;
		public int nextExp;
		public int totalExp;
		public int item408;
		public int item409;
		public int item410;
		public int fPoint;
		public int myEnergy;
		public long myEnergyTime;
	}
}
