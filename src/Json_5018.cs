/*
 * JSON body of 5018: the shared header plus mapIndex and today.
 */
using UnityEngine;

public class Json_5018 : UnityJsonDataHeader
{
	public int mapIndex { get; set; }
	public int today { get; set; }
}
