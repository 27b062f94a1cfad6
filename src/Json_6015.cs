/// <summary>
/// Request body carrying RechargePurchase's current store version and event flag.
/// </summary>
public class Json_6015 : UnityJsonDataHeader
{
	public int storeVer;
	public int eventFlag;
	
	public Json_6015()
	{
		this.storeVer = RechargePurchase.Instance.storeVer;
		this.eventFlag = RechargePurchase.Instance.eventFlag;
	}
}
