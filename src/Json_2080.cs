/*
 * Request body carrying a type field, and the response whose data holds an asset version, size and
 * URL.
 */
using UnityEngine;

public class Json_2080 : UnityJsonDataHeader {
	public int type;
}

public class Result_2080 : Result_JsonBase {
	public Result_2080_Inner data;
	public class Result_2080_Inner
	{
		public int assetVer;
		public int size;
		public string URL;
	}
}
