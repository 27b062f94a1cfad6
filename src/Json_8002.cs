/// <summary>
/// Same purchase snapshot as Json_8001 without signature data: store state, product and tab IDs,
/// price, charge code, name and receipt come from RechargePurchase at construction, and today stays
/// 0 unless assigned later.
/// </summary>
public class Json_8002 : UnityJsonDataHeader
{
	public int storeVer;
	public int eventFlag;
	public int productID;
	public int tabID;
	public int charge;
	public string chargeCode;
	public string chargeStr;	
	public string receiptdata;
	public int today;

	public Json_8002()
	{
		this.storeVer 		= RechargePurchase.Instance.storeVer;
		this.eventFlag 		= RechargePurchase.Instance.eventFlag;
		this.productID 		= RechargePurchase.Instance.miBuyProductID;
		this.tabID 			= RechargePurchase.Instance.miBuyTabID;
		this.charge 		= RechargePurchase.Instance.miBuyPrice;
		this.chargeCode 	= RechargePurchase.Instance.msBuyChargeCode;
		this.chargeStr 		= RechargePurchase.Instance.msBuyName;		
		this.receiptdata 	= RechargePurchase.Instance.msBuyReceiptdata;		
	}
}
