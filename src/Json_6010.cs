/*
 * JSON body of 6010: the shared header plus one type value.
 */
using UnityEngine;

public class Json_6010 : UnityJsonDataHeader
{
	public int type { get; set; }
}
