using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public partial class RF2Facebook_Json : MonoBehaviour
{
    public FriendEvent mFriendEvent;
    public Json_2060 BattleLogJson;
    public Result_2000 result_Json_2000;
    public Result_2003 result_Json_2003;
    public Result_2010 result_Json_2010;
    public Result_2020 result_Json_2020;
    public Result_2030 result_Json_2030;
    public Result_2040 result_Json_2040;
    /// <summary>
    /// result_Json_2050 and result_Json_2060 share the Result_2040 type with result_Json_2040.
    /// </summary>
    public Result_2040 result_Json_2050;
    public Result_2040 result_Json_2060;
    public Result_2070 result_Json_2070;
    public Result_3004 result_Json_3004;
    public Result_3005 result_Json_3005;
    public Result_3006 result_Json_3006;
    public Result_3012 result_Json_3012;
    public Result_4000 result_Json_4000;
    public Result_4002 result_Json_4002;
    public Result_4003 result_Json_4003;
    public Result_4004 result_Json_4004;
    public Result_4005 result_Json_4005;
    public Result_4006 result_Json_4006;
    public Result_4008 result_Json_4008;
    public Result_4009 result_Json_4009;
    public Result_4010 result_Json_4010;
    public Result_4011 result_Json_4011;
    public Result_4012 result_Json_4012;
    public Result_4013 result_Json_4013;
    public Result_4014 result_Json_4014;
    public Result_4015 result_Json_4015;
    public Result_4016 result_Json_4016;
    /// <summary>
    /// Codes 4017 and 4019 keep only the base result type, with no code-specific data class.
    /// </summary>
    public Result_JsonBase result_Json_4017;
    public Result_JsonBase result_Json_4019;
    public Result_4020 result_Json_4020;
    public Result_5000 result_Json_5000;
    public Result_5001 result_Json_5001;
    public Result_5002 result_Json_5002;
    public Result_5003 result_Json_5003;
    public Result_5004 result_Json_5004;
    public Result_5005 result_Json_5005;
    public Result_5006 result_Json_5006;
    public Result_5007 result_Json_5007;
    public Result_5008 result_Json_5008;
    public Result_5009 result_Json_5009;
    public Result_5010 result_Json_5010;
    public Result_5011 result_Json_5011;
    public Result_6000 result_Json_6000;
    public Result_6001 result_Json_6001;
    public Result_6002 result_Json_6002;
    public Result_6003 result_Json_6003;
    public Result_6004 result_Json_6004;
    public Result_6005 result_Json_6005;
    public Result_6006 result_Json_6006;
    public Result_6007 result_Json_6007;
    public Result_6008 result_Json_6008;
    public Result_6009 result_Json_6009;
    public Result_6010 result_Json_6010;
    public Result_6012 result_Json_6012;
    public Result_6013 result_Json_6013;
    public Result_6014 result_Json_6014;
    public Result_7000 result_Json_7000;
    public Result_7100 result_Json_7100;
    public Result_7200 result_Json_7200;
    public Result_7101 result_Json_7101;
    public Result_7103 result_Json_7103;
    public Result_7104 result_Json_7104;
    public Result_7105 result_Json_7105;
    public Result_7106 result_Json_7106;
    public Result_7102 result_Json_7102;
    /// <summary>
    /// Holds the plain request text until SendJsonWait replaces it in place with the encrypted
    /// text. After a send it no longer holds readable JSON.
    /// </summary>
    private string strJson = string.Empty;
    /// <summary>
    /// The same key is used to encrypt each outgoing body and to decrypt each reply in
    /// SendJsonWait.
    /// </summary>
    private readonly string key = "REPLACE_WITH_32_CHAR_AES_KEY_000";
    private string url_port_number = "13000";
    /// <summary>
    /// Becomes the last URL path segment and is parsed with int.Parse in SendJsonWait. It must stay
    /// a plain integer string, or the coroutine throws before anything is sent.
    /// </summary>
    private string url_socket_number = "2000";
    private string strBeforeSocket = string.Empty;
    private string comm = "IOS";
    private string facebookid = "player@mail.example";
    private string idfa = "00000000000000000000000000000000";
    private long facebook_Long_Id;
    private int userIndex = -1;
    private int gameid = 1000000;
    public static int gamever = 112;
    private bool isCheckInvite = true;
    private string facebook_invite_token = string.Empty;
    private long pIndex = 1L;
    private long m_iMailIndex;
    private int m_iRewardType;
    private int m_iRewardItemAmount;
    /// <summary>
    /// The field is public so other scripts can read it, but Unity hides it in the inspector. It
    /// starts at -99 until something assigns it.
    /// </summary>
    [HideInInspector]
    public int m_iVerShopInfo = -99;
    private int m_iGetTodayPcount;
    private bool get4008Complete;
    private List<Result_4004.Result_4004_Data> list_4004 = new List<Result_4004.Result_4004_Data>();
    private int m_Equip_type_i;
    private int m_Equip_id_i;
    private int m_Equip_coin_bucks_type_i;
    /// <summary>
    /// Defaults to 1, so a coin or energy purchase sent before Equip_Buy_Coin_Enegry_Item has set a
    /// count uses one unit.
    /// </summary>
    private int m_Equip_bCount = 1;
    private long m_Equip_rIndex_l;
    private int m_Equip_buyType;
    private int m_Equip_buyCount;
    private int m_Equip_shopIndex;
    private int m_iEquip_Rid;
    private int m_iEquip_Lid;
    private int m_qType;
    private int m_qID;
    private int m_qCount;
    private int m_qEnd;
    private int m_qNext;
    private int m_dailyTypeKind;
    private List<Result_5002.Result_5002_Data_Rod> list_rod = new List<Result_5002.Result_5002_Data_Rod>();
    private List<Result_5002.Result_5002_Data_Line> list_line = new List<Result_5002.Result_5002_Data_Line>();
    private List<Result_5002.Result_5002_Data_Lure> list_lure = new List<Result_5002.Result_5002_Data_Lure>();
    private List<Result_5002.Result_5002_Data_Reel> list_reel = new List<Result_5002.Result_5002_Data_Reel>();
    /// <summary>
    /// The catch results are kept in obscured types, which store their values in memory in a masked
    /// form rather than as plain numbers.
    /// </summary>
    private ObscuredInt mGame_GetCoin = 0;
    private ObscuredInt mGame_GetBuck = 0;
    private ObscuredInt mGame_FishID = 0;
    private ObscuredFloat mGame_FishLbs = 0f;
    private ObscuredInt mGame_GetExp = 0;
    private ObscuredInt mGame_Get408 = 0;
    private ObscuredInt mGame_Get409 = 0;
    private ObscuredInt mGame_Get410 = 0;
    private ObscuredInt mGame_FishSell_Coin = 0;
    private int m_FishID;
    private float m_Fish_Lbs;
    private float m_Fish_Lbs_base;
    private bool m_bResult_Rank;
    private int mGame_FishSell_use416;
    private string strIN_fishID = string.Empty;
    private string strIN_fishlbs = string.Empty;
    private List<Result_6002.Result_6002_Data> list_fishAlbum = new List<Result_6002.Result_6002_Data>();
    private long game_rIndex;
    private long game_nIndex;
    private int game_brag_type;
    private int userItemType;
    /// <summary>
    /// Public for other scripts, but Unity neither serializes nor shows these values. They reset to
    /// defaults with each new component.
    /// </summary>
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
    private bool isBuyRechargeBuck;
    private string url = string.Empty;
    private bool NetworkLocked;
    /// <summary>
    /// Only stores and returns the flag. Nothing in this class checks it before sending a request.
    /// </summary>
    public bool getNetworkLocks() { return NetworkLocked; }
    public void setNetworkLocks(bool bLock) { NetworkLocked = bLock; }
    [NonSerialized]
    public bool isFirstRanking;
    [NonSerialized]
    public int tourRankingMap;
    [NonSerialized]
    public int tourRankingType;
    [NonSerialized]
    public bool m_bAdCheckInit;
    [NonSerialized]
    public int endHelpNum;
    private float logStartRodDur;
    private float logStartLineDur;
    private DateTime logStartTime;
    private float logReeling;
    private int m_iAfterLog;
    private int m_iLogFailCause;
    /// <summary>
    /// Maps a request code to a callback that receives the decrypted reply text. Only one entry
    /// exists per code, and SendJsonWait removes it after it runs or after an exception.
    /// </summary>
    private Dictionary<int, OnServerReturn> onServerReturn = new Dictionary<int, OnServerReturn>();
    private int m_iAlbumQuestFishID;
    private int m_iAlbumQuestItemIndex;
    private int m_iSpotAlbumeDoneIndex;
    private int m_iSpotAlbumeMapIndex;
    private bool m_bIsCheckAlbumQuest;
    public int reqFishID;
    private bool bBlackOrMain;
    private static Dictionary<string, int> vv;
    private static Dictionary<string, int> vw;

    /// <summary>
    /// Coroutine that performs one request and reply round trip. It must be started by a
    /// MonoBehaviour coroutine runner, because it yields on the WWW transfer.
    /// </summary>
    private IEnumerator SendJsonWait()
    {
        // The code is read once into a local before the yield. A request started while this one
        // waits can change url_socket_number, but this one still dispatches its reply under its
        // own code.
        int m_iSocketNum = int.Parse(url_socket_number);
        url = "http://" + GlobalData.Str_Server_Ip + ":" + url_port_number + "/" + url_socket_number;
        // Request and reply logging is turned off when BuildServerKind is 2.
        if (GlobalData.BuildServerKind != 2)
        {
            Debug.Log("FJON_SEND!  port = " + url_port_number + "  socket = " + url_socket_number + " data = " + strJson);
            Debug.Log("json url" + url);
        }
        // Encryption happens here, after the log line, so the log shows the readable body.
        strJson = AESEncrypt256(strJson, key);
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Content-Type", "text/plain");
        header.Add("Content-Length", strJson.Length.ToString());
        WWW www = null;
        // Passing a body makes WWW send a POST. The encrypted string is converted to UTF-8 bytes.
        www = new WWW(url, Encoding.UTF8.GetBytes(strJson), header);
        yield return www;
        if (www.error == null)
        {
            try
            {
                // Decrypt256, GetResult_Json and the callback all run inside this try. If any of
                // them throws, the catch clears the callback and stops the indicator, so a
                // callback never runs after its result handler failed.
                string wwwData = Decrypt256(www.text, key);
                if (GlobalData.BuildServerKind != 2)
                {
                    Debug.Log("FJON_Get!  Socket=" + m_iSocketNum + " data Decrypt =" + wwwData);
                }
                GetResult_Json(m_iSocketNum, wwwData);
                // The callback runs only after GetResult_Json, so it sees the result fields
                // already updated. It is removed so it fires only once.
                if (onServerReturn.ContainsKey(m_iSocketNum))
                {
                    onServerReturn[m_iSocketNum](wwwData);
                    onServerReturn.Remove(m_iSocketNum);
                }

            }
            catch(Exception e)
            {
                Debug.LogError("error on network:" + m_iSocketNum + "," + e);
                onServerReturn.Remove(m_iSocketNum);
                Support.StopIndicator();
            }
        }
        else
        {
            Debug.LogError("FJON_ERROR_www.error : " + m_iSocketNum + " : " + www.error);
            // Codes 2050, 2010 and 4001 stop the loading indicator and show popup 31. Codes of
            // 7000 and above show the same popup but leave the indicator running.
            if (m_iSocketNum == 2050 || m_iSocketNum == 2010 || m_iSocketNum == 4001 || m_iSocketNum >= 7000)
            {
                if (m_iSocketNum == 2050 || m_iSocketNum == 2010 || m_iSocketNum == 4001)
                {
                    Support.StopIndicator();
                }
                PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
            }
            else
            {
                switch (m_iSocketNum)
                {
                    case 5009:
                        Support.StopIndicator();
                        mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
                        break;
                    // A failed rank query shows the sync error on the battle result screen only
                    // for result-screen queries (m_bResult_Rank). In every case it skips the popup
                    // and the indicator stop.
                    case 6006:
                        if (m_bResult_Rank)
                        {
                            mFriendEvent.mRF2UI_Control.BattleResult_grp.ErrorMsg_Label.text = mFriendEvent.mRF2UI_Control.m_SourceTextData.GetSyncError();
                            mFriendEvent.mRF2UI_Control.BattleResult_grp.ErrorMsg_Label.gameObject.SetActive(true);
                        }
                        break;
                    default:
                        Support.StopIndicator();
                        PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
                        break;
                }
            }
        }
        // Runs on both the success and error paths, releasing the transfer once its result has
        // been handled.
        www.Dispose();
        www = null;
    }

    /// <summary>
    /// Sends code 2000 with isBuyRechargeBuck false. SetBucksSyncStore sends the same request with
    /// the flag true, and that flag is the only difference between them.
    /// </summary>
    public void SetBaseBucksSync(int mIndex, int m_sCoin)
    {
        sIndex = mIndex;
        sCoin = m_sCoin;
        isBuyRechargeBuck = false;
        SetJsonData(2000, false);
    }

    public void SetBucksSyncStore(int mIndex, int m_sCoin)
    {
        sIndex = mIndex;
        sCoin = m_sCoin;
        isBuyRechargeBuck = true;
        SetJsonData(2000, false);
    }

    /// <summary>
    /// Generic sender: the caller picks the code, and the index, bucks, upgrade and repair values
    /// are stored in the public fields first.
    /// </summary>
    public void SetVlaue(int socket_num, int index, int bucks, int upID, int upLV, int reID, int reDur)
    {
        sIndex = index;
        sCoin = bucks;
        upgradeID = upID;
        upgradeLV = upLV;
        repairID = reID;
        repairDur = reDur;
        SetJsonData(socket_num, false);
    }

    public void GetServerStateAndAd()
    {
        // The server state step is reset to 0 before requesting code 2050.
        GlobalData.Instance().ServerStateStep = 0;
        SetJsonData(2050, false);
    }

    public void Friend_Invite(string inviteToken, bool isCheck)
    {
        facebook_invite_token = inviteToken;
        isCheckInvite = isCheck;
        SetJsonData(3000, false);
    }

    public void Friend_MyGift_List()
    {
        SetJsonData(3005, false);
    }

    public void Friend_GetGift(long m_pIndex)
    {
        Support.StartIndicator();
        pIndex = m_pIndex;
        SetJsonData(3006, false);
    }

    public void Friend_GetGiftAll()
    {
        Support.StartIndicator();
        SetJsonData(3014, false);
    }

    public void Energy_Sync()
    {
        SetJsonData(4000, false);
    }

    public void GetShopPriceInfo(int kind)
    {
        // Kind 0 requests code 4008, and any other value requests 4009.
        if (kind == 0)
            SetJsonData(4008, false);
        else
            SetJsonData(4009, false);
    }

    public void GetMailList()
    {
        SetJsonData(4010, false);
    }

    public void GetInboxMail(long index, int mRewardType, int mRewardItemAmount)
    {
        Support.StartIndicator();
        m_iMailIndex = index;
        m_iRewardType = mRewardType;
        m_iRewardItemAmount = mRewardItemAmount;
        SetJsonData(4011, false);
    }

    public void DailyConnectCheck()
    {
        SetJsonData(4012, false);
    }

    /// <summary>
    /// Repair, upgrade, buy and repair-all requests pass true as SetJsonData's second argument.
    /// These also start the indicator right after the call.
    /// </summary>
    public void Equip_Repair(int m_type, int m_id, int m_rtype)
    {
        m_Equip_type_i = m_type;
        m_Equip_id_i = m_id;
        m_Equip_coin_bucks_type_i = m_rtype;
        SetJsonData(5000, true);
        Support.StartIndicator();
    }

    public void Equip_Upgrade(int m_type, int m_id, int m_rtype)
    {
        m_Equip_type_i = m_type;
        m_Equip_id_i = m_id;
        m_Equip_coin_bucks_type_i = m_rtype;
        SetJsonData(5001, true);
        Support.StartIndicator();
    }

    public void Equip_List(int m_type)
    {
        m_Equip_type_i = m_type;
        SetJsonData(5002, false);
    }

    public void Equip_change(int m_type, long rindex)
    {
        m_Equip_type_i = m_type;
        m_Equip_rIndex_l = rindex;
        SetJsonData(5003, true);
    }

    public void Equip_Buy(int m_type, int rID, int buyType, int buyCount, int shopIndex)
    {
        m_Equip_type_i = m_type;
        m_Equip_id_i = rID;
        m_Equip_buyType = buyType;
        m_Equip_buyCount = buyCount;
        m_Equip_shopIndex = shopIndex;
        SetJsonData(5014, true);
        Support.StartIndicator();
    }

    /// <summary>
    /// The tackle box purchase reuses m_Equip_id_i for the item id.
    /// </summary>
    public void Equip_Buy_TackleBox(int shopIndex, int itemID)
    {
        m_Equip_shopIndex = shopIndex;
        m_Equip_id_i = itemID;
        SetJsonData(5005, true);
        Support.StartIndicator();
    }

    public void Equip_Buy_Coin_Enegry_Item(int m_type, int shopIndex, int m_bCount)
    {
        m_Equip_type_i = m_type;
        m_Equip_shopIndex = shopIndex;
        m_Equip_bCount = m_bCount;
        SetJsonData(5006, true);
    }

    public void Equip_Buy_OpenMap(int shopIndex)
    {
        m_Equip_shopIndex = shopIndex;
        SetJsonData(5018, true);
    }

    public void Equip_Buy_PlayItem(int shopIndex)
    {
        m_Equip_shopIndex = shopIndex;
        SetJsonData(5008, true);
    }

    public void Equip_RepairAll(int m_rid, int m_lid, int m_rtype)
    {
        m_iEquip_Rid = m_rid;
        m_iEquip_Lid = m_lid;
        m_Equip_coin_bucks_type_i = m_rtype;
        SetJsonData(5009, true);
        Support.StartIndicator();
    }

    public void FishingCancel()
    {
        // The ids of the currently selected rod and line are read from Player and cast to int
        // before sending code 5011.
        m_iEquip_Rid = (int)Player.Instance().GetSelectRodData().id;
        m_iEquip_Lid = (int)Player.Instance().GetSelectLineData().id;
        SetJsonData(5011, true);
        Support.StartIndicator();
    }

    public void Game_GetQuestList()
    {
        SetJsonData(6019, false);
    }

    public void Game_ChangeQuestInfo(int qType, int qID, int qCount, int qEnd, int qNext)
    {
        m_qType = qType;
        m_qID = qID;
        m_qCount = qCount;
        m_qEnd = qEnd;
        m_qNext = qNext;
        // Code 6020 is sent with the flag true only when qEnd is exactly 1. Any other value sends
        // false.
        if (qEnd == 1)
        {
            SetJsonData(6020, true);
        }
        else
        {
            SetJsonData(6020, false);
        }
    }

    /// <summary>
    /// Same as Game_ChangeQuestInfo plus m_dailyTypeKind. The non-daily version leaves
    /// m_dailyTypeKind at whatever the last daily call stored.
    /// </summary>
    public void Game_ChangeQuestInfo_Daily(int qType, int qID, int qCount, int qEnd, int qNext, int typeKind)
    {
        m_qType = qType;
        m_qID = qID;
        m_qCount = qCount;
        m_qEnd = qEnd;
        m_qNext = qNext;
        m_dailyTypeKind = typeKind;
        if (qEnd == 1)
        {
            SetJsonData(6020, true);
        }
        else
        {
            SetJsonData(6020, false);
        }
    }

    public void Game_GetFishAlbumList()
    {
        SetJsonData(6002, false);
    }

    public void Game_Start()
    {
        SetJsonData(6003, false);
    }

    public static int nowDateToInt()
    {
        // Formats the local date as yyyyMMdd and parses it. The result is always eight digits,
        // which fits in an int.
        return int.Parse(DateTime.Now.ToString("yyyyMMdd"));
    }
    
    public void Game_Fish_Catch(int getCoin, int getBucks, int fishid, float fishlbs, int exp, int m408, int m409, int m410)
    {
        mGame_GetCoin = getCoin;
        mGame_GetBuck = getBucks;
        mGame_FishID = fishid;
        mGame_FishLbs = fishlbs;
        mGame_GetExp = exp;
        mGame_Get408 = m408;
        mGame_Get409 = m409;
        mGame_Get410 = m410;
        // A successful catch is logged with result cause 1 together with all rewards. m_iAfterLog
        // is reset to 0 before code 2020 is sent.
        BattleLogSetResult(1, getCoin, getBucks, fishid, fishlbs, exp, m408, m409, m410);
        m_iAfterLog = 0;
        m_bAdCheckInit = false;
        SetJsonData(2020, false);
    }

    public void Game_Fish_Sell(int getCoin)
    {
        mGame_FishSell_Coin = getCoin;
        mGame_FishSell_use416 = 0;
        // The 416 flag is set only when the coin booster is on and the inventory holds at least
        // one item 416. The usage is also reported to analytics.
        if (Player.Instance().UseCoinBooster)
        {
            ItemData itemDataFromID = Player.Instance().Inventory.GetItemDataFromID(416);
            if (itemDataFromID != null && itemDataFromID.Quantity > 0)
            {
                mGame_FishSell_use416 = 1;
                Analytics.Adbrix.Instance.AdbrixRetention("USE_ITEM", "416");
            }
        }
        SetJsonData(6005, false);
    }

    public void Game_GetFishRankInfo(int fishid, float getFishLbs, bool bResult, OnServerReturn serverReturn = null)
    {
        m_FishID = fishid;
        m_Fish_Lbs = getFishLbs;
        // The weight is kept twice, so one copy can be changed while m_Fish_Lbs_base keeps the
        // original.
        m_Fish_Lbs_base = getFishLbs;
        m_bResult_Rank = bResult;
        // For result-screen queries the high score groups and the error label are hidden before
        // the request. A failure then shows the label again through SendJsonWait.
        if (m_bResult_Rank)
        {
            for (int i = 0, max_i = mFriendEvent.mRF2UI_Control.BattleResult_grp.HighScore_grp.Length; i < max_i; i++)
                mFriendEvent.mRF2UI_Control.BattleResult_grp.HighScore_grp[i].SetActive(false);
            mFriendEvent.mRF2UI_Control.BattleResult_grp.ErrorMsg_Label.gameObject.SetActive(false);
        }
        // The optional callback is registered under code 6006 and fires once after the rank reply
        // is handled.
        SetJsonData(6006, false, serverReturn);
    }

    public void Game_FishTank_IN(string mFishID, string mWeight)
    {
        strIN_fishID = mFishID;
        strIN_fishlbs = mWeight;
        SetJsonData(6007, false);
    }

    public void Game_UseItem_408()
    {
        SetJsonData(6008, false);
    }

    public void Game_Lure_Destory(long rIndex, long nIndex, bool isFail)
    {
        game_rIndex = rIndex;
        game_nIndex = nIndex;
        // The log records m_iLogFailCause with zero rewards. On failure, m_iAfterLog is set to 1
        // and code 2060 is sent. Otherwise code 6009 is sent.
        BattleLogSetResult(m_iLogFailCause, 0, 0, 0, 0f, 0, 0, 0, 0);
        if (isFail)
        {
            m_iAfterLog = 1;
            SetJsonData(2060, false);
        }
        else
        {
            SetJsonData(6009, false);
        }
    }

    public void Game_Brag(int mType)
    {
        game_brag_type = mType;
        SetJsonData(6010, false);
    }

    public void UseUserItemType(int itemType)
    {
        userItemType = itemType;
        SetJsonData(6013, false);
        // Concatenating with string.Empty turns the item type into its decimal text, for example 3
        // becomes "3".
        Analytics.Adbrix.Instance.AdbrixRetention("USE_ITEM", string.Empty + itemType);
    }

    public void GetDailyMissionList()
    {
        SetJsonData(6012, false);
    }

    public bool bEnd4008
    {
        get
        {
            return get4008Complete;
        }
        set
        {
            get4008Complete = value;
        }
    }

    /// <summary>
    /// Null rods sort first: both null give 0, a null x gives -1, and a null y gives 1. For two
    /// rods the result is 0 when x has more Sales and 1 otherwise, so it is never negative for
    /// non-null inputs.
    /// </summary>
    private int CompareRodData(RodData x, RodData y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            return -1;
        }
        if (y == null)
        {
            return 1;
        }
        if (x.Sales > y.Sales)
        {
            return 0;
        }
        return 1;
    }

    private int GetLocalTime(int orgTime)
    {
        TimeZone currentTimeZone = TimeZone.CurrentTimeZone;
        DateTime now = DateTime.Now;
        TimeSpan utcOffset = currentTimeZone.GetUtcOffset(now);
        // Only the hour part of the UTC offset text is used. "09:00:00" gives 9 and "-05:00:00"
        // gives -5, so the minutes of an offset such as +05:30 are dropped.
        string[] offsetParts = utcOffset.ToString().Split(':');
        int offsetHours = int.Parse(offsetParts[0]);
        // The last two digits are dropped, and the rest is read as hours and minutes. For example,
        // 143000 becomes 1430, so the hour is 14 and the minutes are 30.
        orgTime /= 100;
        // The hour is shifted by the local offset minus 9. With offset 9, 1430 stays 1430. With
        // offset -5, a time of 300 gives 3 - 14 = -11, which wraps to 13 and returns 1300.
        int hour = orgTime / 100 + (offsetHours - 9);
        // The hour is reduced only while it is above 24, so a result of exactly 24 stays 24.
        for (; hour > 24; hour -= 24)
        {
        }
        while (hour < 0)
        {
            hour += 24;
        }
        // The hour and the untouched minutes are rebuilt into the hhmm form, for example hour 5
        // and 30 minutes give 530.
        return hour * 100 + orgTime % 100;
    }
}
