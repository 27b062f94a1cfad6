/*
 * Named codes for result values: ERROR is 0 and SUCCESS is 1.
 */
using UnityEngine;

public static class Result_err
{
	public const int ERROR = 0;
	public const int SUCCESS = 1;
}
