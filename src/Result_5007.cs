/*
 * Reply data of fourteen per-map integers, map0 through map13, and a bucks value; each map has its
 * own named field, not an array entry.
 */
using UnityEngine;

public class Result_5007 : Result_JsonBase
{
	public Result_5007_Data data = new Result_5007_Data();

	public class Result_5007_Data
	{
		public int map0;
		public int map1;
		public int map2;
		public int map3;
		public int map4;
		public int map5;
		public int map6;
		public int map7;
		public int map8;
		public int map9;
		public int map10;
		public int map11;
		public int map12;
		public int map13;
		public int bucks;
	}
}
