/*
 * JSON body of 6005: the shared header plus getSC and use416.
 */
using UnityEngine;

public class Json_6005 : UnityJsonDataHeader
{
	public int getSC { get; set; }
	public int use416 { get; set; }
}
