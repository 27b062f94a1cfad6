/*
 * JSON body of 4016: the shared header plus one fid.
 */
using UnityEngine;

public class Json_4016 : UnityJsonDataHeader
{
	public int fid { get; set; }
}
