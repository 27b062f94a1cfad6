/// <summary>
/// Request body that, when constructed, copies the pending purchase from RechargePurchase: store
/// version, event flag, product and tab IDs, price, charge code, name, receipt and signature data.
/// The constructor never sets today, so it stays 0 unless assigned afterwards.
/// </summary>
public class Json_8001 : UnityJsonDataHeader{
	public int storeVer;
	public int eventFlag;
	public int productID;
	public int tabID;
	public int charge;
	public string chargeCode;
	public string chargeStr;	
	public string receiptdata;
	public string signdata;	
	public int today;
	
	public Json_8001()
	{
		this.storeVer 		= RechargePurchase.Instance.storeVer;
		this.eventFlag 		= RechargePurchase.Instance.eventFlag;
		this.productID 		= RechargePurchase.Instance.miBuyProductID;
		this.tabID 			= RechargePurchase.Instance.miBuyTabID;
		this.charge 		= RechargePurchase.Instance.miBuyPrice;
		this.chargeCode 	= RechargePurchase.Instance.msBuyChargeCode;
		this.chargeStr 		= RechargePurchase.Instance.msBuyName;
		
		this.receiptdata 	= RechargePurchase.Instance.msBuyReceiptdata;
		this.signdata 		= RechargePurchase.Instance.Signdata;
	}
}
