/*
 * Reply 6022 lists album entries, each with three fish slots of id, reward type, reward value and
 * count, plus reset and end values. data starts null.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result_6022 : Result_JsonBase
{
	public Result_6022_Data data;

	public class Result_6022_Data
	{
		public List<Result_6022_Album> album_list;
	}

	public class Result_6022_Album
	{
		public int f_id1;
		public int f1_reType;
		public int f1_reValue;
		public int f_count1;
		public int f_id2;
		public int f2_reType;
		public int f2_reValue;
		public int f_count2;
		public int f_id3;
		public int f3_reType;
		public int f3_reValue;
		public int f_count3;
		public long resetTimer;
		public int endDay;
		public int endCount;
	}
}
