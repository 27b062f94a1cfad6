/*
 * JSON body of 5005: the header plus shopindex, itemID and today.
 */
using UnityEngine;

public class Json_5005 : UnityJsonDataHeader
{
	public int shopindex { get; set; }
	public int itemID { get; set; }
	public int today { get; set; }
}
