/*
 * JSON body of 6022: the shared header plus one today value.
 */
using UnityEngine;

public class Json_6022 : UnityJsonDataHeader
{
	public int today { get; set; }
}
