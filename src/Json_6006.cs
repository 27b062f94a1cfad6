/*
 * JSON body of 6006: the shared header plus one fishid.
 */
using UnityEngine;

public class Json_6006 : UnityJsonDataHeader
{
	public int fishid { get; set; }
}
