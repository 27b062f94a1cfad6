/*
 * JSON body of 5010: the header plus lureIndex and a string battleIndex.
 */
using UnityEngine;

public class Json_5010 : UnityJsonDataHeader
{
	public long lureIndex { get; set; }
	public string battleIndex { get; set; }
}
