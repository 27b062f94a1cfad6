/*
 * JSON body of 5001: the shared header plus type, id and utype.
 */
using UnityEngine;

public class Json_5001 : UnityJsonDataHeader
{
	public int type { get; set; }
	public int id { get; set; }
	public int utype { get; set; }
}
