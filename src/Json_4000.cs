/*
 * JSON body of 4000: the shared header plus one userid.
 */
using UnityEngine;

public class Json_4000 : UnityJsonDataHeader
{
	public long userid { get; set; }
}
