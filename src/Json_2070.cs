/*
 * JSON body of 2070: the shared header plus one today value.
 */
using UnityEngine;

public class Json_2070 : UnityJsonDataHeader
{
	public int today { get; set; }
}
