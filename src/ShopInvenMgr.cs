/*
 * Runs the shop and inventory screens and package purchases from one scene object. Opening the
 * shop waits for the network lock and requests the package list; SetPackageList stores that list
 * and loads the shop prefab. Opening the inventory first fetches the sell ratio, and
 * OnReturnSellRatio then loads the inventory prefab. currnetView records which screen is up and
 * decides where Hide, ReShow and the recharge calls go. A purchase runs BuyPackage, then
 * PackagePurchaseOK, then repeated NextGetItemPackage calls that show the rod, line and lure in
 * turn, with blockPanel shown while a request is pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

public class ShopInvenMgr : MonoBehaviour
{
    /// <summary>
    /// Echoed in outgoing requests and refreshed from each 6016 reply that SetPackageList handles.
    /// </summary>
    public int storeVer;
    public int eventFlag;
    
	public int buyPackageID;
    private int m_iBuyPackageIndex;
    /// <summary>
    /// Step counter for NextGetItemPackage: -1 before the first item, then 0 rod, 1 line, 2 lure.
    /// </summary>
    private int m_iGetPackageItem;
    public List<PackageData> packageList = new List<PackageData>();

    /// <summary>
    /// Tab to open once the shop or inventory prefab has been built, since that happens in a later
    /// reply.
    /// </summary>
    private int m_iOpenShopTab;

    private GameObject goFishingShop;
    private GameObject goInven;

    /// <summary>
    /// When true, CloseAll does nothing and CloseShop keeps an open shop.
    /// </summary>
    public bool ISCanNotCloseStore;

    
    /// <summary>
    /// NONE, SHOP or INVEN; CloseAll resets it to NONE and CloseShop falls back to INVEN when the
    /// inventory object still exists.
    /// </summary>
    private ShopInvenMgr.ViewNum currnetView;

    public enum ViewNum
    {
        NONE,
        SHOP,
        INVEN,
    }

    public int selectShopRodID;
    public int selectShopLineID;
    public int selectShopLureID;

    public int buy_info_type;
    public long buy_info_rIndex;

    /// <summary>
    /// Set only by a successful 5021 reply in OnReturnSellRatio.
    /// </summary>
    public float sellEquipmentRatio;

    /// <summary>
    /// Kept after the reply so each NextGetItemPackage call can read the granted IDs and counts.
    /// </summary>
    private Result_6018 buyPackageResult;

    private static ShopInvenMgr sInstance = null;

    public static ShopInvenMgr Instance
    {
        get
        {
            // Cached after the first successful lookup; until one is found, each access searches
            // the scene again and may return null.
            if (sInstance == null)
            {
                sInstance = FindObjectOfType(typeof(ShopInvenMgr)) as ShopInvenMgr;
            }
            return sInstance;
        }
    }

    public bool IsActive
    {
        get
        {
            if (currnetView == ViewNum.NONE)
                return false;
            return true;
        }
    }


    void Awake()
    {
        currnetView = ShopInvenMgr.ViewNum.NONE;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Activates this object and the first root group, then fetches the list; the shop itself is
    /// built later in SetPackageList.
    /// </summary>
    public void ShowShop(int kind)
    {
        Player player = Player.Instance();

        RF2UI_Control.instance().facebook_json.GetShopPriceInfo(1);
        this.gameObject.SetActive(true);

        if (RF2UI_Control.instance().Root_grp[0].activeSelf == false)
            RF2UI_Control.instance().Root_grp[0].SetActive(true);

        m_iOpenShopTab = kind;
        StartCoroutine(GetPackageList());
    }

    public void ShowMyInven(int kind)
    {
        m_iOpenShopTab = kind;
        RF2UI_Control.instance().blockPanel.SetActive(true);
        // The inventory opens only in OnReturnSellRatio, after the sell ratio arrives.
        RF2UI_Control.instance().facebook_json.SetJsonData(5021, true, OnReturnSellRatio);
    }

    /// <summary>
    /// Each Change* method refreshes whichever screen is current, then always updates the battle
    /// scene skin, even when no screen is open.
    /// </summary>
    public void ChangeCurrentRodInfo()
    {
        if (currnetView == ViewNum.SHOP)
            FishingShop.Instance.ReflashItemInfo();
        else if (currnetView == ViewNum.INVEN)
            MyInven.Instance.ReflashItemInfo();

        RF2UI_Control.instance().ChangeBattleScene_ItemSkin();
    }

    public void ChangeCurrentLineInfo()
    {
        if (currnetView == ViewNum.SHOP)
            FishingShop.Instance.ReflashItemInfo();
        else if (currnetView == ViewNum.INVEN)
            MyInven.Instance.ReflashItemInfo();

        RF2UI_Control.instance().ChangeBattleScene_ItemSkin();
    }

    public void ChangeCurrentLureInfo()
    {
        if (currnetView == ViewNum.SHOP)
            FishingShop.Instance.ReflashItemInfo();
        else if (currnetView == ViewNum.INVEN)
            MyInven.Instance.ReflashItemInfo();

        RF2UI_Control.instance().ChangeBattleScene_ItemSkin();
    }

    public void ChangeCurrentReelInfo()
    {
        if (currnetView == ViewNum.SHOP)
            FishingShop.Instance.ReflashItemInfo();
        else if (currnetView == ViewNum.INVEN)
            MyInven.Instance.ReflashItemInfo();

        RF2UI_Control.instance().ChangeBattleScene_ItemSkin();
    }

    public void CloseShop()
    {
        if (goFishingShop != null)
        {
            // A locked store returns before currnetView is touched, leaving the view unchanged.
            if (ISCanNotCloseStore == true)
            {
                return;
            }
            Destroy(goFishingShop);
            goFishingShop = null;
        }

        if (goInven != null)
            currnetView = ShopInvenMgr.ViewNum.INVEN;
        else
            currnetView = ShopInvenMgr.ViewNum.NONE;
    }

    public void GoRecharge()
    {
        if (currnetView == ViewNum.SHOP)
        {
            if (goFishingShop != null)
            {
                goFishingShop.GetComponent<FishingShop>().GoRecharge();
            }
        }
        else if (currnetView == ViewNum.INVEN)
        {
            if (goInven != null)
            {
                goInven.GetComponent<MyInven>().GoRecharge();
            }
        }
    }

    public void BackFromRecharge()
    {
        if (currnetView == ViewNum.SHOP)
        {
            if (goFishingShop != null)
            {
                goFishingShop.GetComponent<FishingShop>().BackFromRecharge();
            }
        }
        else if (currnetView == ViewNum.INVEN)
        {
            if (goInven != null)
            {
                goInven.GetComponent<MyInven>().BackFromRecharge();
            }
        }
    }

    /// <summary>
    /// Hide and ReShow only toggle activity, so the screen's state survives; they act only on the
    /// object for the current view.
    /// </summary>
    public void Hide()
    {
        if (currnetView == ViewNum.SHOP)
        {
            if (goFishingShop != null)
            {
                goFishingShop.SetActive(false);
            }
        }
        else if (currnetView == ViewNum.INVEN)
        {
            if (goInven != null)
            {
                goInven.SetActive(false);
            }
        }
    }

    public void ReShow()
    {
        if (currnetView == ViewNum.SHOP)
        {
            if (goFishingShop != null)
            {
                goFishingShop.SetActive(true);
            }
        }
        else if (currnetView == ViewNum.INVEN)
        {
            if (goInven != null)
            {
                goInven.SetActive(true);
            }
        }
    }

    public void CloseAll()
    {
        // Closing needs every check to pass: the store lock off, no network lock, and the
        // inventory agreeing to close; otherwise nothing changes.
        if (ISCanNotCloseStore == true)
        {
            return;
        }

        if (RF2UI_Control.instance().facebook_json.getNetworkLocks() == true)
        {
            return;
        }
        if (goInven != null && MyInven.Instance.IsPossClose() == false)
            return;
        if (goFishingShop != null)
        {
            Destroy(goFishingShop);
            goFishingShop = null;
        }

        if (goInven != null)
        {
            Destroy(goInven);
            goInven = null;
        }

        currnetView = ShopInvenMgr.ViewNum.NONE;

        RF2UI_Control.instance().CloseShopInven();
    }

    public void SetTackleBoxPrice(int mIndex, int mSales, int mBucks)
    {
    }

    public void TackleBoxPurchaseOK_030()
    {
    }

    public void TackleBoxPurchaseOK()
    {
    }

    public void SetBuyInfo(int equip_type, long rIndex)
    {
        buy_info_type = equip_type;
        buy_info_rIndex = rIndex;
    }

    IEnumerator GetPackageList()
    {
        RF2UI_Control.instance().blockPanel.SetActive(true);
        RF2Facebook_Json sender = RF2UI_Control.instance().facebook_json;
        // Waits frame by frame while getNetworkLocks is true, then sends request 6016 with no
        // callback.
        while (sender.getNetworkLocks() == true)
            yield return null;

        sender.SetJsonData(6016, false, null);
    }

    public void SetPackageList(string wwwdata)
    {
        Result_6016 result = JsonFx.Json.JsonReader.Deserialize<Result_6016>(wwwdata);

        // ERROR shows a popup. SUCCESS and -1 both open the shop, but only SUCCESS replaces
        // packageList; -1 keeps the old list yet still reads storeVer and eventFlag, so data must
        // be present then. Any other code just clears blockPanel.
        if (result.ret == Result_err.ERROR)
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
        }
        else if (result.ret == Result_err.SUCCESS || result.ret == -1)
        {
			if (result.ret == Result_err.SUCCESS) {
                if (packageList != null)
                {
                    packageList.Clear();
                    packageList = null;
                }

				packageList = result.data.packageStoreList;
			}

		    storeVer  = result.data.storeVer; 		
		    eventFlag = result.data.eventFlag;

            RF2UI_Control.instance().SetOffBackground();
            goFishingShop = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "Fishing_Shop");
            goFishingShop.transform.parent = this.transform;
            // Vector2.zero converts to a Vector3 with z 0, centring the shop under this object.
            goFishingShop.transform.localPosition = Vector2.zero;
            goFishingShop.transform.localScale = new Vector3(1f, 1f, 1f);
            currnetView = ShopInvenMgr.ViewNum.SHOP;
            // Opens the tab chosen by ShowShop, or the one saved by PackagePurchaseOK on a -1
            // reply.
            goFishingShop.GetComponent<FishingShop>().ChangeShopTab(m_iOpenShopTab);
        }
        RF2UI_Control.instance().blockPanel.SetActive(false);
    }

    /// <summary>
    /// The balance is checked locally first; if it is short no request is sent and the recharge
    /// prompt appears.
    /// </summary>
    public void BuyPackage(int packageIndex)
    {
        // packageIndex must be a valid index into packageList, which SetPackageList fills.
        int needBucks = packageList[packageIndex].bucks;

        if (Player.Instance().Change_Bucks(-needBucks))
        {
            // The index and buyPackageID change only when Change_Bucks returns true, so a refused
            // purchase leaves the previous ID in place.
            m_iBuyPackageIndex = packageIndex;

            buyPackageID = packageList[m_iBuyPackageIndex].packageID;

            RF2UI_Control.instance().blockPanel.SetActive(true);
            RF2Facebook_Json sender = RF2UI_Control.instance().facebook_json;
            sender.SetJsonData(6018, false, null);
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(4, RF2UI_Popup_Control.PopupType.PB_YESNO);
        }
    }
	
    public void PackagePurchaseOK(string wwwdata)
    {
        if (buyPackageResult != null)
        {
            buyPackageResult = null;
        }
        buyPackageResult = JsonFx.Json.JsonReader.Deserialize<Result_6018>(wwwdata);

        RF2UI_Control.instance().blockPanel.SetActive(false);

        if (buyPackageResult.ret == Result_err.SUCCESS)
        {
            Player player = Player.Instance();
            // The server's balances replace the local ones.
            player.GetTempCoins = buyPackageResult.data.myCoin;
            player.GetTempBucks = buyPackageResult.data.myBucks;
            

            // The three grants are added as equipment types 0, 1 and 2; only the lure passes a
            // count.
            RF2UI_Control.instance().facebook_json.Equip_List_Add(0, buyPackageResult.data.rod_id, buyPackageResult.data.rod_index, 0);
            RF2UI_Control.instance().facebook_json.Equip_List_Add(1, buyPackageResult.data.line_id, buyPackageResult.data.line_index, 0);
            RF2UI_Control.instance().facebook_json.Equip_List_Add(2, buyPackageResult.data.lure_id, buyPackageResult.data.lure_index, buyPackageResult.data.lure_count);

            // Starts at -1 so the NextGetItemPackage call below advances to 0 and shows the rod
            // first.
            m_iGetPackageItem = -1;
            GoRecharge();
            NextGetItemPackage();
        }
        else if (buyPackageResult.ret == Result_err.ERROR)
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
        }
        else if (buyPackageResult.ret == 2)
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
        }
		else if (buyPackageResult.ret == -1) {
            m_iOpenShopTab = goFishingShop.GetComponent<FishingShop>().GetCurrentTab();
			CloseShop();
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
			StartCoroutine(GetPackageList());
		}
    }

    public void NextGetItemPackage()
    {
        // Each call advances one step: 0 shows the rod with plus_rod_coin, 1 the line with
        // plus_line_coin, 2 the lure with lure_count, and 3 or later restores the screen and shows
        // the final popup.
        m_iGetPackageItem++;
        if (m_iGetPackageItem == 0)
        {
            int itemId = buyPackageResult.data.rod_id;
            GetItemUI.Instance.GetItem(itemId, buyPackageResult.data.plus_rod_coin, true);
        }
        else if (m_iGetPackageItem == 1)
        {
            int itemId = buyPackageResult.data.line_id;
            GetItemUI.Instance.GetItem(itemId, buyPackageResult.data.plus_line_coin, true);
        }
        else if (m_iGetPackageItem == 2)
        {
            int itemId = buyPackageResult.data.lure_id;
            int count = buyPackageResult.data.lure_count;
            GetItemUI.Instance.GetItem(itemId, count, true);
        }
        else
        {
            BackFromRecharge();
            RF2UI_Control.instance().popup_control.SetEquipBuyType(0, 1);
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(40, RF2UI_Popup_Control.PopupType.PB_OK);
        }
    }

    /// <summary>
    /// Lure IDs from 337 up count as bucks items; for rods only 116 does, and for lines only 216.
    /// </summary>
    public bool IsBucksBuyLure(int lureID)
    {
        if (lureID >= 337)
            return true;

        return false;
    }

    public bool IsBucksBuyRod(int rodID)
    {
		switch(rodID) {
		case 116:
			return true;
		}
		return false;
    }

    public bool IsBucksBuyLine(int lineID)
    {
		switch(lineID) {
		case 216:
			return true;
		}
		return false;
    }

    void OnReturnSellRatio(string wwwdata)
    {
        // blockPanel is cleared first, so a failed reply leaves the inventory unopened and the
        // view unchanged.
        RF2UI_Control.instance().blockPanel.SetActive(false);
        Result_5021 result = JsonFx.Json.JsonReader.Deserialize<Result_5021>(wwwdata);
        if (result.ret == Result_err.SUCCESS)
        {
            // The percent becomes a fraction: a ratio of 70 gives 0.7.
            sellEquipmentRatio = ((float)result.data.ratio * 0.01f);

            if (RF2UI_Control.instance().Root_grp[0].activeSelf == false)
                RF2UI_Control.instance().Root_grp[0].SetActive(true);

            RF2UI_Control.instance().SetOffBackground();
            goInven = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "My_Inven");
            goInven.transform.parent = this.transform;
            goInven.transform.localPosition = Vector2.zero;
            goInven.transform.localScale = new Vector3(1f, 1f, 1f);
            goInven.GetComponent<MyInven>().ChangeInvenTab(m_iOpenShopTab);
            currnetView = ShopInvenMgr.ViewNum.INVEN;
        }
    }
}
