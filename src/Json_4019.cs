/*
 * JSON body of 4019: the shared header plus one mapIndex.
 */
using UnityEngine;

public class Json_4019 : UnityJsonDataHeader
{
	public int mapIndex { get; set; }
}
