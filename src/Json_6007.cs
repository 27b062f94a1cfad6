/*
 * JSON body of 6007: the header plus fishid and fishwe, both strings.
 */
using UnityEngine;

public class Json_6007 : UnityJsonDataHeader
{
	public string fishid { get; set; }
	public string fishwe { get; set; }
}
