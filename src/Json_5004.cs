/*
 * JSON body of 5004: the shared header plus type, rID, btype, bcount, shopindex and today.
 */
using UnityEngine;

public class Json_5004 : UnityJsonDataHeader
{
	public int type { get; set; }
	public int rID { get; set; }
	public int btype { get; set; }
	public int bcount { get; set; }
	public int shopindex { get; set; }
	public int today { get; set; }
}
