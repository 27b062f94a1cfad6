/*
 * JSON body of 3005: the shared header plus userid and today.
 */
using UnityEngine;

public class Json_3005 : UnityJsonDataHeader
{
	public long userid { get; set; }
	public int today { get; set; }
}
