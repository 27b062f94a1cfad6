using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The UI hub on the persistent "NGUI_UI" object, reached as RF2UI_Control.instance(). It holds the
/// Inspector references of the shared screens (Root_grp roots: 0 shop background, 1 battle gauge,
/// 7 map select, 8 prepare, 11 fish tank, 12 battle result, 13 tournament), the text tables, the
/// network layer and the popup controller, and opens and closes those screens for the rest of the
/// game.
/// </summary>
public class RF2UI_Control : MonoBehaviour
{
	//==========================================================================
	// Inspector references
	//==========================================================================
	public RF2Facebook_Json facebook_json;
	public RF2UI_Popup_Control popup_control;
	public UI_SystemFont m_UI_SystemFont;
	public SourceTextData m_SourceTextData;

	public GameObject[] Root_grp;
	public GameObject[] Root_Btn_grp;
	public GameObject UI_Root_prefab_Popup;
	public GameObject blockPanel;
	public GameObject PlayerInfoPoint;

	public GameObject UpUI_grp;
	public GameObject MapSelectButton_grp;
	public GameObject BattleButton_grp;

	public Class_BattleResult_grp BattleResult_grp;
	public Class_TensionGauge_grp TensionGague_grp;
	public Class_FishTank_grp FishTank_grp;
	public Class_SelectMap_grp SelectMap_grp;
	public Class_Prepare_grp Prepare_grp;
	public Class_Bufficon_grp Bufficon_grp;
	public Class_Satus_grp Satus_grp;

	public GameObject[] Buff_Middle_grp;
	public ItemBuffIcon[] BuffIconView_Grp;
	public FishPrf FishPrf;
	public GameObject mReelData;
	public UnityEngine.Object[] reel_pref_org;
	public UIFont[] Rank_Font;
	public Texture Facebook_notImage;

	public VFX_GetReward VFX_GetReward_Coin;
	public VFX_GetReward VFX_GetReward_Bucks;
	public VFX_GetReward VFX_GetReward_Energy;
	public VFX_GetReward VFX_GetReward_Exp;
	public VFX_MeterFlickAction MeterFlickAction;
	public GameObject SwipeNew_grp;

	public SelectMapControl_New selectMapControl;
	public SelectMapControl selectMapControl_old;
	public MemberShipMgr MemberShipGrp;
	public TournamentMgr tournamentMgr;
	public SpotAlbumQuestMgr spotAlbumQuestt_Mgr;
	public FriendEvent firend_Manager;
	public DailyBonusEvent mDailyBonusEvent;
	public GameObject FishAlbum_prefab;
	public GameObject PlayerInfo_prefab;

	public RankQuestManager rankQuest_Mamanger = new RankQuestManager();
	public DailyMissionEvent mDailyMissionEvent = new DailyMissionEvent();

	/// <summary>Rank needed to open each normal / expert map (0-based rank, as Player.Rank).</summary>
	public int[] aRequireRank;
	public int[] aRequireRankEx;

	/// <summary>Energy a trip costs, by SelectMapControl_New.SpendEnergyCode (filled by 4000).</summary>
	public int[] spendEnergy = new int[4];

	/// <summary>On while the set-the-hook (flick gauge) rules are used in battle.</summary>
	public bool SetTheHookSetting;

	//==========================================================================
	// State shared with the rest of the game
	//==========================================================================
	[NonSerialized] public bool m_bBlockCheck;
	[NonSerialized] public bool m_bIdleZoomOut;
	[NonSerialized] public bool m_bIsTournament;
	[NonSerialized] public bool m_bRechargeFromFail;
	[NonSerialized] public int m_iBattle_Result_index;
	[NonSerialized] public int m_iIndeicateQKind;
	[NonSerialized] public bool bResultEnd;
	[NonSerialized] public bool bCheck_Energy;
	[NonSerialized] public bool bShowSpecialDailyPopup;
	[NonSerialized] public bool isLoadGooglePopup;
	[NonSerialized] public bool ShowHowTo;

	[NonSerialized] public List<AlbumRankingData> AlbumRankingList;
	[NonSerialized] public Result_7303 champsTopRanker;
	[NonSerialized] public TournamentData CurrentTournament;
	[NonSerialized] public List<TournamentData> TournamentList = new List<TournamentData>();
	[NonSerialized] public List<TournamentData> TournamentResultList = new List<TournamentData>();
	[NonSerialized] public List<TournamentPrizeData> TournamentPrizeList = new List<TournamentPrizeData>();
	[NonSerialized] public TournamentRankData TournamentRanking;

	private long m_lFaceBookUserID;
	private string m_strFaceBookFriendsID = string.Empty;
	private string m_strUserFirstName = string.Empty;

	private bool m_bShowDaily;
	private bool m_bClickNewRecord;
	private int m_iSelectTackleBoxIndex;
	private int m_iAquaFishTankIndex = -1;

	/// <summary>Recharge prices from 4008, by tab (1 coins 1000600+, 2 consumables 1000700+, 3 energy 1000610+).</summary>
	private int[][] m_iRechargeSales = { new int[0], new int[6], new int[18], new int[6] };
	private int[][] m_iRechargePrice = { new int[0], new int[6], new int[18], new int[6] };
	private int[] m_iRechargeOrder = new int[18];

	private GameObject m_goFishAlbum;
	private GameObject m_goPlayerInfo;

	private static RF2UI_Control inst = null;

	/// <summary>
	/// Looks the hub up on first use and caches it for later calls.
	/// </summary>
	public static RF2UI_Control instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(RF2UI_Control)) as RF2UI_Control;
		}
		return inst;
	}

	/// <summary>
	/// The texts load in the language saved in the settings (the default one until one is chosen).
	/// </summary>
	void Awake()
	{
		ChangeLanuage(EncryptedPlayerPrefs.GetInt("APPLanguage", GlobalData.AppLanguage));
		// The catch result's camera fade is there before the first lift whitens the screen with it.
		BattleResult_grp.iTween_Result_fish.FirstAwake();
	}

	void OnDestroy()
	{
		inst = null;
	}

	/// <summary>
	/// Called by GameMain.ChangeScene before the next scene loads: the windows of the scene being
	/// left are closed and the per-scene flags cleared.
	/// </summary>
	public void init()
	{
		SelectMapControl mapControl = FindObjectOfType(typeof(SelectMapControl)) as SelectMapControl;
		if (mapControl != null)
		{
			mapControl.EndUI();
		}

		Root_grp[0].SetActive(false);
		Root_grp[8].SetActive(false);
		Root_grp[11].SetActive(false);
		Root_grp[12].SetActive(false);
		Root_grp[13].SetActive(false);
		blockPanel.SetActive(false);

		m_bRechargeFromFail = false;
		m_iBattle_Result_index = 0;
		bResultEnd = false;
	}

	#region Social account
	//==========================================================================
	public long GetFaceBookUserID_Long
	{
		get { return m_lFaceBookUserID; }
	}

	public string GetFaceBookFriendsID_str_grp
	{
		get { return m_strFaceBookFriendsID; }
	}

	public string GetUserFirstName
	{
		get { return m_strUserFirstName; }
	}

	public void SetFaceBookUserID_Long(string userid)
	{
		long.TryParse(userid, out m_lFaceBookUserID);
	}

	/// <summary>
	/// Friends as "count|id,id,...".
	/// </summary>
	public void SetFaceBookFriendsID_Long(string friends)
	{
		m_strFaceBookFriendsID = friends;
	}

	public void SetUserFirstName(string first_name)
	{
		m_strUserFirstName = first_name;
	}

	/// <summary>
	/// Loads the Facebook pictures of the player and the friends into the FriendID cache.
	/// </summary>
	public void GetFaceBookFriendsTextureMy()
	{
		if (m_lFaceBookUserID > 0)
		{
			StartCoroutine(LoadFacebookPicture(m_lFaceBookUserID.ToString()));
		}

		int split = m_strFaceBookFriendsID.IndexOf('|');
		if (split < 0)
			return;

		string[] ids = m_strFaceBookFriendsID.Substring(split + 1).Split(',');
		for (int i = 0; i < ids.Length; i++)
		{
			if (ids[i].Length > 0)
				StartCoroutine(LoadFacebookPicture(ids[i]));
		}
	}

	IEnumerator LoadFacebookPicture(string facebookID)
	{
		string socialID = "f_" + facebookID;
		if (FriendID.GetFriendPics(socialID) != null)
			yield break;

		using (WWW www = new WWW("https://graph.facebook.com/" + facebookID + "/picture"))
		{
			yield return www;

			if (string.IsNullOrEmpty(www.error))
			{
				FriendID.AddFriendPics(socialID, www.texture);
			}
		}
	}

	/// <summary>
	/// The catch photo was posted on Facebook: the brag reward is claimed (6010).
	/// </summary>
	public void publishCallBack()
	{
		Support.StopIndicator();
		popup_control.Popup_Back.SetActive(false);
		facebook_json.Game_Brag(0);
	}

	public void SetInitClickNewRecordBool()
	{
		m_bClickNewRecord = false;
	}

	public void SendLogItemMgr(string logName, int shopIndex, int m_Equip_coin_bucks_type_i)
	{
		Analytics.Adbrix.Instance.AdbrixRetention(logName, shopIndex.ToString());
	}

	public void SendLogQuestComplete(string logName, int m_qID)
	{
		Analytics.Adbrix.Instance.AdbrixRetention(logName, m_qID.ToString());
	}
	#endregion

	#region Language
	//==========================================================================
	public void ChangeLanuage(int lang)
	{
		GlobalData.AppLanguage = lang;
		EncryptedPlayerPrefs.SetInt("APPLanguage", lang);

		m_UI_SystemFont.ChangeLangeUIFontText();
		HelpMgr.Instance().ChangeLang();
		popup_control.SetLocalizeChange(lang);
	}
	#endregion

	#region Screens of the map select scene
	//==========================================================================
	/// <summary>
	/// Shows the scene screen again after a full-screen window (shop, gacha, aquarium ...): the map
	/// select page and its buttons, or the battle buttons.
	/// </summary>
	public void ShowSelectMap()
	{
		Root_grp[7].SetActive(true);
		if (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect)
		{
			showMapSelectButton();
			ShowUpUI(true);
			if (SelectMapPanel.Instance() != null)
			{
				SelectMapPanel.Instance().SetSelectMapPage(selectMapControl.MapIndex, false);
			}
		}
		else if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle)
		{
			showBattleMapButton();
		}
	}

	/// <summary>
	/// Hides the scene screen behind a full-screen window (map select page and its buttons).
	/// </summary>
	public void SetOffBackground()
	{
		Root_grp[7].SetActive(false);
		MapSelectButton_grp.SetActive(false);
		BattleButton_grp.SetActive(false);
	}

	public void ShowUpUI(bool isShow)
	{
		UpUI_grp.SetActive(isShow);
	}

	public void showMapSelectButton()
	{
		Root_grp[7].SetActive(true);
		MapSelectButton_grp.SetActive(true);
	}

	public void showBattleMapButton()
	{
		BattleButton_grp.SetActive(true);
	}

	public void ChangeSelectMapPage(bool isNext)
	{
		if (isNext)
			selectMapControl.NextStage();
		else
			selectMapControl.PrevStage();
	}

	/// <summary>
	/// Shows the page of the current map; 1 plays the page change effect, 0 does not.
	/// </summary>
	public void SetSelectMapMode(int mode)
	{
		if (SelectMapPanel.Instance() != null)
		{
			SelectMapPanel.Instance().SetSelectMapPage(selectMapControl.MapIndex, mode == 1);
		}
	}

	/// <summary>
	/// Map open states changed (a map was bought): the shown page is redrawn.
	/// </summary>
	public void RefreshSelectMap()
	{
		SetSelectMapMode(0);
	}

	/// <summary>
	/// A map is open when the player's rank reaches its requirement or it was opened (bought).
	/// </summary>
	public bool CheckOpenMap(int mapIndex, int mapMode)
	{
		Player player = Player.Instance();
		int[] require = (mapMode == 0) ? aRequireRank : aRequireRankEx;
		int[] openState = (mapMode == 0) ? player.MapOpenState_Normal : player.MapOpenState_Ex;

		if (mapIndex < 0 || mapIndex >= require.Length || mapIndex >= openState.Length)
			return false;

		return player.Rank >= require[mapIndex] || openState[mapIndex] != 0;
	}

	/// <summary>
	/// The first map (mode*100 + index) the rank now opens that is not yet marked open, or -1.
	/// </summary>
	public int CheckMapOpen()
	{
		Player player = Player.Instance();

		for (int i = 0; i < aRequireRank.Length && i < player.MapOpenState_Normal.Length; i++)
		{
			if (player.Rank >= aRequireRank[i] && player.MapOpenState_Normal[i] == 0)
				return GlobalData.Instance().GetMapID(i, 0);
		}
		for (int i = 0; i < aRequireRankEx.Length && i < player.MapOpenState_Ex.Length; i++)
		{
			if (player.Rank >= aRequireRankEx[i] && player.MapOpenState_Ex[i] == 0)
				return GlobalData.Instance().GetMapID(i, 1);
		}
		return -1;
	}

	/// <summary>
	/// The open map (mode*100 + index) with the highest rank requirement, the one opened last.
	/// </summary>
	public int lastOpenMap()
	{
		int mapID = 0;
		int maxRequire = -1;

		for (int mode = 0; mode < 2; mode++)
		{
			int[] require = (mode == 0) ? aRequireRank : aRequireRankEx;
			for (int i = 0; i < require.Length; i++)
			{
				if (CheckOpenMap(i, mode) && require[i] >= maxRequire)
				{
					maxRequire = require[i];
					mapID = GlobalData.Instance().GetMapID(i, mode);
				}
			}
		}
		return mapID;
	}

	/// <summary>
	/// Tournament maps follow the map open rules; a closed one shows why.
	/// </summary>
	public bool CheckOpenTournamentMap(int targetMapIndex, int siteTargetMap)
	{
		if (CheckOpenMap(targetMapIndex, siteTargetMap))
			return true;

		int[] require = (siteTargetMap == 0) ? aRequireRank : aRequireRankEx;
		int unlockRank = (targetMapIndex >= 0 && targetMapIndex < require.Length) ? require[targetMapIndex] + 1 : 0;
		popup_control.NotOpenTournamentMap((Player.Instance().Rank + 1).ToString(), unlockRank.ToString());
		return false;
	}

	/// <summary>
	/// Goes fishing on the map where a daily album fish lives.
	/// </summary>
	public void goDailyAlbumMap(int targetMapIndex, int siteTargetMap)
	{
		if (DailyAlbum.Instance != null)
		{
			DailyAlbum.Instance.ClosePanel();
		}

		m_bIsTournament = false;
		selectMapControl.setState(targetMapIndex, siteTargetMap == 0);
		OnClickGoFishing(siteTargetMap);
	}

	/// <summary>
	/// Go fishing on the selected map: 0 normal, 1 expert, GoFishMode.isTournament for the
	/// tournament map TournamentMgr selected. An open map leads to the prepare window; a map the
	/// rank does not open yet offers a one-trip fee in bucks (1000799).
	/// </summary>
	public void OnClickGoFishing(int mode)
	{
		if (mode != (int)GoFishMode.isTournament)
		{
			selectMapControl.ChangeMode(mode);

			int mapIndex = selectMapControl.MapIndex;
			if (!CheckOpenMap(mapIndex, mode))
			{
				int[] price = facebook_json.result_Json_4008 == null ? null : facebook_json.result_Json_4008.GetStoreInfo_Sales_Price(1000799);
				if (price == null)
				{
					popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
					return;
				}

				int[] require = (mode == 0) ? aRequireRank : aRequireRankEx;
				int unlockRank = (mapIndex < require.Length) ? require[mapIndex] + 1 : 0;
				popup_control.ShowBucksSyncPopup(1000799, RF2UI_Popup_Control.PopupType.PB_YESNO);
				popup_control.SetGoFishing(1000799, price[1], (Player.Instance().Rank + 1).ToString(), unlockRank.ToString());
				return;
			}
		}

		ShowPrepare(0);
	}

	/// <summary>
	/// 0 opens the prepare window for the selected map; 1 refreshes the one that is open (counts
	/// and energy after a reward).
	/// </summary>
	public void ShowPrepare(int kind)
	{
		PrepareWindow prepareWindow = Prepare_grp.m_PrepareWindow;

		if (kind == 0)
		{
			SetOffBackground();
			Root_grp[8].SetActive(true);
			prepareWindow.ShowPrepareWindow();
		}
		else
		{
			prepareWindow.UpdateItemCount();
			prepareWindow.SetSpendEnergy();
		}
	}

	/// <summary>
	/// A consumable was bought while the prepare window is open.
	/// </summary>
	public void SetItemSlotCount()
	{
		Prepare_grp.m_PrepareWindow.UpdateItemCount();
	}

	/// <summary>
	/// Leaves map select for the battle map of the selected map and mode.
	/// </summary>
	public void ChangeSelectMapToBattleMap()
	{
		GameMain.Instance().SelectMap = selectMapControl.MapIndex;
		GameMain.Instance().SelectMode = selectMapControl.CURR_MODE;
		GameMain.Instance().ChangeScene(GameMain.SceneNum.Battle);
	}

	/// <summary>
	/// Tutorial path: straight to the battle map, without the prepare window.
	/// </summary>
	public void ChangeSelectMapToBattleMap_030()
	{
		ChangeSelectMapToBattleMap();
	}

	public string Get_Consumables_Info(int itemID)
	{
		return m_UI_SystemFont.GetConsumInfo(itemID);
	}

	/// <summary>
	/// Bucks price of prepare slot 0-2 (items 408-410, shop 1000700+slot).
	/// </summary>
	public int GetPrepareItemBucks(int slot)
	{
		return m_iRechargePrice[2][slot];
	}

	/// <summary>
	/// Shop index of a prepare item kind: 0-2 the boosts 408-410, 3 and 4 the quick items 417/418.
	/// </summary>
	public int GetPrepareItemNindex(int m_iItemKind)
	{
		if (m_iItemKind < 3)
			return 1000700 + m_iItemKind;
		return 1003000 + (m_iItemKind - 3);
	}

	public void Purchase_PrepareItem(int kind)
	{
		int price;
		if (kind < 3)
			price = GetPrepareItemBucks(kind);
		else if (kind == 3)
			price = Player.Instance().QuickItemPrice417;
		else
			price = Player.Instance().QuickItemPrice418;

		popup_control.ShowItemPurchasePopup(kind, GetPrepareItemNindex(kind), price);
	}

	public bool getShowDaily()
	{
		return m_bShowDaily;
	}

	public void setShowDaily(bool isShow)
	{
		m_bShowDaily = isShow;
	}

	/// <summary>
	/// At login the attendance highlight may play again for the new day.
	/// </summary>
	public void resetShowDailyBonus()
	{
		mDailyBonusEvent.resetShowBonus();
	}

	public void ShowDailyBonus()
	{
		mDailyBonusEvent.InitStartDailyBonusEvent();
		mDailyBonusEvent.ShowDailyBonus();
	}

	/// <summary>
	/// A quest result may pop up now: nothing modal is on screen and no scene is loading.
	/// </summary>
	public bool IsPossQeustCompletePop()
	{
		if (!GameMain.Instance().LoadingEnd)
			return false;
		if (blockPanel.activeSelf)
			return false;
		if (popup_control.Popup_General_Panel.Root.activeSelf || popup_control.Popup_Back.activeSelf || popup_control.IsPopupShow)
			return false;
		return true;
	}

	/// <summary>
	/// False while any window covers the scene (popups, shop, recharge, gacha, aquarium, fish tank,
	/// tournament, prepare, quest window, album, player info), so scene touches are ignored.
	/// </summary>
	public bool IsEnableEzguiTouchEvent()
	{
		if (!IsPossQeustCompletePop())
			return false;
		if (ShopInvenMgr.Instance.IsActive || RechargePurchase.Instance.IsActive)
			return false;
		if (GotchaUI.Instance != null)
			return false;
		if (AquariumUI.Instance != null && AquariumUI.Instance.IsActive())
			return false;
		if (Root_grp[8].activeSelf || Root_grp[11].activeSelf || Root_grp[13].activeSelf)
			return false;
		if (popup_control.Popup_030_Queset_Panel.Root.activeSelf)
			return false;
		if (m_goFishAlbum != null || m_goPlayerInfo != null)
			return false;
		return true;
	}

	/// <summary>
	/// The settings popup (phone or pad layout) is open.
	/// </summary>
	public bool IsSetting
	{
		get
		{
			return FindObjectOfType(typeof(Setting_Phone_Panel)) != null || FindObjectOfType(typeof(Setting_Pad_Panel)) != null;
		}
	}

	/// <summary>
	/// Buttons routed here by UIButtonMessage (prepare, fish tank, daily bonus, battle result,
	/// aquarium, a locked map's lock), told apart by the Inspector references they are; the
	/// result's other button (keep on the fish panel, OK on the item panel) by the result panel
	/// showing.
	/// </summary>
	public void OnClickBTN(GameObject go)
	{
		if (go == Prepare_grp.go_btn_gofishing)
		{
			ChangeSelectMapToBattleMap();
		}
		else if (mDailyBonusEvent != null && mDailyBonusEvent.btnMessage != null && go == mDailyBonusEvent.btnMessage.gameObject)
		{
			mDailyBonusEvent.DailyBonus_Panel.SetActive(false);
		}
		else if (go == FishTank_grp.Upgrade_btn_conis || go == FishTank_grp.Upgrade_btn_bucks
			|| go == BattleResult_grp.Upgrade_btn_coins || go == BattleResult_grp.Upgrade_btn_bucks)
		{
			popup_control.ShowFishTankUpgrade(0);
		}
		else if (go == FishTank_grp.ToAquaBtn)
		{
			OpenFishTankToAqua(true);
		}
		else if (go == BattleResult_grp.Aqua_btn)
		{
			OpenFishTankToAqua(false);
		}
		else if (go.transform == BattleResult_grp.TrReleaseBtn)
		{
			m_iBattle_Result_index = 2;
		}
		else if (Root_grp[12].activeSelf)
		{
			m_iBattle_Result_index = BattleResult_grp.Result_Panel_grp[1].activeSelf ? 3 : 1;
		}
		else if (AquariumUI.Instance != null && Array.Exists(AquariumUI.Instance.btn_message, b => b.gameObject == go))
		{
			AquariumUI.Instance.OpenAquarium(0);
		}
		else if (SelectMapPanel.Instance() != null && Array.Exists(SelectMapPanel.Instance().map, m => go == m.NormalLock.gameObject || go == m.ExpertLock.gameObject))
		{
			// A locked map's lock shows its price and buys the map (store index 1000800 on for the
			// normal maps, 1000900 on for the expert ones).
			int map = selectMapControl.MapIndex;
			popup_control.ClickMapOpen((go == SelectMapPanel.Instance().map[map].NormalLock.gameObject ? 1000800 : 1000900) + map);
		}
		else
		{
			mDailyMissionEvent.ReceiveReward(go);
		}
	}
	#endregion

	#region Shop, recharge and purchases
	//==========================================================================
	public void ShowStore(int tab)
	{
		ShopInvenMgr.Instance.ShowShop(tab);
	}

	/// <summary>
	/// Store link of the buy-gear and power quests: the rod tab.
	/// </summary>
	public void ShowStoreQuest()
	{
		ShowStore(0);
	}

	/// <summary>
	/// The shop or inventory closed: its background goes and the scene screen comes back.
	/// </summary>
	public void CloseShopInven()
	{
		Root_grp[0].SetActive(false);
		ShowSelectMap();
	}

	public void BuyRod(RodData rd, int selectIndex)
	{
		if (ShopInvenMgr.Instance.IsBucksBuyRod((int)rd.id))
		{
			if (!CheckBucks((int)rd.bucks))
				return;
			popup_control.ShowBucksSyncPopup(1000000 + (int)rd.id, RF2UI_Popup_Control.PopupType.PB_YESNO);
			popup_control.SetRodPurchaseValue(rd, (int)rd.bucks, selectIndex);
		}
		else
		{
			if (!CheckCoins((int)rd.coins))
				return;
			popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_YESNO, m_SourceTextData.Get_Purchase(), 100);
			popup_control.SetRodPurchaseValue_Coin(rd, (int)rd.coins, selectIndex);
		}
	}

	public void BuyLine(LineData rd, int selectIndex)
	{
		if (ShopInvenMgr.Instance.IsBucksBuyLine((int)rd.id))
		{
			if (!CheckBucks((int)rd.bucks))
				return;
			popup_control.ShowBucksSyncPopup(1000000 + (int)rd.id, RF2UI_Popup_Control.PopupType.PB_YESNO);
			popup_control.SetLinePurchaseValue(rd, (int)rd.bucks, selectIndex);
		}
		else
		{
			if (!CheckCoins((int)rd.coins))
				return;
			popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_YESNO, m_SourceTextData.Get_Purchase(), 200);
			popup_control.SetLinePurchaseValue_Coin(rd, (int)rd.coins, selectIndex);
		}
	}

	public void BuyLure(LureData rd, int selectIndex)
	{
		if (ShopInvenMgr.Instance.IsBucksBuyLure((int)rd.id))
		{
			if (!CheckBucks((int)rd.bucks))
				return;
			popup_control.ShowBucksSyncPopup(1000000 + (int)rd.id, RF2UI_Popup_Control.PopupType.PB_YESNO);
			popup_control.SetLurePurchaseValue(rd, (int)rd.bucks, selectIndex);
		}
		else
		{
			if (!CheckCoins((int)rd.coins))
				return;
			popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_YESNO, m_SourceTextData.Get_Purchase(), 300);
			popup_control.SetLurePurchaseValue_Coin(rd, (int)rd.coins, selectIndex);
		}
	}

	/// <summary>
	/// Reels are sold for bucks only; selectIndex is the reel type (child of mReelData).
	/// </summary>
	public void BuyReel(ReelData rd, int selectIndex)
	{
		if (!CheckBucks((int)rd.bucks))
			return;
		popup_control.ShowBucksSyncPopup(1000400 + selectIndex, RF2UI_Popup_Control.PopupType.PB_YESNO);
		popup_control.SetReelPurchaseValue((int)rd.bucks, selectIndex);
	}

	bool CheckCoins(int price)
	{
		if ((int)Player.Instance().Coins >= price)
			return true;
		popup_control.ShowGeneralPopup(27, RF2UI_Popup_Control.PopupType.PB_YESNO);
		return false;
	}

	bool CheckBucks(int price)
	{
		if ((int)Player.Instance().Bucks >= price)
			return true;
		popup_control.ShowGeneralPopup(4, RF2UI_Popup_Control.PopupType.PB_YESNO);
		return false;
	}

	/// <summary>
	/// Tackle-box slot being bought (0-based).
	/// </summary>
	public int GetSelectTackleBoxIndex()
	{
		return m_iSelectTackleBoxIndex;
	}

	public void ShowRechargeBucks()
	{
		RechargePurchase.Instance.OpenRecharge(1);
	}

	public void ShowRechargeCoin()
	{
		RechargePurchase.Instance.OpenRecharge(2);
	}

	public void ShowRechargeEnergy()
	{
		RechargePurchase.Instance.OpenRecharge(3);
	}

	/// <summary>
	/// Bucks recharge over the failed battle, which stays as it is under it.
	/// </summary>
	public void ShowRechargeFromFail()
	{
		m_bRechargeFromFail = true;
		ShowRechargeBucks();
	}

	public void RechargeClose(int kind)
	{
		RechargePurchase.Instance.CloseRecharge();
		m_bRechargeFromFail = false;
	}

	/// <summary>
	/// Coins bought with bucks were confirmed.
	/// </summary>
	public void Recharge_Coin_OK()
	{
		popup_control.SetBuyGetEffectKind(1);
		popup_control.ShowGeneralPopup(40, RF2UI_Popup_Control.PopupType.PB_OK);
	}

	/// <summary>
	/// A consumable bought with bucks was confirmed.
	/// </summary>
	public void Recharge_Consumables_OK()
	{
		popup_control.ShowGeneralPopup(40, RF2UI_Popup_Control.PopupType.PB_OK);
		if (Root_grp[8].activeSelf)
		{
			SetItemSlotCount();
		}
	}

	/// <summary>
	/// Price of recharge item i of a tab, from 4008.
	/// </summary>
	public void SetRecharge_Bucks(int tab, int i, int sales, int price)
	{
		m_iRechargeSales[tab][i] = sales;
		m_iRechargePrice[tab][i] = price;
	}

	/// <summary>
	/// Display order (4008 rangeIndex) of consumable recharge item i.
	/// </summary>
	public void SetRecharge_Item_OrderIndex(int i, int order)
	{
		m_iRechargeOrder[i] = order;
	}

	/// <summary>
	/// Offers the consumable shown at display position n (two packs per item, so item 408+k starts
	/// at n = 2k) for bucks.
	/// </summary>
	public void ShowConsumable(int n)
	{
		int slot = Array.IndexOf(m_iRechargeOrder, n);
		if (slot < 0)
			return;

		// Shop index 1000706 is not a recharge item, so slots from 6 on are one index further.
		int storeIndex = (slot < 6) ? 1000700 + slot : 1000701 + slot;
		popup_control.ShowBucksSyncPopup(storeIndex, RF2UI_Popup_Control.PopupType.PB_YESNO);
		popup_control.SetRechargeValue_Consumables(storeIndex, m_iRechargePrice[2][slot]);
	}

	/// <summary>
	/// The auto-release (reel) item, 408.
	/// </summary>
	public void ShowConsumable_AutoReleaseHook()
	{
		ShowConsumable(0);
	}

	/// <summary>
	/// A cash product of the recharge window (store product index productID - 1).
	/// </summary>
	public void BuyBucks(int m_iProductID, int m_iTabID, int m_iPrice, string m_sName)
	{
		RechargePurchase.Instance.StartCashPurchase(m_iProductID - 1, m_iProductID, m_iTabID, m_iPrice, m_sName);
	}

	/// <summary>
	/// Membership from the membership popup: 0 the 30-day plan (store product 5), 1 the 7-day plan
	/// (store product 6); the product's tab, price and name come from the recharge list.
	/// </summary>
	public void BuyMembership(int kind)
	{
		int storeIndex = 5 + kind;
		BucksShopData product = FindShopProduct(storeIndex + 1);
		if (product == null)
		{
			popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
			return;
		}
		RechargePurchase.Instance.StartCashPurchase(storeIndex, product.productID, product.tabID, product.payAmount, product.productName);
	}

	BucksShopData FindShopProduct(int productID)
	{
		List<BucksShopData> list = RechargePurchase.Instance.ShopList;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].productID == productID)
				return list[i];
		}
		return null;
	}

	/// <summary>
	/// Repair price of a rod as { coins, bucks }: the missing durability's share of repairMaxPrice,
	/// and one bucks per 100 coins of it.
	/// </summary>
	public int[] GetRodRepairCost(RodData tRodData)
	{
		return GetRepairCost((float)tRodData.repairMaxPrice, tRodData.CurDuration, tRodData.CurMaxDuration);
	}

	public int[] GetLineRepairCost(LineData tLineData)
	{
		return GetRepairCost((float)tLineData.repairMaxPrice, tLineData.CurDuration, tLineData.CurMaxDuration);
	}

	int[] GetRepairCost(float repairMaxPrice, float curDuration, float maxDuration)
	{
		int coins = Mathf.CeilToInt(repairMaxPrice * ((float)Mathf.CeilToInt(maxDuration - curDuration) / maxDuration));
		int bucks = Mathf.CeilToInt((float)coins / 100f);
		return new int[] { coins, bucks };
	}
	#endregion

	#region Fish tank and aquarium
	//==========================================================================
	public bool IsOpenFishTank
	{
		get { return Root_grp[11].activeSelf; }
	}

	public void ShowFishTank(int tab, int mode)
	{
		Root_grp[11].SetActive(true);
		SetPlayerFishTankInfo();
	}

	public void ReOpenFishTank()
	{
		ShowFishTank(0, 0);
	}

	/// <summary>
	/// Back key (or leaving for the aquarium): the fish tank closes.
	/// </summary>
	public void CheckBackKeyFishTank()
	{
		Root_grp[11].SetActive(false);
	}

	/// <summary>
	/// Fills the fish tank screen: capacity, level and upgrade price, and the latest fish.
	/// </summary>
	public void SetPlayerFishTankInfo()
	{
		FishTank tank = Player.Instance().FishTanks;
		int count = tank.GetFishCount();

		FishTank_grp.ProgressBar.value = (float)count / tank.MaxFishCount;
		FishTank_grp.Gauge_value.text = count + "/" + tank.MaxFishCount;
		FishTank_grp.Level_Value.text = (tank.Level + 1).ToString();
		FishTank_grp.Capacity_Value.text = tank.MaxFishCount.ToString();
		FishTank_grp.sprGradeLimit.spriteName = GlobalData.Instance().getGradeIconName(tank.LimitGrade);
		FishTank_grp.sprGradeTank.spriteName = GlobalData.Instance().getGradeIconName(tank.LimitGrade);
		for (int i = 0; i < FishTank_grp.goFishTank.Length; i++)
		{
			FishTank_grp.goFishTank[i].SetActive(i < count);
		}

		bool isMax = tank.IsMaxLevel;
		FishTank_grp.goMaxUpgrade.SetActive(isMax);
		FishTank_grp.goMaxUgradeBg.SetActive(isMax);
		FishTank_grp.goUpgradeInfo.SetActive(!isMax);
		FishTank_grp.goNotMaxUpgradeBg.SetActive(!isMax);
		if (!isMax)
		{
			FishTank_grp.Capacity_Next_Value.text = tank.MaxFishCountNext.ToString();
			FishTank_grp.sprNextGradeLimit.spriteName = GlobalData.Instance().getGradeIconName(tank.LimitGrade + 1);

			bool isBucks = tank.GetIsUpgradeBucks();
			FishTank_grp.Upgrade_btn_conis.SetActive(!isBucks);
			FishTank_grp.Upgrade_btn_bucks.SetActive(isBucks);
			FishTank_grp.Upgrade_Coins_Value.text = tank.GetUpgradeCost().ToString();
			FishTank_grp.Upgrade_Bucks_Value.text = tank.GetUpgradeCost().ToString();
		}
		else
		{
			FishTank_grp.Upgrade_btn_conis.SetActive(false);
			FishTank_grp.Upgrade_btn_bucks.SetActive(false);
		}

		FishTank_grp.ToAquaBtn.SetActive(count > 0);
		if (count == 0)
		{
			FishTank_grp.FishName_Label.text = string.Empty;
			FishTank_grp.Index_value.text = string.Empty;
			FishTank_grp.Weight_Value.text = string.Empty;
			FishTank_grp.BestWeight_Value.text = string.Empty;
			FishTank_grp.Price_value.text = string.Empty;
			FishTank_grp.sprGradeCurrent.gameObject.SetActive(false);
			FishTank_grp.sprGradeBest.gameObject.SetActive(false);
			FishTank_grp.BigFish_icon.SetActive(false);
			FishTank_grp.RareFish_icon.SetActive(false);
			return;
		}

		// The latest fish is the one shown (and the one moved to the aquarium).
		FishData fish = tank.GetFishDataFromIndex(count - 1);
		float bestSize = tank.GetBesFishSize((int)fish.index);
		string lbs = " " + m_SourceTextData.GetLbs();

		FishTank_grp.FishName_Label.text = fish.Fishname;
		FishTank_grp.Index_value.text = count.ToString();
		FishTank_grp.Weight_Value.text = string.Format("{0:f2}", fish.Size) + lbs;
		FishTank_grp.BestWeight_Value.text = string.Format("{0:f2}", bestSize) + lbs;
		FishTank_grp.Price_value.text = GetFishPrice(fish).ToString();
		FishTank_grp.sprGradeCurrent.spriteName = GlobalData.Instance().getGradeIconName((int)fish.level);
		FishTank_grp.sprGradeCurrent.gameObject.SetActive(true);
		FishTank_grp.sprGradeBest.spriteName = GlobalData.Instance().getGradeIconName(GlobalData.Instance().GetGrade(bestSize, (float)fish.baseSize, (int)fish.level));
		FishTank_grp.sprGradeBest.gameObject.SetActive(true);
		FishTank_grp.BigFish_icon.SetActive((float)fish.baseSize < fish.Size);
		FishTank_grp.RareFish_icon.SetActive((int)fish.id >= 500);
	}

	/// <summary>
	/// Tank part of the battle result screen.
	/// </summary>
	public void SetBattleResultFishTankInfo()
	{
		FishTank tank = Player.Instance().FishTanks;
		int count = tank.GetFishCount();

		BattleResult_grp.Tank_ProgressBar.value = (float)count / tank.MaxFishCount;
		BattleResult_grp.Level_Value.text = (tank.Level + 1).ToString();
		BattleResult_grp.Capacity_Value.text = count + "/" + tank.MaxFishCount;
		BattleResult_grp.sprGradeTank.spriteName = GlobalData.Instance().getGradeIconName(tank.LimitGrade);
		BattleResult_grp.sprGradeLimit.spriteName = GlobalData.Instance().getGradeIconName(tank.LimitGrade);
		for (int i = 0; i < BattleResult_grp.goTankIcon.Length; i++)
		{
			BattleResult_grp.goTankIcon[i].SetActive(i < count);
		}

		bool isMax = tank.IsMaxLevel;
		BattleResult_grp.goMaxLevel.SetActive(isMax);
		BattleResult_grp.goUpgrade.SetActive(!isMax);
		if (!isMax)
		{
			bool isBucks = tank.GetIsUpgradeBucks();
			BattleResult_grp.Upgrade_btn_coins.SetActive(!isBucks);
			BattleResult_grp.Upgrade_btn_bucks.SetActive(isBucks);
			BattleResult_grp.Upgrade_Coins_Value.text = tank.GetUpgradeCost().ToString();
			BattleResult_grp.Upgrade_Bucks_Value.text = tank.GetUpgradeCost().ToString();
		}
	}

	/// <summary>
	/// Sell price of a fish, as FishTank.TotalFishCost counts it (without the coin booster).
	/// </summary>
	int GetFishPrice(FishData fish)
	{
		int price = Mathf.RoundToInt((float)fish.priceRatio * fish.Size * GlobalData.Instance().TStoreRatio);
		if ((int)fish.id >= 500)
			price *= 2;
		return price;
	}

	/// <summary>
	/// Opens the move-to-aquarium panel for the latest tank fish (true) or for the fish just caught
	/// on the result screen (false).
	/// </summary>
	public void OpenFishTankToAqua(bool isFromFishTank)
	{
		m_iAquaFishTankIndex = isFromFishTank ? Player.Instance().FishTanks.GetFishCount() - 1 : -1;

		FishTank_grp.goToAqua.SetActive(true);
		FishTank_grp.goToAqua.GetComponent<FishTankToAquaPanel>().SetInfo(m_iAquaFishTankIndex);
	}

	public void CloseFishTankToAqua()
	{
		FishTank_grp.goToAqua.SetActive(false);
	}

	public Json_9002 GetAddAquaPacket()
	{
		return FishTank_grp.goToAqua.GetComponent<FishTankToAquaPanel>().GetToAquaPacket();
	}

	/// <summary>
	/// The server took the fish into the aquarium: a tank fish leaves the tank; the fish of the
	/// result screen ends the result (index 4).
	/// </summary>
	public void SuccToAqua(bool isFromFishTank)
	{
		CloseFishTankToAqua();

		if (isFromFishTank)
		{
			Player.Instance().FishTanks.RemoveFishFromIndex(m_iAquaFishTankIndex);
			SetPlayerFishTankInfo();
		}
		else
		{
			m_iBattle_Result_index = 4;
		}
	}

	/// <summary>
	/// Keep button of the result: the fish goes into the tank. When it does not fit (tank full, or
	/// a grade above the tank's limit) the tank upgrade is offered instead, the result stays, and
	/// false is returned.
	/// </summary>
	public bool CheckFishTank()
	{
		FishData fish = GameData.Instance().fishData;

		if (Player.Instance().FishTanks.AddFishData(fish))
		{
			facebook_json.Game_FishTank_IN(((int)fish.id).ToString(), string.Format(CultureInfo.InvariantCulture, "{0:f2}", fish.Size));
			SetBattleResultFishTankInfo();
			return true;
		}

		popup_control.ShowFishTankUpgrade(0);
		return false;
	}

	/// <summary>
	/// The temporary slot was bought: the fish goes in over the limit and the result ends once the
	/// notice is closed.
	/// </summary>
	public void ChechFishTank_OK()
	{
		Player player = Player.Instance();
		player.FishTanks.AddFishDataTemp(GameData.Instance().fishData);

		popup_control.SetBuyKind(1);
		if (player.FishTanks.Level < player.FishTanks.MaxLevel)
			popup_control.ShowGeneralPopup(7, RF2UI_Popup_Control.PopupType.PB_OK);
		else
			popup_control.ShowGeneralPopup(91, RF2UI_Popup_Control.PopupType.PB_OK);
	}
	#endregion

	#region Fish album and player info
	//==========================================================================
	/// <summary>
	/// Album quests arrived (4015): the album opens. kind 0 is the fish album.
	/// </summary>
	public void ShowFishAlbum(int kind)
	{
		if (m_goFishAlbum == null)
		{
			m_goFishAlbum = NGUITools.AddChild(UI_Root_prefab_Popup, FishAlbum_prefab);
		}
		m_goFishAlbum.GetComponent<FishAlbum_Panel>().InitFishAlbum();
	}

	public void CheckBackKeyFishAlbum()
	{
		if (m_goFishAlbum != null)
		{
			Destroy(m_goFishAlbum);
			m_goFishAlbum = null;
		}
	}

	/// <summary>
	/// Asks the album ranking of a fish (6006); the reply fills AlbumRankingList.
	/// </summary>
	public void SendFishAlbumRank(int fishID, float tSaveBesSize)
	{
		facebook_json.Game_GetFishRankInfo(fishID, tSaveBesSize, false);
	}

	public void SetFishAlbumRank()
	{
		if (FishAlbum_Panel.Instance != null)
		{
			FishAlbum_Panel.Instance.SetFishRankInfo();
		}
	}

	/// <summary>
	/// Ranking rows of the album; null (no ranking) hides the ranking.
	/// </summary>
	public void SetFishAlbumRank(List<Result_6006.Result_6006_Data> list)
	{
		if (list == null)
		{
			AlbumRankingList = null;
		}
		else
		{
			AlbumRankingList = new List<AlbumRankingData>();
			for (int i = 0; i < list.Count; i++)
			{
				AlbumRankingList.Add(new AlbumRankingData(long.Parse(list[i].userid), list[i].firstname, float.Parse(list[i].fishrecord, CultureInfo.InvariantCulture), list[i].so_userid, list[i].soType));
			}
		}
		SetFishAlbumRank();
	}

	/// <summary>
	/// An album quest reward was granted (4016): getCount of the quest's reward (0 coins, 1 bucks)
	/// joins the pending balances, as the spot album's does (4018); the album shows the quest's next goal.
	/// </summary>
	public void RewardAlbumQuest(int m_iAlbumQuestFishID, int getCount, int m_iAlbumQuestItemIndex)
	{
		Player player = Player.Instance();
		int rewardId = player.AlbumQuestInfo.getQuestDataFromID(m_iAlbumQuestFishID).rewardId;
		player.GetTempCoins = (int)player.Coins + (rewardId == 0 ? getCount : 0);
		player.GetTempBucks = (int)player.Bucks + (rewardId == 1 ? getCount : 0);
		if (FishAlbum_Panel.Instance != null)
		{
			FishAlbum_Panel.Instance.GetReward(m_iAlbumQuestFishID, m_iAlbumQuestItemIndex);
			FishAlbum_Panel.Instance.CheckIsExistComplete();
		}
		facebook_json.ReqAlbumQuest();
	}

	public void ShowPlayerInfo()
	{
		if (m_goPlayerInfo == null)
		{
			m_goPlayerInfo = NGUITools.AddChild(UI_Root_prefab_Popup, PlayerInfo_prefab);
		}
	}

	public void ClosePlayerInfo()
	{
		if (m_goPlayerInfo != null)
		{
			Destroy(m_goPlayerInfo);
			m_goPlayerInfo = null;
		}
	}

	/// <summary>
	/// How friendship points are earned.
	/// </summary>
	public void ShowFriendPointPopup()
	{
		popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_OK, m_UI_SystemFont.GetFriend_FriendshipPoint(0));
	}
	#endregion

	#region Tournament
	//==========================================================================
	/// <summary>
	/// The tournament button: the list (7200), then the rankings and the closed list, and
	/// TournamentMgr.showTournament when they are in.
	/// </summary>
	public void ShowTournament()
	{
		facebook_json.SetJsonData(7200, false, null);
	}

	/// <summary>
	/// Marks each tournament open while the local clock (HHMM) is inside its start/end.
	/// </summary>
	public void CheckTournamentTime()
	{
		int now = int.Parse(DateTime.Now.ToString("HHmm"));
		for (int i = 0; i < TournamentList.Count; i++)
		{
			TournamentList[i].tIsOpen = (now >= TournamentList[i].tStTime && now < TournamentList[i].tEndTime);
		}
	}

	/// <summary>
	/// Local notification (alarm 1) at the start of the current tournament, when that start is
	/// still ahead.
	/// </summary>
	public void SetTournamentAlram()
	{
		if (CurrentTournament == null)
			return;

		DateTime now = DateTime.Now;
		int start = CurrentTournament.tStTime;
		DateTime startTime = now.Date.AddHours(start / 100).AddMinutes(start % 100);
		int seconds = (int)(startTime - now).TotalSeconds;
		if (seconds > 0)
		{
			Support.setAlarm(1, seconds, m_SourceTextData.GetTournamentAlarmMsg());
		}
	}

	public void CancelTournamentAlram()
	{
		Support.cancelAlarm(1);
	}
	#endregion

	#region Battle HUD
	//==========================================================================
	/// <summary>
	/// Idle: no gauge, no distance meter.
	/// </summary>
	public void ShowBattleBase()
	{
		Root_grp[1].SetActive(false);
		TensionGague_grp.Meter_grp.SetActive(false);
		BattleButton_grp.SetActive(true);
	}

	/// <summary>
	/// Casting: the distance meter counts up, no gauge yet.
	/// </summary>
	public void ShowBattleCast()
	{
		Root_grp[1].SetActive(false);
		TensionGague_grp.Meter_grp.SetActive(true);
	}

	/// <summary>
	/// Reeling the lure in: the gauge shows the line, no fish on it yet.
	/// </summary>
	public void ShowBattleLure()
	{
		Root_grp[1].SetActive(true);
		ShowOffGaugeFish();
		SetTensionFishGrade(99);
		TensionGague_grp.Lable_FishName.text = string.Empty;
	}

	/// <summary>
	/// Fighting a fish: the gauge is on.
	/// </summary>
	public void ShowBattleGauge()
	{
		Root_grp[1].SetActive(true);
	}

	/// <summary>
	/// value is the tension share of the line's limit (1 = at the limit); shake marks hard
	/// reeling.
	/// </summary>
	public void SetTensionValue(float value, bool shake)
	{
		TensionGague_grp.Tension_gauge.fillAmount = Mathf.Clamp01(value);
		TensionGague_grp.Tansion_redCircel.SetActive(value >= 1f);
		TensionGague_grp.Tension_warning.SetActive(shake);
	}

	/// <summary>
	/// Rage (crazy) indicator: 0 off, 1 the block gauge starts, 2 rage is on.
	/// </summary>
	public void SetTensionBarGuard(int guardState)
	{
		CrazyIndicate crazy = TensionGague_grp.crazyIndicator;
		switch (guardState)
		{
		case 0:
			crazy.HideCrazy();
			break;
		case 1:
			crazy.StartCrazy();
			break;
		case 2:
			crazy.ShowBlockCrazy(false);
			break;
		}
	}

	/// <summary>
	/// Grade icon of the hooked fish; 99 (an item) shows none.
	/// </summary>
	public void SetTensionFishGrade(int grade)
	{
		for (int i = 0; i < TensionGague_grp.FishGarde_grp.Length; i++)
		{
			TensionGague_grp.FishGarde_grp[i].SetActive(i == grade);
		}
	}

	/// <summary>
	/// Icon of the hooked fish or item (kind 0 item sprites, 1 fish sprites).
	/// </summary>
	public void ShowOnGaugeFish(int imap_id, string str_fishid, int m_iFishId)
	{
		for (int i = 0; i < TensionGague_grp.SprIndicateFish.Length; i++)
		{
			bool isShow = (i == imap_id);
			TensionGague_grp.SprIndicateFish[i].gameObject.SetActive(isShow);
			if (isShow)
				TensionGague_grp.SprIndicateFish[i].spriteName = str_fishid;
		}
	}

	public void ShowOffGaugeFish()
	{
		for (int i = 0; i < TensionGague_grp.SprIndicateFish.Length; i++)
		{
			TensionGague_grp.SprIndicateFish[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Line out, against the distance at which it snaps on this map.
	/// </summary>
	public void SetLineFeet(int feet)
	{
		string ft = " " + m_SourceTextData.GetFt();
		TensionGague_grp.Lable_Ft.text = feet + ft;
		TensionGague_grp.Lable_Limit_Ft.text = (int)MapManager.Instance().mapSetting.lineSnapDistance + ft;
	}

	public void SetLineFeetMeter(int feet)
	{
		TensionGague_grp.Label_Meter_Ft.text = feet + " " + m_SourceTextData.GetFt();
	}

	public void ShowMeterFt(bool bShow)
	{
		TensionGague_grp.Meter_grp.SetActive(bShow);
	}

	/// <summary>
	/// Fish status (MasterDataTable.FishStatus): calm blue, aggressive yellow, dangerous red.
	/// </summary>
	public void SetFishStateBlueRed(int status)
	{
		if (status == (int)MasterDataTable.FishStatus.Dangerousness)
			Satus_grp.TPLabel.color = Color.red;
		else if (status == (int)MasterDataTable.FishStatus.Aggressive)
			Satus_grp.TPLabel.color = new Color(1f, 0.92f, 0.016f, 1f);
		else
			Satus_grp.TPLabel.color = new Color(0f, 0f, 1f, 1f);
	}

	/// <summary>
	/// Status readout: state value against its maximum, and the fish's hp and recovery factors.
	/// </summary>
	public void SetS1S2(float stateValue, int maxStatus, float fHP, float fREG)
	{
		Satus_grp.TPLabel.text = (int)stateValue + "/" + maxStatus;
		Satus_grp.S1Label.text = string.Format("{0:f2}", fHP);
		Satus_grp.S2Label.text = string.Format("{0:f2}", fREG);
	}

	public void SetStatusLabel(int statepatternIndex)
	{
		for (int i = 0; i < Satus_grp.SPLabel.Length; i++)
		{
			Satus_grp.SPLabel[i].SetActive(i == statepatternIndex);
		}
	}

	/// <summary>
	/// Buff icons 0 pheromone (409), 1 lucky (410), 2 reel item (408). index -1 redraws all three
	/// from the player's use flags (bShow false hides them all); otherwise icon index is switched
	/// on or off. While idle an unused icon stays visible, grayed, so it can be switched on.
	/// </summary>
	public void SetBuffIcon(int index, bool bShow)
	{
		bool isIdle = StateManager.Instance() != null && StateManager.Instance().gameState == eState.state_Idle;

		if (index >= 0)
		{
			BuffIconView_Grp[index].Show(bShow, isIdle);
			return;
		}

		Player player = Player.Instance();
		bool[] isUse = { player.UsePeromon || player.UseOnePeromon, player.UseLuckyItem || player.UseOneLuckyItem, player.UseReelItem };
		int[] itemID = { 409, 410, 408 };

		for (int i = 0; i < BuffIconView_Grp.Length && i < isUse.Length; i++)
		{
			ItemData item = player.Inventory.GetItemDataFromID(itemID[i]);
			BuffIconView_Grp[i].SetCount(item == null ? 0 : item.Quantity);
			BuffIconView_Grp[i].Show(bShow && isUse[i], bShow && isIdle);
		}
	}

	public void SetAutoReleaseHookEffect(bool bShow)
	{
		Bufficon_grp.AutoReel_Effect.SetActive(bShow);
	}

	/// <summary>
	/// The set-the-hook drag finished: power mode (fever) starts.
	/// </summary>
	public void ShowFever()
	{
		FlickActionManager.Instance().FlickActionStart();
	}

	public void ShowFlickAction()
	{
		MeterFlickAction.gameObject.SetActive(true);
		MeterFlickAction._isFlick = true;
	}

	public void ShowOFF_FlickAction()
	{
		MeterFlickAction._isFlickEnd = true;
	}

	public void InitMeterFlickAction()
	{
		MeterFlickAction.InitMeter();
	}

	/// <summary>
	/// Power mode ended: the set-the-hook gauge starts empty again.
	/// </summary>
	public void RestoreSetTheHook()
	{
		Player.Instance().SetTheHookBarValue = 0f;

		Transform bar = Root_grp[1].transform.FindChild("020_SetTheHooK_bar");
		bar.FindChild("021_SetTheHooK_gauge").gameObject.GetComponent<UISprite>().fillAmount = 0f;
		bar.FindChild("VFX_SetTheHook_GauageFull_grp").gameObject.GetComponent<VFX_SetTheHook_GaugeFull>()._isFull = false;
	}

	public void ShowOffSetTheHookSlider()
	{
		Transform slider = BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider");
		slider.gameObject.SetActive(false);
		slider.gameObject.GetComponent<BattleSliderEvent>().ShowOFFSetTheHook();
	}

	/// <summary>
	/// First idle of the tutorial: the swipe-to-cast hint (its tween end moves help talk 3 on).
	/// </summary>
	public void ShowSwipeNew()
	{
		SwipeNew_grp.SetActive(true);
	}

	public void ViewTentionHelpFocus(bool isShow)
	{
		TensionGague_grp.HelpFocus.SetActive(isShow);
	}

	/// <summary>
	/// Bonus n of the equipped reel (child SettingData.reelSkinType of mReelData): 0 power,
	/// 1 tension, 2 flick chance, 3 flick time, 4 reel performance, 5 exp.
	/// </summary>
	public float GetReelPlus(int n)
	{
		ReelData reel = mReelData.transform.GetChild(SettingData.Instance().reelSkinType).GetComponent<ReelData>();
		switch (n)
		{
		case 0: return (int)reel.powerPlus;
		case 1: return (int)reel.tensionPlus;
		case 2: return (float)reel.flickActionPlus;
		case 3: return (float)reel.flickTimePlus;
		case 4: return (float)reel.reelPerfPlus;
		case 5: return (float)reel.expGetPlus;
		}
		return 0f;
	}

	/// <summary>
	/// The equipped gear changed: the battle scene's rod, lure and reel models follow.
	/// </summary>
	public void ChangeBattleScene_ItemSkin()
	{
		if (GameMain.Instance().CurrentScene != GameMain.SceneNum.Battle)
			return;

		RodManager.Instance().ChangeRod();
		LureManager.Instance().ChangeLure();

		ReelSkin reelSkin = BattleUI.Instance().reelControl.reelSkin;
		reelSkin.skinType = SettingData.Instance().reelSkinType;
		reelSkin.SetNomalSkin();
	}
	#endregion

	#region Catch and result
	//==========================================================================
	public void ShowSuccessNew()
	{
		BattleUI.Instance().SetMsgManager(1, true);
	}

	/// <summary>
	/// Reports a caught fish (2020 → 2060 → 6004/7102). Experience is the fish's value (as sold),
	/// raised by the exp bonuses of lure and reel, the exp cast spot and the exp booster.
	/// </summary>
	public void CheckNextExp_Fish()
	{
		GameData gameData = GameData.Instance();
		FishData fish = gameData.fishData;

		float ratio = 1f + (float)LureManager.Instance().lureData.expGetPlus + GetReelPlus(5);
		int castBonus = BattleUI.Instance().castBonusType;
		if (castBonus == 2) ratio += 0.2f;
		else if (castBonus == 3) ratio += 0.5f;
		if (Player.Instance().UseEXPBooster) ratio *= 2f;

		int exp = Mathf.RoundToInt(GetFishPrice(fish) * ratio);
		facebook_json.Game_Fish_Catch(0, 0, (int)fish.id, gameData.FishSize, exp, 0, 0, 0);
	}

	/// <summary>
	/// Reports a caught item (ids 900 up): its value (as a fish is valued) is paid in coins.
	/// </summary>
	public void CheckNextExp_Item(int fishID)
	{
		FishData item = GameData.Instance().fishData;
		int coins = Mathf.RoundToInt((float)item.priceRatio * item.Size * GlobalData.Instance().TStoreRatio);
		facebook_json.Game_Fish_Catch(coins, 0, fishID, 0f, 0, 0, 0, 0);
	}

	/// <summary>
	/// Result panel of a caught item.
	/// </summary>
	public void CreateItemResultPanel()
	{
		BattleResult_grp.Result_Panel_grp[0].SetActive(false);
		BattleResult_grp.Result_Panel_grp[1].SetActive(true);

		FishData item = GameData.Instance().fishData;
		BattleResult_grp.CatchItem_Label.text = item.Fishname;
		BattleResult_grp.iTween_Result_item.FirstAwake(GameData.Instance().mapIndex);
		BattleResult_grp.iTween_Result_item.RF2OnEnable();
		BattleResult_grp.iTween_Result_item.SetIsNew(false);
	}

	/// <summary>
	/// Stops every iTween still running on the given panel and its children.
	/// </summary>
	public void RemoveITWeen(GameObject go)
	{
		iTween[] tweens = go.GetComponentsInChildren<iTween>(true);
		for (int i = 0; i < tweens.Length; i++)
		{
			Destroy(tweens[i]);
		}
	}

	/// <summary>
	/// Opens the result screen of the catch (fish or item) and asks the fish's ranking.
	/// </summary>
	public void ShowBattleResult()
	{
		m_iBattle_Result_index = 0;
		bResultEnd = false;

		Root_grp[12].SetActive(true);
		BattleResult_grp.FrontPanel.SetActive(true);
		BattleResult_grp.BlockCollider.SetActive(true);
		BattleResult_grp.ErrorMsg_Label.gameObject.SetActive(false);

		Fish_Preview.Instance().ShowOnBattleFishOrItem();

		GameData gameData = GameData.Instance();
		FishData fish = gameData.fishData;
		if ((int)fish.id >= 900)
		{
			BattleResult_grp.Result_Panel_grp[1].SetActive(true);
			BattleResult_grp.Result_Panel_grp[0].SetActive(false);
			return;
		}

		BattleResult_grp.Result_Panel_grp[0].SetActive(true);
		BattleResult_grp.Result_Panel_grp[1].SetActive(false);

		FishTank tank = Player.Instance().FishTanks;
		float bestSize = tank.GetBesFishSize((int)fish.index);
		bool isNewFish = bestSize <= 0f;
		bool isNewRecord = gameData.FishSize > bestSize;
		if (isNewRecord)
		{
			tank.SetBestSize((int)fish.index, gameData.FishSize);
		}

		string lbs = " " + m_SourceTextData.GetLbs();
		BattleResult_grp.FishName_Label.text = fish.Fishname;
		BattleResult_grp.Weight_value.text = string.Format("{0:f2}", gameData.FishSize);
		BattleResult_grp.Weight_lbs_label.text = lbs;
		BattleResult_grp.BestWeight_value.text = string.Format("{0:f2}", Mathf.Max(bestSize, gameData.FishSize)) + lbs;
		BattleResult_grp.NewFish_icon.SetActive(isNewFish);
		BattleResult_grp.NewRecord_icon.SetActive(isNewRecord && !isNewFish);
		BattleResult_grp.Price_Label.text = GetFishPrice(fish).ToString();
		for (int i = 0; i < BattleResult_grp.Grade_grp.Length; i++)
		{
			BattleResult_grp.Grade_grp[i].SetActive(i == (int)fish.level);
		}
		SetBattleResultFishTankInfo();

		iTween_Result_Fish resultFish = BattleResult_grp.iTween_Result_fish;
		resultFish.FirstAwake();
		resultFish.RF2OnEnable();
		resultFish.SetIsNew(isNewFish);
		resultFish.SetIsBig((float)fish.baseSize < fish.Size);
		resultFish.SetIsRare((int)fish.id >= 500);
		resultFish.SetIconPos();

		facebook_json.Game_GetFishRankInfo((int)fish.id, gameData.FishSize, true);
	}

	/// <summary>
	/// While the result shows, the level and exp bar follow the player (the 6004 reply lands
	/// during it).
	/// </summary>
	public void ShowBattleResult_Update()
	{
		Player player = Player.Instance();
		if (player.NextExp > 0f)
		{
			BattleResult_grp.Exp_Bar.fillAmount = player.CurExp / player.NextExp;
		}
		BattleResult_grp.Exp_Lv.text = (player.Rank + 1).ToString();
		BattleResult_grp.Exp_Value.text = ((int)player.CurExp) + "/" + ((int)player.NextExp);
	}

	public void ShowBattleResult_End()
	{
		for (int i = 0; i < BattleResult_grp.Result_Panel_grp.Length; i++)
		{
			BattleResult_grp.Result_Panel_grp[i].SetActive(false);
		}
		BattleResult_grp.iTween_Result_fish.SetShowFaceCamera(false);
		Root_grp[12].SetActive(false);
		BattleUI.Instance().SetMsgManager(1, false);

		m_iBattle_Result_index = 0;
		bResultEnd = false;
	}

	/// <summary>
	/// The fish left the result (0 kept, 1 released, 2 sent to the aquarium): the exp flies to the
	/// exp bar and the result ends.
	/// </summary>
	public void ShowResultGetExp(int kind)
	{
		VFX_GetReward_Exp.ShowEffectExp(BattleResult_grp.Exp_sprite.position);
		StartCoroutine(EndResultAfterExp());
	}

	IEnumerator EndResultAfterExp()
	{
		yield return new WaitForSeconds(1.5f);
		bResultEnd = true;
	}

	/// <summary>
	/// Rank line of the result: the tournament rank in a tournament, else the world rank, each
	/// with its move since the last catch.
	/// </summary>
	public void BattleResultTournament()
	{
		Player player = Player.Instance();
		int rank;
		int before;

		BattleResult_grp.Tournament_Rank.gameObject.SetActive(m_bIsTournament);
		if (m_bIsTournament)
		{
			rank = CurrentTournament.myRanking;
			before = player.BeforeTournamentRanking;
		}
		else
		{
			rank = player.WorldRanking;
			before = player.BeforeWorldRanking;
		}

		BattleResult_grp.GoWorldRank.SetActive(rank > 0);
		BattleResult_grp.World_Rank.text = rank.ToString();
		BattleResult_grp.World_Rank_up.SetActive(before > 0 && rank < before);
		BattleResult_grp.World_Rank_down.SetActive(before > 0 && rank > before);
	}

	/// <summary>
	/// The result's buttons reached their places: they take input from now on.
	/// </summary>
	public void EndResultButtonMove()
	{
		BattleResult_grp.BlockCollider.SetActive(false);
	}
	#endregion
}
