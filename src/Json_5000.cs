/*
 * JSON body of 5000: the shared header plus type, id and rtype.
 */
using UnityEngine;

public class Json_5000 : UnityJsonDataHeader
{
	public int type { get; set; }
	public int id { get; set; }
	public int rtype { get; set; }
}
