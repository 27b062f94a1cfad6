/// <summary>
/// Request body that copies the store version, event flag and the selected product and tab IDs from
/// RechargePurchase when constructed.
/// </summary>
public class Json_6017 : UnityJsonDataHeader
{
	public int storeVer;
	public int eventFlag;
	public int productID;
	public int tabID;	
	
	public Json_6017()
	{
		this.storeVer = RechargePurchase.Instance.storeVer;
		this.eventFlag = RechargePurchase.Instance.eventFlag;
		this.productID 	= RechargePurchase.Instance.Purchase_productID;
		this.tabID		= RechargePurchase.Instance.Purchase_tapID;
	}
}
