/*
 * JSON body of 4014: the shared header plus one helpNum.
 */
using UnityEngine;

public class Json_4014 : UnityJsonDataHeader
{
	public int helpNum { get; set; }
}
