/*
 * JSON body of 4008: the shared header plus one today value.
 */
using UnityEngine;

public class Json_4008 : UnityJsonDataHeader
{
	public int today { get; set; }
}
