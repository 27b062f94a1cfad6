/*
 * JSON body of 6004: the shared header plus getSC, getBucks, fish id and float weight, today,
 * gauge, rod and line indices with their durability, gExp and get408 to get410.
 */
using UnityEngine;

public class Json_6004 : UnityJsonDataHeader
{
	public int getSC { get; set; }
	public int getBucks { get; set; }
	public int fishid { get; set; }
	public float fishwe { get; set; }
	public int today { get; set; }
	public int gauge { get; set; }
	public long rodIndex { get; set; }
	public int rodDur { get; set; }
	public long lineIndex { get; set; }
	public int lineDur { get; set; }
	public int gExp { get; set; }
	public int get408 { get; set; }
	public int get409 { get; set; }
	public int get410 { get; set; }
}
