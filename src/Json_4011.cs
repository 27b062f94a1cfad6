/*
 * JSON body of 4011: the shared header plus one mailIndex.
 */
using UnityEngine;

public class Json_4011 : UnityJsonDataHeader
{
	public long mailIndex { get; set; }
}
