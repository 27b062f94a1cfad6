/*
 * JSON body of 5008: the shared header plus shopindex and today.
 */
using UnityEngine;

public class Json_5008 : UnityJsonDataHeader
{
	public int shopindex { get; set; }
	public int today { get; set; }
}
