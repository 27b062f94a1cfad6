/*
 * JSON body of 3006: the header plus userid, pIndex and today.
 */
using UnityEngine;

public class Json_3006 : UnityJsonDataHeader
{
	public long userid { get; set; }
	public long pIndex { get; set; }
	public int today { get; set; }
}
