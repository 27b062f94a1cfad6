/*
 * Request data that, on construction, copies the item type, ID and count marked for sale from the
 * MyInven singleton.
 */
using UnityEngine;
using SimpleJSON;
using JsonFx.Json;

public class Json_5020 : UnityJsonDataHeader
{
	public int type { get; set; }
	public int rID { get; set; }
	public int scount { get; set; }

	public Json_5020()
	{
		type = MyInven.Instance.SellItemType;
		rID = MyInven.Instance.SellItemID;
		scount = MyInven.Instance.SellItemCount;
	}
	
}
