/*
 * JSON body of 6013: the shared header plus one useItem value.
 */
using UnityEngine;

public class Json_6013 : UnityJsonDataHeader
{
	public int useItem { get; set; }
}
