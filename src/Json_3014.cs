/*
 * JSON body of 3014: the shared header plus one today value.
 */
using UnityEngine;

public class Json_3014 : UnityJsonDataHeader
{
	public int today { get; set; }
}
