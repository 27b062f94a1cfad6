/*
 * JSON body of 6001: the shared header plus qType, qID, qCount, qEnd, qNext and today.
 */
using UnityEngine;

public class Json_6001 : UnityJsonDataHeader
{
	public int qType { get; set; }
	public int qID { get; set; }
	public int qCount { get; set; }
	public int qEnd { get; set; }
	public int qNext { get; set; }
	public int today { get; set; }
}
