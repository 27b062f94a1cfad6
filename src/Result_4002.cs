/*
 * Reply data of a pCount value with a body text and a link string.
 */
using UnityEngine;

public class Result_4002 : Result_JsonBase
{
	public Result_4002_Data data = new Result_4002_Data();

	public class Result_4002_Data
	{
		public int pCount;
		public string nBody;
		public string nLink;
	}
}
