/*
 * JSON body of 7104: the shared header plus mapNum and type.
 */
using UnityEngine;

public class Json_7104 : UnityJsonDataHeader
{
	public int mapNum { get; set; }
	public int type { get; set; }
}
