/*
 * The enum values equal their codes, so casting one to int yields 5015 or 5019.
 */
using UnityEngine;

public static class Result_Json_Manager
{
	public enum JSON_TYPE
	{
		GOTCHA_5015 = 5015,
		GOTCHA_5019 = 5019
	}
}
