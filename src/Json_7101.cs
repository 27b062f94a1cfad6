/*
 * JSON body of 7101: the shared header plus one mapNum.
 */
using UnityEngine;

public class Json_7101 : UnityJsonDataHeader
{
	public int mapNum { get; set; }
}
