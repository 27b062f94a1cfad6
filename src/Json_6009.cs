/*
 * JSON body of 6009: the shared header plus the lost and next lure indices, and rod and line
 * indices with their durability.
 */
using UnityEngine;

public class Json_6009 : UnityJsonDataHeader
{
	public long rIndex { get; set; }	// lost lure
	public long nrIndex { get; set; }	// next lure
	public long rodIndex { get; set; }
	public int rodDur { get; set; }
	public long lineIndex { get; set; }
	public int lineDur { get; set; }
}
