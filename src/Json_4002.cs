/*
 * JSON body of 4002: the shared header plus today and region.
 */
using UnityEngine;

public class Json_4002 : UnityJsonDataHeader
{
	public int today { get; set; }
	public int region { get; set; }
}
