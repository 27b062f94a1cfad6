/*
 * Data class that adds a long userid and a string friendsID to UnityJsonDataHeader.
 */
using UnityEngine;

public class Json_3001 : UnityJsonDataHeader
{
	public long userid { get; set; }
	public string friendsID { get; set; }
}
