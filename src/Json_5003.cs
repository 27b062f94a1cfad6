/*
 * JSON body of 5003: the shared header plus type and rIndex.
 */
using UnityEngine;

public class Json_5003 : UnityJsonDataHeader
{
	public int type { get; set; }
	public long rIndex { get; set; }
}
