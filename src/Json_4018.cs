/*
 * JSON body of 4018: the shared header plus one qIndex.
 */
using UnityEngine;

public class Json_4018 : UnityJsonDataHeader
{
	public int qIndex { get; set; }
}
