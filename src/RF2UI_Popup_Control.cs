/*
 * Drives the game's popup layer. It holds the popup panels and the state that carries a pending
 * bucks purchase, upgrade or repair from the confirming popup, through a server sync, to the
 * result. Setters such as SetRodUpgradeValue stage a shop index, cost and item IDs with
 * SetBucksSync_TempValue. OnClickBucksYesNo deducts bucks and logs the transaction, and Update
 * runs a per-frame state machine that starts a sync, waits for bEnd, then passes the result code
 * Ret to SetReceiveBucksData. A second base sync reports balance or error states and retries
 * failures. Update also drives fish selling, pad settings, queued popups, the rank-up popup and
 * pending mission results, each gated on tutorial completion and the current scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

public partial class RF2UI_Popup_Control : MonoBehaviour
{
	public GameObject Popup_Account;

	public GameObject Popup_Reward;

	public UILabel Popup_Reward_Value_Label;

	public UILabel Popup_Reward_To_Mail_Label;

    public GameObject[] Popup_reward_Icon_Grp;

	public Class_Popup_General_Panel Popup_General_Panel;

	public Class_Popup_Rate_Panel Popup_Rate_Panel;

	public Class_Popup_AutoReleaser_Panel Popup_AutoReleaser_Panel;

	public Class_Popup_Upgrade_Panel Popup_Upgrade_Panel;

	public Class_Popup_DailyGift_Panel Popup_DailyGift_Panel;

	public Class_Popup_Present_Panel Popup_Present_Panel;

	public Class_Popup_NewQuest_Panel Popup_NewQuest_Panel;

	public Class_Popup_QuestClear_Panel Popup_QuestClear_Panel;

	public Class_Popup_RankUp_Panel Popup_RankUp_Panel;

	public Class_Popup_NewMap_Panel Popup_NewMap_Panel;

	public Class_Popup_NewItem_Panel Popup_NewItem_Panel;

	public Class_Popup_EXmission_Panel Popup_EXmission_Panel;

	public Class_Popup_EXmissionClear_Panel Popup_EXmissionClear_Panel;

	public Class_Popup_SubMission_Panel Popup_SubMission_Panel;

	public Class_Popup_SubMissionClear_Panel Popup_SubMissionClear_Panel;

	public Class_Popup_SellFish_Panel Popup_SellFish_Panel;

	public Class_Popup_Setting_Pad_Panel Popup_Setting_Pad_Panel;

	public Class_Popup_QuestInfo_Panel Popup_QuestInfo_Panel;

	public Class_Popup_Pause_Panel Popup_Pause_Panel;

    public Class_Popup_QuestMissionContent_Panel Popup_QuestMissionContent_Panel;

	public Class_Popup_googlePlay Popup_googlePlay;

	public Class_Popup_030_Queset_Panel Popup_030_Queset_Panel;

	public Class_Popup_TournementReward_Panel Popup_TournementReward_Panel;

	public Class_Popup_TournementRanking_Panel Popup_TournementRanking_Panel;

	public Class_Popup_Replay_Panel Popup_Replay_Panel;

	public Class_Popup_LureRecover_Panel Popup_LureRecover_Panel;

	public OpenMapPopup popup_openMap_Panel;

	public MembershipPopup popup_Membership;

	public ItemPurchasePopup popup_ItemPurchase;

	/// <summary>
	/// Set true by SetReturnOK only when shop index 1000903 succeeds.
	/// </summary>
	[NonSerialized]
	public bool pause_end;

	[NonSerialized]
	public int pause_show_state;

    private bool pause_end_destory_lure;

	private int m_iGeneral_kind;

	/// <summary>
	/// While true, Update advances the purchase sync machine; SetBucksSync sets it and state 2
	/// clears it.
	/// </summary>
	private bool bBucksSync;

	/// <summary>
	/// State 0 starts the sync, 1 waits for bEnd, 2 applies the result and resets.
	/// </summary>
	private int m_ibucks_syncState;

	/// <summary>
	/// The m_ibucks_* fields hold the staged bucks transaction from SetBucksSync_TempValue. Update
	/// zeroes them all in state 2, after SetReceiveBucksData has read them.
	/// </summary>
	private int m_ibucks_kind;

	/// <summary>
	/// Shop index; its range picks the category in SetReturnOK and OnClickBucksYesNo, e.g. under
	/// 1000200 is a rod and 1000200 to 1000299 is a line.
	/// </summary>
	private int m_ibucks_sIndex;

	private int m_ibucks_sCoin;

	private int m_ibucks_upgradeID;

	private int m_ibucks_upgradeLV;

	private int m_ibucks_repairID;

	private int m_ibucks_repairDur;

	private int m_iREpair_kind;

    private RodData rodData;

    private LineData lineData;

	private LureData lureData;

    /// <summary>
    /// Coin-path counterparts set by the *_Coin setters; upgrade and repair IDs both 0 mean a plain
    /// purchase.
    /// </summary>
    private int m_iCoins_cost;

	private int m_iCoins_upgradeID;

	private int m_iCoins_repairID;

	private int m_iStore_Select_Index;

	/// <summary>
	/// While true, Update advances the base sync machine, which SendErrMsg and BaseBucksSync arm.
	/// </summary>
	private bool bBaseBucksSync;

	private int m_iBase_syncState;

	private int mQuestKind_030;

	private int mQuestMapIndex_030;

	private int mQuestMapMode_030;

	public PopupManager mPopupManager;

	public Player mPlayer;

	public UIAtlas Localize_01_UI;

	public UIAtlas[] Localize_01_grp;

	public UIAtlas Localize_02_UI;

	public UIAtlas[] Localize_02_grp;

	[NonSerialized]
	public int m_iPopupState;

	[NonSerialized]
	public int m_iPopupState_Battle;

	[NonSerialized]
	public int m_iQuestClearGetStarPoint;

	[NonSerialized]
	public bool bLack_Bucks;

	[NonSerialized]
	public bool bLack_Coins;

	public VFX_Spend spendBucks;

	public VFX_Spend spendCoins;

	/// <summary>
	/// The setters here store 1 for coin upgrade, 2 for bucks upgrade, 3 for coin repair and 4 for
	/// bucks repair.
	/// </summary>
	private int m_iPopupComplete;

	private int m_iEquip_buy_type;

	private bool isBuyBucks;

	private bool isBuyConis;

	/// <summary>
	/// Set by SetRankUpEffect and cleared by Update once the rank-up popup is shown.
	/// </summary>
	private bool bRankUp;

	private int m_iInbox_Mail_RewardItemType;

	private int m_iInbox_Mail_RewardItmeCount;

	public bool IsCheckQuest;

	public LureData LostLure;

	public long LostLureIndex;

	public int LostLureRecoverPrice;

	private int m_iOpenMapIndex;

	public int m_iGoQuestMapIndex;

    private GameObject repair_frefab;

	private int mRankBefore;

	private int mRankCur;

	private int m_iQuest_Content_num;

	private bool m_bRewardPopup_AfterEff;

	private int saleFishCount;

	private int saleCoinCount;

	private int totalCoinCount;

	private int countCoinValue;

	private bool bSellingFishStart;

	private bool bSellingFishEnd;

	private float timer;

	private bool bShowSellingFish;

	public int bGuideQuest_SellFish_Step;

	private int cost_fishTank;

	private int mQuestPoint;

	private string[] mQuestItem;

	private int mQuestMapIndex;

	private string mScript;

	private string mCondition;

	private int mTarget;

	private bool mExMission;

	private int m_iRewardKind;

	private int m_iRewardValue;

	private int mPresentIndex;

	/// <summary>
	/// CheckShowQuest shows only the first queued entry, then clears the whole list.
	/// </summary>
	public List<Class_QuestShowLIst> showQuestList = new List<Class_QuestShowLIst>();

	public GameObject Popup_Back;

	public GameObject PopupPoint;

	private GameObject TempQuestInfo_frefab;

	private GameObject TempQuestMissionContent_frefab;

	private GameObject TempPause_frefab;

	private GameObject TempNewQuest_frefab;

	private GameObject TempQuestClear_frefab;

	public GameObject TempRankUp_frefab;

	private GameObject TempNewMap_frefab;

	private GameObject TempNewItem_frefab;

	private GameObject TempEXmission_frefab;

	private GameObject TempEXmissionClear_frefab;

	private GameObject TempSubMission_frefab;

	private GameObject TempSubMissionClear_frefab;

	private GameObject TempSellFish_frefab;

	private GameObject TempSetting_Phone_frefab;

	private GameObject TempSetting_Pad_frefab;

	private GameObject TempAutoReleaser_frefab;

	private GameObject TempUpgrade_frefab;

	private GameObject TempDailyGift_frefab;

	private GameObject TempPresent_frefab;

	private bool bNextPopup;

	[NonSerialized]
	public bool IsPopupShow;

	[NonSerialized]
	public int IsPopupResult;

	private UnityJsonData unityJsonData_UserIndex;

	private UnityJsonData_Sync unityJsonData_sync;

	private UnityJsonData_Upgrade unityJsonData_upgrade;

	private UnityJsonData_Repair unityJsonData_repair;

	private UnityJsonData_ErrorLog unityJsonData_ErrorLog;

	private UnityJsonData_ItemBuy unityJsonData_ItemBuy;

	[NonSerialized]
	public int sIndex;

	[NonSerialized]
	public int sCoin;

	[NonSerialized]
	public int upgradeID;

	[NonSerialized]
	public int upgradeLV;

	[NonSerialized]
	public int repairID;

	[NonSerialized]
	public int repairDur;

	private bool bJsonStart;

	private bool bEnd;

	/// <summary>
	/// Server result code. SetReceiveBucksData handles 0 as failure, 1 as success, 2 as lack of
	/// bucks and 99 separately.
	/// </summary>
	private int Ret;

	/// <summary>
	/// Counts consecutive failed base syncs; reset on any success or when giving up.
	/// </summary>
	private int RetryCount;

	private string strJson = string.Empty;

	private string strGetData = string.Empty;

	private readonly string key = "YOUR_API_KEY";

	[NonSerialized]
	public int m_Jsonkind = 3;

	private string url_socket_number = "2000";

	private string strBeforeSocket = string.Empty;

	private string comm = "IOS";

	private string facebookid = "player@mail.example";

	private string idfa = "YOUR_DEVICE_AD_ID";

	private int userIndex = -1;

	private int gamever = 20;

	private int gameid = 1000000;

	private string url = string.Empty;

	private int m_iRewardPopup_icon_num = 3;

	private string m_strRewardPopup_value = string.Empty;

    private string mQuestName = string.Empty;

	private string mQuestInfo = string.Empty;

	private int m_iNextPopup = -1;

	private MapFishInfo mapFishInfo;

	private int m_iRepair_Rid = -1;

	private int m_iRepair_Lid = -1;

	/// <summary>
	/// Set to 0 for rod, 1 for line, 2 for lure and 3 for reel by the purchase handlers.
	/// </summary>
	private int m_iEquip_kind = -1;

	private int m_iEuqip_buy_kind = -1;

	private int m_iBuyGet_effect_kind = -1;

	private Vector3 PopupOkPos = Vector3.zero;

	private int mGift_bucks = 3;

	private void Update()
	{
		ShowSellingFish();
		// The purchase machine advances at most one state per frame, so a sync takes at least
		// three frames.
		if (bBucksSync)
		{
			switch (m_ibucks_syncState)
			{
			case 0:
				StartSync();
				m_ibucks_syncState++;
				break;
			case 1:
				if (bEnd)
				{
					m_ibucks_syncState++;
				}
				break;
			case 2:
				SetReceiveBucksData();
				bBucksSync = false;
				m_ibucks_syncState = 0;
				m_ibucks_kind = 0;
				m_ibucks_sIndex = 0;
				m_ibucks_sCoin = 0;
				m_ibucks_upgradeID = 0;
				m_ibucks_upgradeLV = 0;
				m_ibucks_repairID = 0;
				m_ibucks_repairDur = 0;
				bJsonStart = false;
				// A failed purchase sync queues an error report through the base machine.
				if (Ret == 0)
				{
					SendErrMsg();
				}
				break;
			}
		}
		if (bBaseBucksSync)
		{
			// Same three states as the purchase machine, without applying bucks data.
			switch (m_iBase_syncState)
			{
			case 0:
				StartSync();
				m_iBase_syncState++;
				break;
			case 1:
				if (bEnd)
				{
					m_iBase_syncState++;
				}
				break;
			case 2:
				// Clearing the flag first is needed because BaseBucksSync does nothing while
				// bBaseBucksSync is set, so the retry below would be skipped.
				bBaseBucksSync = false;
				m_iBase_syncState = 0;
				bJsonStart = false;
				if (Ret == 0)
				{
					// Three failures retry with counts 0, 1 and 2; the fourth failure finds 3,
					// resets the count and sends the error report. A retry always uses
					// BaseBucksSync(0), whatever the failed request was.
					if (RetryCount < 3)
					{
						BaseBucksSync(0);
						RetryCount++;
					}
					else
					{
						RetryCount = 0;
						SendErrMsg();
					}
				}
				if (Ret != 0)
				{
					RetryCount = 0;
				}
				break;
			}
		}
		// Any exception from the pad settings is swallowed so the rest of Update still runs each
		// frame.
		try
		{
			SettingOnValueChange_Pad();
		}
		catch
		{
		}
		ShowPopup();
		// CheckShowQuest is evaluated here and may open a queued quest popup. When it does, it
		// returns true and the rank-up waits for a later frame. The flag is cleared when shown, so
		// the popup appears once, and only in map select or in battle while idle.
		if (HelpMgr.Instance().IsEndBaseTutorial() && ((DailyAlbum.Instance == null) || !DailyAlbum.Instance.CheckShowAlbum()) && !CheckShowQuest() && !RF2UI_Control.instance().m_bBlockCheck && bRankUp)
		{
			if (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect && RF2UI_Control.instance().IsEnableEzguiTouchEvent())
			{
				bRankUp = false;
				ShowQuestRankUP(0);
			}
			if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle && StateManager.Instance().gameState == eState.state_Idle && RF2UI_Control.instance().IsEnableEzguiTouchEvent())
			{
				bRankUp = false;
				ShowQuestRankUP(0);
			}
		}
		// Pending mission results are sent only under the same tutorial, touch and scene
		// conditions as the rank-up popup.
		if (HelpMgr.Instance().IsEndBaseTutorial() && MonoSingleton<NowPlay>.Instance.GetExistSendResult() && RF2UI_Control.instance().IsEnableEzguiTouchEvent() && !RF2UI_Control.instance().m_bBlockCheck && (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect || (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle && StateManager.Instance().gameState == eState.state_Idle)))
		{
			MonoSingleton<NowPlay>.Instance.SendMissionResult();
		}
	}

	/// <summary>
	/// Coroutine that waits 2.5 seconds, then opens the quest window with kind 1, map 0, mode 0.
	/// </summary>
	private IEnumerator ShowTutorialEndQuestPopup()
	{
		yield return new WaitForSeconds(2.5f);
		ShowQuest_030_Window(1, 0, 0);
	}

	/// <summary>
	/// Only stores the values; Update shows the popup once its conditions hold.
	/// </summary>
	public void SetRankUpEffect(bool isShow, int curRank, int beforeRank)
	{
		bRankUp = isShow;
		mRankCur = curRank;
		mRankBefore = beforeRank;
	}

	/// <summary>
	/// Returns true while a daily album is active or when it opens a queued quest popup. It returns
	/// false when the quest panel is already open, when IsCheckQuest is false, when nothing is
	/// queued, or on any exception. The shop is closed first, and in battle the block panel is
	/// hidden so the popup can be used.
	/// </summary>
	public bool CheckShowQuest()
	{
		try
		{
			if ((DailyAlbum.Instance != null) && DailyAlbum.Instance.IsActive())
			{
				return true;
			}
			if (Popup_030_Queset_Panel.Root.activeSelf || !IsCheckQuest)
			{
				return false;
			}
			if (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect && RF2UI_Control.instance().IsPossQeustCompletePop() && showQuestList.Count > 0)
			{
				if (ShopInvenMgr.Instance.IsActive)
				{
					ShopInvenMgr.Instance.CloseAll();
				}
				ShowQuest_030_WindowWithSound(showQuestList[0].showKind, showQuestList[0].m_mapIndex, showQuestList[0].m_mapMode);
				showQuestList.Clear();
				return true;
			}
			if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle && StateManager.Instance() != null && StateManager.Instance().gameState == eState.state_Idle && RF2UI_Control.instance().IsPossQeustCompletePop() && showQuestList.Count > 0)
			{
				if (ShopInvenMgr.Instance.IsActive)
				{
					ShopInvenMgr.Instance.CloseAll();
				}
				if (BattleUI.Instance().BlockPanel.activeSelf)
				{
					BattleUI.Instance().BlockPanel.gameObject.SetActive(false);
				}
				ShowQuest_030_WindowWithSound(showQuestList[0].showKind, showQuestList[0].m_mapIndex, showQuestList[0].m_mapMode);
				showQuestList.Clear();
				return true;
			}
		}
		catch
		{
		}
		return false;
	}

	/// <summary>
	/// 0 sets the coin flag and 1 the bucks flag; other values change nothing, and neither flag is
	/// cleared here.
	/// </summary>
	public void SetBuyKind(int kind)
	{
		switch (kind)
		{
		case 0:
			isBuyConis = true;
			break;
		case 1:
			isBuyBucks = true;
			break;
		}
	}

	public void SetEquipBuyType(int qeuipkind, int buykind)
	{
		m_iEuqip_buy_kind = qeuipkind;
		m_iEquip_buy_type = buykind;
	}

	public void SetBuyGetEffectKind(int kind)
	{
		m_iBuyGet_effect_kind = kind;
	}

    /// <summary>
    /// Applies a successful bucks transaction. The range checks run in ascending order, so the
    /// first upper bound above the index wins, e.g. 1000250 takes the line branch. Indices from
    /// 1000899 upward skip every range and are handled only by the switch below, e.g. 1000903.
    /// </summary>
    public void SetReturnOK(int bucks)
	{
		if (m_ibucks_sIndex < 1000200)
		{
			// Upgrade and repair can both apply. With neither set, the item is added, selected
			// through the store index, and a purchase popup is shown.
			if (m_ibucks_upgradeID > 0)
			{
				ShowGeneralPopup(36, PopupType.PB_OK);
				rodData.Upgrade();
			}
			if (m_ibucks_repairID > 0)
			{
				ShowGeneralPopup(12, PopupType.PB_OK);
				rodData.CurDuration = rodData.CurMaxDuration;
			}
			if (m_ibucks_upgradeID == 0 && m_ibucks_repairID == 0)
			{
				mPlayer.AddRod((int)rodData.id);
				ShowGeneralPopup(40, PopupType.PB_OK);
				mPlayer.SelectRodID((int)FishingStore.Instance().SalesGoods.GetRodDataFromIndex(m_iStore_Select_Index).id);
			}
			ShopInvenMgr.Instance.ChangeCurrentRodInfo();
			m_iEquip_kind = 0;
		}
		else if (m_ibucks_sIndex < 1000300)
		{
			if (m_ibucks_upgradeID > 0)
			{
				ShowGeneralPopup(36, PopupType.PB_OK);
				lineData.Upgrade();
			}
			if (m_ibucks_repairID > 0)
			{
				ShowGeneralPopup(12, PopupType.PB_OK);
				lineData.CurDuration = lineData.CurMaxDuration;
			}
			if (m_ibucks_upgradeID == 0 && m_ibucks_repairID == 0)
			{
				mPlayer.AddLine((int)lineData.id);
				ShowGeneralPopup(40, PopupType.PB_OK);
				mPlayer.SelectLineID((int)FishingStore.Instance().SalesGoods.GetLineDataFromIndex(m_iStore_Select_Index).id);
				m_iEquip_kind = 1;
			}
			ShopInvenMgr.Instance.ChangeCurrentLineInfo();
		}
		else if (m_ibucks_sIndex < 1000400)
		{
			mPlayer.AddLure((int)lureData.id, Popup_General_Panel.Multiple_BuyCount);
			mPlayer.SelectLureID((int)lureData.id);
			ShopInvenMgr.Instance.ChangeCurrentLureInfo();
			m_iEquip_kind = 2;
			ShowGeneralPopup(40, PopupType.PB_OK);
		}
		else if (m_ibucks_sIndex < 1000500)
		{
			// Maps store indices 1 to 4 to bits 1, 2, 4 and 8, e.g. index 3 ORs in 4. Index 0 adds
			// no bit, and an index above 4 throws IndexOutOfRangeException.
			int[] reelTypeBits = new int[5] { 0, 1, 2, 4, 8 };
			mPlayer.MaxReelType |= reelTypeBits[m_iStore_Select_Index];
			SettingData.Instance().reelSkinType = m_iStore_Select_Index;
            StartCoroutine(FileIO.Instance().SaveDataAndOptionWait());
			ShopInvenMgr.Instance.ChangeCurrentReelInfo();
			m_iEquip_kind = 3;
			ShowGeneralPopup(40, PopupType.PB_OK);
		}
		else if (m_ibucks_sIndex < 1000600)
		{
			ShopInvenMgr.Instance.TackleBoxPurchaseOK();
		}
		else if (m_ibucks_sIndex < 1000610)
		{
			RF2UI_Control.instance().Recharge_Coin_OK();
		}
		else if (m_ibucks_sIndex < 1000700)
		{
			ShowGeneralPopup(40, PopupType.PB_OK);
		}
		else if (m_ibucks_sIndex < 1000799)
		{
			RF2UI_Control.instance().Recharge_Consumables_OK();
		}
		else if (m_ibucks_sIndex < 1000899)
		{
			RF2UI_Control.instance().ChangeSelectMapToBattleMap();
			Popup_General_Panel.Root.SetActive(false);
		}
		switch (m_ibucks_sIndex)
		{
		case 1001000:
		case 1001001:
		case 1001002:
		case 1001003:
		case 1001004:
		case 1001005:
			Popup_General_Panel.Root.SetActive(false);
			mPlayer.FishTanks.Upgrade();
            StartCoroutine(FileIO.Instance().SaveDataWait());
			RF2UI_Control rF2UI_Control = RF2UI_Control.instance();
			// Refreshes fish tank info only on whichever of these two roots is active.
			if (rF2UI_Control.Root_grp[12].activeSelf)
			{
				rF2UI_Control.SetBattleResultFishTankInfo();
			}
			if (rF2UI_Control.Root_grp[11].activeSelf)
			{
				rF2UI_Control.SetPlayerFishTankInfo();
			}
			ShowGeneralPopup(36, PopupType.PB_OK);
			break;
		case 1000903:
			Popup_General_Panel.Root.SetActive(false);
			pause_end = true;
			ShowGeneralPopup(3, PopupType.PB_OK);
			break;
		case 1002000:
		case 1002001:
		case 1002002:
		case 1002003:
		case 1002004:
		case 1002005:
		case 1002006:
		case 1002007:
		case 1002008:
		case 1002009:
			RF2UI_Control.instance().ChechFishTank_OK();
			break;
		}
	}

	private void SetReturnLack()
	{
		// Result code 2 shows popup 4 as a yes/no choice.
		ShowGeneralPopup(4, PopupType.PB_YESNO);
	}

	private void SetReceiveBucksData()
	{
		// The returned data must parse as an int, or int.Parse throws before any result is
		// handled. Result codes other than 0, 1, 2 and 99 show nothing.
		int bucks = int.Parse(GetRetrunData());
		switch (Ret)
		{
		case 0:
			ShowGeneralPopup(32, PopupType.PB_OK);
			break;
		case 1:
			SetReturnOK(bucks);
			break;
		case 2:
			SetReturnLack();
			break;
		case 99:
			ShowGeneralPopup(23, PopupType.PB_OK);
			break;
		}
	}

	/// <summary>
	/// Stages kind 4 and rearms the base machine at state 0, restarting it even if a base sync is
	/// already running.
	/// </summary>
	public void SendErrMsg()
	{
		SetVlaue(4, 0, 0, 0, 0, 0, 0);
		bBaseBucksSync = true;
		m_iBase_syncState = 0;
	}

	/// <summary>
	/// Ignored while a base sync is in progress, so a second request during a sync is dropped.
	/// </summary>
	public void BaseBucksSync(int bucks)
	{
		if (!bBaseBucksSync)
		{
			SetVlaue(0, 0, bucks, 0, 0, 0, 0);
			bBaseBucksSync = true;
			m_iBase_syncState = 0;
		}
	}

	/// <summary>
	/// Must follow SetBucksSync_TempValue, since it only forwards the staged fields through
	/// SetVlaue and arms the purchase machine.
	/// </summary>
	private void SetBucksSync()
	{
		SetVlaue(m_ibucks_kind, m_ibucks_sIndex, m_ibucks_sCoin, m_ibucks_upgradeID, m_ibucks_upgradeLV, m_ibucks_repairID, m_ibucks_repairDur);
		bBucksSync = true;
		m_ibucks_syncState = 0;
	}

	private void SetBucksSync_TempValue(int kind, int sIndex, int sCoin, int upgradeID, int upgradeLV, int repairID, int repairDur)
	{
		m_ibucks_kind = kind;
		m_ibucks_sIndex = sIndex;
		m_ibucks_sCoin = sCoin;
		m_ibucks_upgradeID = upgradeID;
		m_ibucks_upgradeLV = upgradeLV;
		m_ibucks_repairID = repairID;
		m_ibucks_repairDur = repairDur;
	}

	/// <summary>
	/// Yes deducts the staged cost. If Change_Bucks returns false, popup 4 is shown and nothing is
	/// logged. No clears the shop index and hides the general popup.
	/// </summary>
	private void OnClickBucksYesNo(bool bYes)
	{
		if (bYes)
		{
			if (mPlayer.Change_Bucks(-m_ibucks_sCoin))
			{
				// Index 1000799 logs nothing and switches straight to the battle map.
				if (m_ibucks_sIndex != 1000799)
				{
					if (m_ibucks_sIndex < 1000200)
					{
						if (m_ibucks_upgradeID > 0)
						{
							// Upgrade and repair logging is wrapped so that an exception cannot
							// stop the category from being recorded below.
							try
							{
								RF2UI_Control.instance().facebook_json.Equip_Upgrade(0, (int)rodData.id, 1);
							}
							catch
							{
							}
						}
						if (m_ibucks_repairID > 0)
						{
							try
							{
								RF2UI_Control.instance().facebook_json.Equip_Repair(0, (int)rodData.id, 1);
							}
							catch
							{
							}
						}
						if (m_ibucks_upgradeID == 0 && m_ibucks_repairID == 0)
						{
							RF2UI_Control.instance().facebook_json.Equip_Buy(0, (int)rodData.id, 1, 1, (int)rodData.id + 1000000);
						}
						m_iEquip_kind = 0;
					}
					else if (m_ibucks_sIndex < 1000300)
					{
						if (m_ibucks_upgradeID > 0)
						{
							try
							{
								RF2UI_Control.instance().facebook_json.Equip_Upgrade(1, (int)lineData.id, 1);
							}
							catch
							{
							}
						}
						if (m_ibucks_repairID > 0)
						{
							try
							{
								RF2UI_Control.instance().facebook_json.Equip_Repair(1, (int)lineData.id, 1);
							}
							catch
							{
							}
						}
						if (m_ibucks_upgradeID == 0 && m_ibucks_repairID == 0)
						{
							RF2UI_Control.instance().facebook_json.Equip_Buy(1, (int)lineData.id, 1, 1, (int)lineData.id + 1000000);
						}
						m_iEquip_kind = 1;
					}
					else if (m_ibucks_sIndex < 1000400)
					{
						RF2UI_Control.instance().facebook_json.Equip_Buy(2, (int)lureData.id, 1, Popup_General_Panel.Multiple_BuyCount, (int)lureData.id + 1000000);
						m_iEquip_kind = 2;
					}
					else if (m_ibucks_sIndex < 1000500)
					{
						// A reel is logged with item id index + 800 and shop id index + 1000400,
						// e.g. index 2 gives 802 and 1000402.
						RF2UI_Control.instance().facebook_json.Equip_Buy(3, m_iStore_Select_Index + 800, 1, 1, m_iStore_Select_Index + 400 + 1000000);
						m_iEquip_kind = 3;
					}
					else if (m_ibucks_sIndex < 1000600)
					{
						// The selected tackle box index is offset twice, e.g. selection 1 gives
						// position 1000501 and tackle 501.
						int sPos_Index = RF2UI_Control.instance().GetSelectTackleBoxIndex() + 1000500;
						int sTack_Index = RF2UI_Control.instance().GetSelectTackleBoxIndex() + 500;
						RF2UI_Control.instance().facebook_json.Equip_Buy_TackleBox(sPos_Index, sTack_Index);
					}
					else if (m_ibucks_sIndex < 1000610)
					{
						RF2UI_Control.instance().facebook_json.Equip_Buy_Coin_Enegry_Item(0, m_ibucks_sIndex, 1);
					}
					else if (m_ibucks_sIndex < 1000700)
					{
						RF2UI_Control.instance().facebook_json.Equip_Buy_Coin_Enegry_Item(1, m_ibucks_sIndex, 1);
					}
					else if (m_ibucks_sIndex < 1000799)
					{
						RF2UI_Control.instance().facebook_json.Equip_Buy_Coin_Enegry_Item(2, m_ibucks_sIndex, Popup_General_Panel.Multiple_BuyCount);
					}
					else if (m_ibucks_sIndex < 1001000 && m_ibucks_sIndex != 1000903 && m_ibucks_sIndex != 1000914)
					{
						RF2UI_Control.instance().facebook_json.Equip_Buy_OpenMap(m_ibucks_sIndex);
					}
					switch (m_ibucks_sIndex)
					{
					case 1001000:
					case 1001001:
					case 1001002:
					case 1001003:
					case 1001004:
					case 1001005:
						break;
					case 1002000:
					case 1002001:
					case 1002002:
					case 1002003:
					case 1002004:
					case 1002005:
					case 1002006:
					case 1002007:
					case 1002008:
					case 1002009:
					case 1000903:
					case 1000914:
						RF2UI_Control.instance().facebook_json.Equip_Buy_PlayItem(m_ibucks_sIndex);
						break;
					// Both repair-all indices pass the rod and line IDs staged elsewhere; only the
					// final argument differs, 1 or 0.
					case 2000100:
						RF2UI_Control.instance().facebook_json.Equip_RepairAll(m_iRepair_Rid, m_iRepair_Lid, 1);
						break;
					case 2000200:
						RF2UI_Control.instance().facebook_json.Equip_RepairAll(m_iRepair_Rid, m_iRepair_Lid, 0);
						break;
					}
				}
				else
				{
					RF2UI_Control.instance().ChangeSelectMapToBattleMap();
					Popup_General_Panel.Root.SetActive(false);
				}
			}
			else
			{
				ShowGeneralPopup(4, PopupType.PB_YESNO);
			}
		}
		else
		{
			m_ibucks_sIndex = 0;
			Popup_General_Panel.Root.SetActive(false);
		}
	}

	/// <summary>
	/// Shop index is 1000000 plus the rod id, e.g. id 105 gives 1000105, which lands in the rod
	/// range. powerUpgrade is read at UpgradeLevel + 1, so a rod at its last level would throw
	/// IndexOutOfRangeException.
	/// </summary>
	public void SetRodUpgradeValue(RodData rd, int costValue)
	{
		int shopIndex = 1000000 + (int)rd.id;
		SetBucksSync_TempValue(1, shopIndex, costValue, (int)rd.id, rd.UpgradeLevel, 0, 0);
		rodData = rd;
		m_iPopupComplete = 2;
		ShowUpgradePopup(rd.UpgradeLevel, (int)rd.powerUpgrade[rd.UpgradeLevel], (int)rd.powerUpgrade[rd.UpgradeLevel + 1], costValue, true, true);
	}

	/// <summary>
	/// Coin path: nothing is staged for the bucks sync; only the coin fields and rod are stored.
	/// </summary>
	public void SetRodUpgradeValue_Coin(RodData rd, int costValue)
	{
		rodData = rd;
		m_iCoins_cost = costValue;
		m_iCoins_upgradeID = (int)rd.id;
		m_iCoins_repairID = 0;
		m_iPopupComplete = 1;
		ShowUpgradePopup(rd.UpgradeLevel, (int)rd.powerUpgrade[rd.UpgradeLevel], (int)rd.powerUpgrade[rd.UpgradeLevel + 1], costValue, true, false);
	}

	public void SetRodRepairValue(RodData rd, int costValue)
	{
		string text = RF2UI_Control.instance().m_SourceTextData.Get_Repair_Bucks(costValue);
		Popup_General_Panel.text_Label.text = text;
		// Rounds the missing durability up, e.g. max 100 and current 62.5 give 38.
		int duration = Mathf.CeilToInt(rd.CurMaxDuration - rd.CurDuration);
		int shopIndex = 1000000 + (int)rd.id;
		SetBucksSync_TempValue(2, shopIndex, costValue, 0, 0, (int)rd.id, duration);
		rodData = rd;
		m_iPopupComplete = 4;
	}

	/// <summary>
	/// Coin repair stores the rod id as the repair ID and leaves the upgrade ID 0, which marks a
	/// repair.
	/// </summary>
	public void SetRodRepairValue_Coin(RodData rd, int costValue)
	{
		rodData = rd;
		m_iCoins_cost = costValue;
		m_iCoins_upgradeID = 0;
		m_iCoins_repairID = (int)rd.id;
		string text = RF2UI_Control.instance().m_SourceTextData.Get_Repair_Coins(costValue);
		Popup_General_Panel.text_Label.text = text;
		m_iPopupComplete = 3;
	}

	/// <summary>
	/// Kind 0 with no upgrade or repair IDs marks a purchase. selectIndex is later used by
	/// SetReturnOK to select the bought rod.
	/// </summary>
	public void SetRodPurchaseValue(RodData rd, int costValue, int selectIndex)
	{
		string text = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();
		Popup_General_Panel.text_Label.text = text;
		int shopIndex = 1000000 + (int)rd.id;
		SetBucksSync_TempValue(0, shopIndex, costValue, 0, 0, 0, 0);
		rodData = rd;
		m_iStore_Select_Index = selectIndex;
	}

	public void SetRodPurchaseValue_Coin(RodData rd, int costValue, int selectIndex)
	{
		string text = RF2UI_Control.instance().m_SourceTextData.Get_Purchase();
		Popup_General_Panel.text_Label.text = text;
		rodData = rd;
		m_iCoins_cost = costValue;
		m_iCoins_upgradeID = 0;
		m_iCoins_repairID = 0;
		m_iStore_Select_Index = selectIndex;
	}

	/// <summary>
	/// Same as the rod upgrade but with tensionUpgrade. The line branch of SetReturnOK is reached
	/// only for ids 200 to 299, e.g. id 210 gives 1000210.
	/// </summary>
	public void SetLineUpgradeValue(LineData rd, int costValue)
	{
		int shopIndex = 1000000 + (int)rd.id;
		SetBucksSync_TempValue(1, shopIndex, costValue, (int)rd.id, rd.UpgradeLevel, 0, 0);
		lineData = rd;
		m_iPopupComplete = 2;
		ShowUpgradePopup(rd.UpgradeLevel, (int)rd.tensionUpgrade[rd.UpgradeLevel], (int)rd.tensionUpgrade[rd.UpgradeLevel + 1], costValue, false, true);
	}
}
