/*
 * Sets today from RF2Facebook_Json.nowDateToInt() when constructed, so the value reflects when the
 * object was made.
 */
using UnityEngine;

public class Json_3013 : UnityJsonDataHeader
{
	public int today;
	public Json_3013()
	{
		today = RF2Facebook_Json.nowDateToInt();
	}
}
