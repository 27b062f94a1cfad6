/*
 * JSON body of 5006: the header plus type, shopindex, bcount, today and ucount.
 */
using UnityEngine;

public class Json_5006 : UnityJsonDataHeader
{
	public int type { get; set; }
	public int shopindex { get; set; }
	public int bcount { get; set; }
	public int today { get; set; }
	public int ucount { get; set; }
}
