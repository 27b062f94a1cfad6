/*
 * Request body that adds the item index and count to the common header.
 */
using UnityEngine;

public class UnityJsonData_ItemBuy : UnityJsonData
{
	public int itemindex { get; set; }
	public int itemcount { get; set; }
}
