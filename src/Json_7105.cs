/*
 * JSON body of 7105: the shared header plus one type value.
 */
using UnityEngine;

public class Json_7105 : UnityJsonDataHeader
{
	public int type { get; set; }
}
