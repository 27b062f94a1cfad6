/*
 * JSON body of 3000: the header plus userid, friend_id, today and check.
 */
using UnityEngine;

public class Json_3000 : UnityJsonDataHeader
{
	public long userid { get; set; }
	public string friend_id { get; set; }
	public int today { get; set; }
	public int check { get; set; }
}
