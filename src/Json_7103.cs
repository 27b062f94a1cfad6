/*
 * JSON body of 7103: the shared header plus one mapNum.
 */
using UnityEngine;

public class Json_7103 : UnityJsonDataHeader
{
	public int mapNum { get; set; }
}
