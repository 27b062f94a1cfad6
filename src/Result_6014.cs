/*
 * Reply 6014 puts its membership fields on the reply itself, beside ret and error, with no data
 * object.
 */
using UnityEngine;

public class Result_6014 : Result_JsonBase
{
	public int isMember;
	public long memberEndTime;
	public long memberFreeEndTime;
}
