/*
 * Reply data of a body text and a link string, in a data object that starts empty.
 */
using UnityEngine;

public class Result_4003 : Result_JsonBase
{
	public Result_4003_Data data = new Result_4003_Data();

	public class Result_4003_Data
	{
		public string nBody;
		public string nLink;
	}
}
