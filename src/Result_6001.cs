/*
 * Reply data of currencies, level and experience values, three numbered item counts, fPoint, and
 * energy with its time kept as a raw object.
 */
using UnityEngine;

public class Result_6001 : Result_JsonBase
{
	public Result_6001_Data data = new Result_6001_Data();

	public class Result_6001_Data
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
		public object myEnergyTime;	// raw reply value, read with ToString()
	}
}
