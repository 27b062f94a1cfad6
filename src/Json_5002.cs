/*
 * JSON body of 5002: the shared header plus one type value.
 */
using UnityEngine;

public class Json_5002 : UnityJsonDataHeader
{
	public int type { get; set; }
}
