using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// The recharge (currency shop) window. The product list comes from the server (6015) and is
/// shown one tab at a time as BucksShopItem rows. Bucks products are bought on the server (6017);
/// cash products go through the platform store (Support.PurchaseItem, started by
/// RF2UI_Control.BuyBucks/BuyMembership) and are granted only when the server accepts the receipt
/// (8001 Android / 8002 iOS). The request DTOs read the public fields below when they are built.
/// </summary>
public class RechargePurchase : MonoBehaviour
{
	public int storeVer;
	public int eventFlag;

	// 6017: bucks product being bought
	public int Purchase_productID;
	public int Purchase_tapID;

	// 8001 / 8002: cash product being bought and its store receipt
	public int miBuyProductID;
	public int miBuyTabID;
	public int miBuyPrice;
	public string msBuyChargeCode;
	public string msBuyName;
	public string msBuyReceiptdata;
	public string Signdata;

	public GameObject goRechargeWindow;
	public UIGrid ItemGrid;
	public GameObject BucksShopItem_prefab;

	private List<BucksShopData> shopList = new List<BucksShopData>();
	private List<BucksShopItem> itemList = new List<BucksShopItem>();

	private int m_iOpenTab;
	private int m_iEnergyBuyCount;
	private int m_iEnergyBuyCountMax;

	private int m_iBuyPrice;
	private bool bWaitConfirm;

	private bool bWaitStore;
	private int m_iStoreIndex;

	private static RechargePurchase sInstance = null;

	/// <summary>
	/// Finds the controller in the scene on first use and caches it.
	/// </summary>
	public static RechargePurchase Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = FindObjectOfType(typeof(RechargePurchase)) as RechargePurchase;
			}
			return sInstance;
		}
	}

	/// <summary>
	/// Products of the last 6015 reply, every tab.
	/// </summary>
	public List<BucksShopData> ShopList
	{
		get { return shopList; }
	}

	public bool IsActive
	{
		get { return goRechargeWindow.activeSelf; }
	}

	/// <summary>
	/// Waits for the platform store to finish a cash purchase, then sends its receipt to the
	/// server. Nothing is granted here; PurchaseCashItemComplete applies the server's answer.
	/// </summary>
	void Update()
	{
		if (!bWaitStore)
			return;

		if (Support.GetPurchaseState() != 3)
			return;

		bWaitStore = false;

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			msBuyReceiptdata = GlobalData.Instance().IosReceiptData;
		}
		else
		{
			string[] data = Support.GetPurchaseData(m_iStoreIndex);
			if (data != null && data.Length > 0)
			{
				msBuyReceiptdata = data[0];
				if (data.Length > 1)
					Signdata = data[1];
			}
		}

		RF2UI_Control.instance().blockPanel.SetActive(true);
		RF2UI_Control.instance().facebook_json.SendBuyCompleteCashItem();
	}

	/// <summary>
	/// Hands a cash product to the platform store. storeIndex is the store's product index (the
	/// same index GetCashPrice reads).
	/// </summary>
	public void StartCashPurchase(int storeIndex, int productID, int tabID, int price, string productName)
	{
		miBuyProductID = productID;
		miBuyTabID = tabID;
		miBuyPrice = price;
		msBuyName = productName;
		msBuyChargeCode = Support.GetItemCostNameADX(storeIndex);
		msBuyReceiptdata = string.Empty;
		Signdata = string.Empty;

		m_iStoreIndex = storeIndex;
		bWaitStore = true;
		Support.PurchaseItem(storeIndex);
	}

	public void OpenRecharge(int tab)
	{
		m_iOpenTab = tab;
		goRechargeWindow.SetActive(true);
		ShopInvenMgr.Instance.GoRecharge();

		GetRequestItem();
		RF2UI_Control.instance().blockPanel.SetActive(true);
		RF2UI_Control.instance().facebook_json.SetJsonData(6015, false, null);
	}

	public void CloseRecharge()
	{
		goRechargeWindow.SetActive(false);
		ShopInvenMgr.Instance.BackFromRecharge();
	}

	/// <summary>
	/// Asks the platform store for its product list, so GetCashPrice has prices to return.
	/// </summary>
	public void GetRequestItem()
	{
		Support.RequestItem();
	}

	public string GetCashPrice(int nIndex)
	{
		return Support.GetItemCostName(nIndex);
	}

	/// <summary>
	/// Reply to 6015: the product list of every tab.
	/// </summary>
	public void SetShopList(string wwwData)
	{
		RF2UI_Control.instance().blockPanel.SetActive(false);

		Result_6015 result = JsonReader.Deserialize<Result_6015>(wwwData);
		if (result.ret != Result_err.SUCCESS)
		{
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
			return;
		}

		storeVer = result.data.storeVer;
		eventFlag = result.data.eventFlag;
		m_iEnergyBuyCount = result.data.energyBuyCount;
		m_iEnergyBuyCountMax = result.data.energyBuyCountMax;

		shopList = result.data.bucksStoreList;
		if (shopList == null)
			shopList = new List<BucksShopData>();
		shopList.Sort(delegate(BucksShopData a, BucksShopData b) { return a.orderNum.CompareTo(b.orderNum); });

		ShowTab(m_iOpenTab);
	}

	void ShowTab(int tab)
	{
		m_iOpenTab = tab;

		for (int i = 0; i < itemList.Count; i++)
		{
			Destroy(itemList[i].gameObject);
		}
		itemList.Clear();

		for (int i = 0; i < shopList.Count; i++)
		{
			if (shopList[i].tabID != tab)
				continue;

			BucksShopItem item = NGUITools.AddChild(ItemGrid.gameObject, BucksShopItem_prefab).GetComponent<BucksShopItem>();
			item.SetInfo(shopList[i]);
			item.SetTodayRemain(m_iEnergyBuyCountMax - m_iEnergyBuyCount);
			itemList.Add(item);
		}
		ItemGrid.repositionNow = true;
	}

	/// <summary>
	/// Texts of the rows come from the current language, so the open tab is rebuilt.
	/// </summary>
	public void ChangeLang_RechargePurchase()
	{
		if (IsActive)
		{
			ShowTab(m_iOpenTab);
		}
	}

	/// <summary>
	/// A bucks product: asks for confirmation first; OnYes sends it.
	/// </summary>
	public void PurchaseItemByBucks(int m_iProductID, int m_iTabID, int m_iPrice)
	{
		Purchase_productID = m_iProductID;
		Purchase_tapID = m_iTabID;
		m_iBuyPrice = m_iPrice;
		bWaitConfirm = true;

		RF2UI_Control.instance().popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_YESNO, RF2UI_Control.instance().m_SourceTextData.Get_Purchase());
	}

	/// <summary>
	/// Answer of the general popup while this window is open. Only a pending bucks purchase is
	/// answered: the bucks are checked locally and the purchase is sent to the server, which
	/// returns the new balances (PurchaseComplete).
	/// </summary>
	public void OnYes(bool flag)
	{
		if (!bWaitConfirm)
			return;

		bWaitConfirm = false;
		if (!flag)
			return;

		if (Player.Instance().Change_Bucks(-m_iBuyPrice))
		{
			RF2UI_Control.instance().blockPanel.SetActive(true);
			RF2UI_Control.instance().facebook_json.SetJsonData(6017, false, null);
		}
		else
		{
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(4, RF2UI_Popup_Control.PopupType.PB_YESNO);
		}
	}

	/// <summary>
	/// Reply to 6017 (bucks product). The server balances are applied after the OK effect.
	/// </summary>
	public void PurchaseComplete(string wwwData)
	{
		RF2UI_Control.instance().blockPanel.SetActive(false);

		Result_6017 result = JsonReader.Deserialize<Result_6017>(wwwData);
		if (result.ret != Result_err.SUCCESS)
		{
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
			return;
		}

		Player player = Player.Instance();
		player.GetTempBucks = result.data.myBucks;
		player.GetTempCoins = result.data.myCoin;
		player.Energy = result.data.myEnergy;
		player.SetEnergyAlarm();

		m_iEnergyBuyCount = result.data.energyBuyCount;
		for (int i = 0; i < itemList.Count; i++)
		{
			itemList[i].SetTodayRemain(m_iEnergyBuyCountMax - m_iEnergyBuyCount);
		}

		RF2UI_Control.instance().popup_control.SetBuyKind(1);
		RF2UI_Control.instance().popup_control.ShowGeneralPopup(40, RF2UI_Popup_Control.PopupType.PB_OK);
	}

	/// <summary>
	/// Reply to 8001/8002: the server checked the store receipt. Only then are the bucks and the
	/// membership applied and the store transaction finished.
	/// </summary>
	public void PurchaseCashItemComplete(string wwwData)
	{
		RF2UI_Control.instance().blockPanel.SetActive(false);

		Result_8001 result = JsonReader.Deserialize<Result_8001>(wwwData);
		if (result.ret != Result_err.SUCCESS)
		{
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
			return;
		}

		Player player = Player.Instance();
		player.Bucks = result.data.bucks;
		player.GetTempBucks = result.data.bucks;

		RF2UI_Control.instance().MemberShipGrp.SetVip(result.data.isMember == 1, result.data.memberEndTime, result.data.memberFreeEndTime);
		player.VipRemainDays = result.data.remainDay;
		if (result.data.vipMax == 7) player.VipEnergy = 50;
		else if (result.data.vipMax == 30) player.VipEnergy = 100;

		Support.EndPurchase();
		GlobalData.Instance().ReleaseIOSReceiptData();

		if (RF2UI_Control.instance().popup_control.popup_Membership.gameObject.activeSelf)
		{
			RF2UI_Control.instance().popup_control.popup_Membership.ChangePopupAfterBuy();
		}
		RF2UI_Control.instance().popup_control.ShowGeneralPopup(40, RF2UI_Popup_Control.PopupType.PB_OK);
	}
}
