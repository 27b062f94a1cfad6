/*
 * JSON body of 5011: the shared header plus rodID and lineID.
 */
using UnityEngine;

public class Json_5011 : UnityJsonDataHeader
{
	public int rodID { get; set; }
	public int lineID { get; set; }
}
