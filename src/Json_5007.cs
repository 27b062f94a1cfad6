/*
 * JSON body of 5007: the shared header plus shopindex and today.
 */
using UnityEngine;

public class Json_5007 : UnityJsonDataHeader
{
	public int shopindex { get; set; }
	public int today { get; set; }
}
