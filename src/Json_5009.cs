/*
 * JSON body of 5009: the shared header plus rid, lid and rtype.
 */
using UnityEngine;

public class Json_5009 : UnityJsonDataHeader
{
	public int rid { get; set; }
	public int lid { get; set; }
	public int rtype { get; set; }
}
