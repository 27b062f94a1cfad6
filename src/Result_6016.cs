/*
 * Defines the package-store request bodies and their replies. Requests 6016 and 6018 copy storeVer
 * and eventFlag from ShopInvenMgr.Instance when they are constructed. The 6016 reply lists
 * PackageData entries together with new version values.
 */
using System.Collections.Generic;
using JsonFx.Json;

public class Json_6016 : UnityJsonDataHeader
{
	public int storeVer;
	public int eventFlag;
	
	/// <summary>
	/// Needs a ShopInvenMgr in the scene; Instance is null otherwise and this constructor throws.
	/// </summary>
	public Json_6016()
	{
		storeVer = ShopInvenMgr.Instance.storeVer;
		eventFlag = ShopInvenMgr.Instance.eventFlag;
	}
}


public class Json_6018 : UnityJsonDataHeader
{
    public int storeVer;
    public int eventFlag;
    public int packageID;

    public Json_6018() : base()
    {
        storeVer = ShopInvenMgr.Instance.storeVer;
        eventFlag = ShopInvenMgr.Instance.eventFlag;
        // Read at construction, so BuyPackage assigns buyPackageID before it calls
        // SetJsonData(6018).
        packageID = ShopInvenMgr.Instance.buyPackageID;
    }
}



/// <summary>
/// An ID of 0 or less marks an item the package lacks; PackageInner skips it.
/// </summary>
public class PackageData
{
    public int packageID;
    public string packageName;
    public int rodID;
    public int lineID;
    public int lureID;
    public int lureCount;
    public int bucks;
    public int eventBucks;
    public int sale;
}

public class Result_6016 : Result_JsonBase
{
    public Result_6016_Inner data;

    public class Result_6016_Inner
    {
        public List<PackageData> packageStoreList;
		public int storeVer; 		 
		public int eventFlag; 
    }
}

public class Result_6018 : Result_JsonBase
{
    public Result_6018_Inner data;

    public class Result_6018_Inner
    {
        public int myBucks;
        public int myCoin;
        public int rod_id;
        public long rod_index;
        public int line_id;
        public long line_index;
        public int lure_id;
        public long lure_index;
        public int lure_count;
        public int plus_rod_coin;
        public int plus_line_coin;
    }
}
