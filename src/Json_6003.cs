/*
 * JSON body of 6003: the header plus item1, item2 and fishing_type.
 */
using UnityEngine;

public class Json_6003 : UnityJsonDataHeader
{
	public int item1 { get; set; }
	public int item2 { get; set; }
	public int fishing_type { get; set; }
}
