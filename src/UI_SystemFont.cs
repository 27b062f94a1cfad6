/*
 * Loads the current language's UI text from JSON resources through FileIO and returns strings by
 * section and numeric key. ChangeLangeUIFontText must run first: it reloads the root object,
 * caches one sub-dictionary per screen section, tells the listed UI components to refresh, then
 * reloads the item, tip and quest-description tables and the language list. Getters turn an int
 * into its decimal string key (5 becomes "5") and return the stored value's ToString(). A missing
 * key throws KeyNotFoundException, and an entry of the wrong shape becomes null at the cast. Some
 * getters patch the text afterwards, replacing "^n" with a newline or "#" with a number.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_SystemFont : MonoBehaviour
{
    /// <summary>
    /// Top-level JSON object for the current language. It stays null until ChangeLangeUIFontText
    /// runs, so every getter that reads it, or a section cached from it, throws before then.
    /// </summary>
    private Dictionary<string, object> txtSystemFontRoot = null;

    /// <summary>
    /// Per-section caches. Each is filled by its ChangeLang_ method from a section of
    /// txtSystemFontRoot and replaced on every language change.
    /// </summary>
    private Dictionary<string, object> dicPopupMsg;
    private Dictionary<string, object> dicPopupSetting;
    private Dictionary<string, object> dicSellFish;
    private Dictionary<string, object> dicSelectMap;
    private Dictionary<string, object> dicBattle;
    private Dictionary<string, object> dicResult;
    private Dictionary<string, object> dicQuest;
    private Dictionary<string, object> dicPlayerInfo;
    private Dictionary<string, object> dicPrepare;
    private Dictionary<string, object> dicStore;
    private Dictionary<string, object> dicFishTank;
    private Dictionary<string, object> dicDaily;
    private Dictionary<string, object> dicMembership;
    private Dictionary<string, object> dicFriendInvite;
    private Dictionary<string, object> dicFriendFacebook;
    private Dictionary<string, object> dicFriendFishing;
    private Dictionary<string, object> dicFriendAdd;
    private Dictionary<string, object> dicFriendFriendshipPoint;
    private Dictionary<string, object> dicTournament;
    private Dictionary<string, object> dicSpotAlbumQuest;
    private Dictionary<string, object> dicInbox;

    /// <summary>物品名</summary>
    private Dictionary<string, object> dicTxtFish;
    /// <summary>
    /// These item tables are loaded by ChangeItemName from their own Data folders, not from
    /// txtSystemFontRoot.
    /// </summary>
    private Dictionary<string, object> dicTxtReel;
    private Dictionary<string, object> dicTxtLine;
    private Dictionary<string, object> dicTxtLure;
    private Dictionary<string, object> dicTxtRod;
    private Dictionary<string, object> dicTxtTackle;

    /// <summary>
    /// dicTxtConsume is read by GetConsumInfo with the plain index. dicTxtConsumeName is read with
    /// the shifted id that GetConsumName computes.
    /// </summary>
    private Dictionary<string, object> dicTxtConsume;
    private Dictionary<string, object> dicTxtConsumeName;

    /// <summary>
    /// All three lists come from the same Tip JSON. Name and Text are indexed in parallel with an
    /// index from GetItemTipRand, so Text needs at least as many entries as Name.
    /// </summary>
    private List<object> strNormalTip;
    private List<object> strItemTipName;
    private List<object> strItemTipText;

    private List<object> strQuestTip;

    /// <summary>
    /// The rank and daily tables are flat, keyed by quest number. The normal and ex tables are
    /// nested: a map key first, then a quest string.
    /// </summary>
    private Dictionary<string, object> dicRankQuestDesc;
    private Dictionary<string, object> dicDailyQuestDesc;
    private Dictionary<string, object> dicNormalQuestDesc;
    private Dictionary<string, object> dicExQuestDesc;

    private Dictionary<string, object> dicPopupSpecialDaily;
    private Dictionary<string, object> dicPopupLogin;

    private Dictionary<string, object> dicChampionShip;

    private Dictionary<string, object> dicDailyAlbum;

    private Dictionary<string, object> dicAqua;

    /// <summary>
    /// Guards SetLangTxt so the language lists are read once per component lifetime. Later language
    /// changes keep the first lists.
    /// </summary>
    private bool m_bIsLoadLangTxt = false;
    private List<object> listLanguageTxt;
    private List<object> listLanguageName;

    //--------------------------------------------------------------------------

    public static int MAX_NORMALTIP_INDEX = 64;
    /// <summary>
    /// GetNormalTip draws from these strNormalTip indices when Rank + 1 is below 6. For other ranks
    /// it draws from 0 to MAX_NORMALTIP_INDEX - 1, so the Normal list needs at least that many
    /// entries.
    /// </summary>
    private int[] under6NormalTipIndex =
    {
        0, 1, 2, 3, 4, 7, 21, 22, 24, 29, 32, 34
    };

    /// <summary>
    /// GetItemTipRand chooses from these indices when Player.IsBeginner is true. Each index is used
    /// with both the Name list and the Text list.
    /// </summary>
    private int[] under6ItemTipIndex =
    {
        3, 4, 10, 11
    };

    /// <summary>
    /// ChangeLangeUIFontText calls language-refresh methods on some of these references. Those must
    /// be assigned, or the refresh throws NullReferenceException partway through and leaves the
    /// later tables on the old language.
    /// </summary>
    public ResultFPandPT mResultFPandPT;
    public Friend_Panel mFriend_Panel;
    public Popup_Message mPopup_Message;
    public Quest_Quest mQuest_Quest;
    public Ready_Prepare mReayd_Prepare;
    public RechargePurchase mRechargePurchase;
    public RetriveTension mRetriveTension;
    public Popup_Message mPopup_Exit;
    public Popup_LureRecoverFont mPopup_LureRecover;
    public SelectMap_exMode[] mSelectMap_exMode;
    public SelectMap_Mode[] mSelectMap_Mode;
    public SelectMap_normalMode[] mSelectMap_normalMode;
    public SelectMap_Ready[] mSelectMap_Ready;
    public SelectMap_UnlockRank mSelectMap_UnlockRank;
    public TournamentMgr mTournamentMgr;
    public Store_Equip mStore_Equip_ChangeLang;

    /// <summary>
    /// ChangeItemName sets this to false when it starts and to true when it ends. It is false until
    /// the first language load has finished.
    /// </summary>
    public bool bLoadEnd = false;

    // Use this for initialization
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Returns a section of the root as a dictionary. The result is null if the section is not a
    /// JSON object, and a missing name throws KeyNotFoundException.
    /// </summary>
    public Dictionary<string, object> getJsonObject(string name)
    {
        return txtSystemFontRoot[name] as Dictionary<string, object>;
    }

    private void ChangeItemName()
    {
        // If any load below throws, bLoadEnd stays false. A reader that sees true knows every
        // table in this method has been replaced.
        bLoadEnd = false;

        dicTxtFish = FileIO.Instance().loadJsonData("Data/FishName/");
        dicTxtReel = FileIO.Instance().loadJsonData("Data/ReelName/");
        dicTxtLine = FileIO.Instance().loadJsonData("Data/LineName/");
        dicTxtLure = FileIO.Instance().loadJsonData("Data/LureName/");
        dicTxtRod = FileIO.Instance().loadJsonData("Data/RodName/");
        dicTxtTackle = FileIO.Instance().loadJsonData("Data/ItemBoxName/");

        dicTxtConsume = FileIO.Instance().loadJsonData("Data/ConsumableInfo/");
        dicTxtConsumeName = FileIO.Instance().loadJsonData("Data/ConsumableName/");

        // The four tip lists share one JSON object. A missing key throws, and a value that is not
        // a list leaves that field null.
        var json = FileIO.Instance().loadJsonData("Data/Tip/");
        strNormalTip = json["Normal"] as List<object>;
        strItemTipName = json["Name"] as List<object>;
        strItemTipText = json["Text"] as List<object>;

        strQuestTip = json["QuestTip"] as List<object>;

        dicRankQuestDesc = FileIO.Instance().loadJsonData("Data/RankQuest/Desc/");
        dicDailyQuestDesc = FileIO.Instance().loadJsonData("Data/DailyQuest/Desc/");
        dicNormalQuestDesc = FileIO.Instance().loadJsonData("Data/MapQuest_N/Desc/");
        dicExQuestDesc = FileIO.Instance().loadJsonData("Data/MapQuest_E/Desc/");

        bLoadEnd = true;
    }

    public void ChangeLangeUIFontText()
    {
        // The root must be reloaded before the ChangeLang_ calls, because each of them reads its
        // section through getJsonObject.
        txtSystemFontRoot = FileIO.Instance().loadJsonData("Data/UI_SystemFont/");

        RF2UI_Control.instance().m_SourceTextData.changeSourceTextData();

        ChangeLang_Message();
        ChangeLang_Store_Equip();
        ChangeLang_Membership();
        ChangeLang_Setting();
        ChangeLang_SellFish();
        ChangeLang_SelectMap();
        ChangeLang_Pause();
        ChangeLang_Result();
        ChangeLang_Quest();
        ChangeLang_PlayerInfo();
        ChangeLang_Prepare();
        ChangeLang_FishTank();
        ChangeLang_InBox();
        ChangeLang_Invite();

        ChangeLang_FacebookFriends();
        ChangeLang_FishingFriends();
        ChangeLang_AddFriends();
        ChangeLang_FriendshipPoint();
        ChangeLang_Tournament();
        ChangeLang_SpotAlbumQuest();
        ChangeLang_SpecialDaily();
        ChangeLang_Login();
        ChangeLang_Championship();

        ChangeLang_DailyAlbum();
        ChangeLang_Aquarium();

        // These components refresh only after every section cache above has been filled with the
        // new language.
        mResultFPandPT.ChangeLangeResultFPandPT();
        mFriend_Panel.ChangeLange_Friend_Panel();
        mPopup_Message.ChangeLang_PopupMessage();
        mPopup_Exit.ChangeLang_PopupMessage();
        mReayd_Prepare.ChangeLang_Ready_Prepare();
        mRechargePurchase.ChangeLang_RechargePurchase();
        mRetriveTension.ChangeLange_RetriveTension();
        mPopup_LureRecover.ChangeLang_PopupMessage();
        mTournamentMgr.ChangeLang_Tournament();

        // These two singletons are optional and are refreshed only when an instance exists.
        if (DailyAlbum.Instance != null)
        {
            DailyAlbum.Instance.ChangeLang();
        }

        if (AquariumUI.Instance != null)
        {
            AquariumUI.Instance.ChangeLang();
        }


        // Item names, tips and quest descriptions are loaded after the component refreshes above.
        // During those refreshes the item tables still hold the previous language.
        ChangeItemName();

        RF2UI_Control.instance().mDailyMissionEvent.ChangeLangDailyMission();

        SetLangTxt();

        // The country code table is loaded on the first call only and kept across language
        // changes.
        if (dicISO3ToISO2 == null)
        {
            dicISO3ToISO2 = FileIO.Instance().loadJsonDataTxt("Data/CountryCodeA3ToA2");
        }

        GetAlpha2Code(GlobalData.AppContryCode);
    }

    private Dictionary<string, object> dicISO3ToISO2;

    /// <summary>
    /// Looks the key up in dicISO3ToISO2 and returns "NONE" when the key is absent. The table is
    /// null until ChangeLangeUIFontText has run, so an earlier call throws.
    /// </summary>
    public string GetAlpha2Code(string key)
    {
        string strPram = "NONE";
        if (dicISO3ToISO2.ContainsKey(key))
        {
            strPram = dicISO3ToISO2[key].ToString();
        }
        return strPram;
    }

    private void SetLangTxt()
    {
        if (m_bIsLoadLangTxt == false)
        {
            m_bIsLoadLangTxt = true;
            var listLang = FileIO.Instance().loadJsonDataTxt("Data/Lang");
            listLanguageTxt = listLang["LanguageTxt"] as List<object>;
            listLanguageName = listLang["LanguageName"] as List<object>;
        }
    }

    /// <summary>
    /// id indexes the list loaded by SetLangTxt, and GetLangName uses the same id on its parallel
    /// list. An out-of-range id throws ArgumentOutOfRangeException.
    /// </summary>
    public string GetLangTxt(int id)
    {
        return listLanguageTxt[id].ToString();
    }

    public string GetLangName(int id)
    {
        return listLanguageName[id].ToString();
    }

    public string getFishName(int fishNum)
    {
        // Fish names are keyed by the plain number: 12 looks up "12".
        return dicTxtFish["" + fishNum].ToString();
    }

    public string getReelName(int reelNum)
    {
        // Reel keys are offset by 800, so reelNum 3 looks up "803".
        return dicTxtReel["" + (reelNum + 800)].ToString();
    }

    public string GetRodName(int rodNum)
    {
        // Rod entries are lists. This method returns element 0, GetRodGrade returns element 1 and
        // GetRodGradeStar returns element 2. A shorter list throws.
        var itemInfo = dicTxtRod["" + (rodNum)] as List<object>;
        return itemInfo[0].ToString();
    }

    public string GetRodGrade(int rodNum)
    {
        var itemInfo = dicTxtRod["" + (rodNum)] as List<object>;
        return itemInfo[1].ToString();
    }

    public string GetRodGradeStar(int rodNum)
    {
        var itemInfo = dicTxtRod["" + (rodNum)] as List<object>;
        return itemInfo[2].ToString();
    }

    public string GetLineName(int lineNum)
    {
        // Line entries follow the same list layout as rods: element 0 here, 1 for the grade, 2 for
        // the grade star.
        var itemInfo = dicTxtLine["" + (lineNum)] as List<object>;
        return itemInfo[0].ToString();
    }

    public string GetLineGrade(int lineNum)
    {
        var itemInfo = dicTxtLine["" + (lineNum)] as List<object>;
        return itemInfo[1].ToString();
    }

    public string GetLineGradeStar(int lineNum)
    {
        var itemInfo = dicTxtLine["" + (lineNum)] as List<object>;
        return itemInfo[2].ToString();
    }

    public string GetLureName(int lureeNum)
    {
        // Lure entries use the same three-element list layout as rods and lines.
        var itemInfo = dicTxtLure["" + (lureeNum)] as List<object>;
        return itemInfo[0].ToString();
    }

    public string GetLureGrade(int lureeNum)
    {
        var itemInfo = dicTxtLure["" + (lureeNum)] as List<object>;
        return itemInfo[1].ToString();
    }

    public string GetLureGradeStar(int lureeNum)
    {
        var itemInfo = dicTxtLure["" + (lureeNum)] as List<object>;
        return itemInfo[2].ToString();
    }

    public string getTackleBoxName(int boxNum)
    {
        // Tackle box names are plain strings keyed by the box number, not lists.
        return dicTxtTackle["" + boxNum].ToString();
    }

    private void ChangeLang_Message()
    {
        dicPopupMsg = getJsonObject("Message");
    }

    public string GetPopup_Message(int kind)
    {
        return dicPopupMsg["" + kind].ToString();
    }

    private void ChangeLang_Setting()
    {
        dicPopupSetting = getJsonObject("Setting");
    }

    public string GetPopup_Setting(int kind)
    {
        return dicPopupSetting["" + kind].ToString();
    }

    public string GetPopup_Setting_Language()
    {
        // This top-level string is read directly from the root rather than from a cached section.
        return txtSystemFontRoot["Setting_Lang"].ToString();
    }

    public string GetPopup_Tip()
    {
        return txtSystemFontRoot["Tip"].ToString();
    }

    private void ChangeLang_SpecialDaily()
    {
        dicPopupSpecialDaily = getJsonObject("SpecialDaily7");
    }

    public string GetSpecialDaily(int kind)
    {
        // kind.ToString() produces the same key as "" + kind used elsewhere.
        return dicPopupSpecialDaily[kind.ToString()].ToString();
    }

    private void ChangeLang_Login()
    {
        dicPopupLogin = getJsonObject("Login");
    }

    public string GetLogin(int kind)
    {
        return dicPopupLogin[kind.ToString()].ToString();
    }

    private void ChangeLang_Championship()
    {
        dicChampionShip = getJsonObject("Champ");
    }

    public string GetChamp(int kind)
    {
        return dicChampionShip[kind.ToString()].ToString();
    }

    private void ChangeLang_DailyAlbum()
    {
        dicDailyAlbum = getJsonObject("DailyAlbum");
    }

    public string GetDailyAlbum(int kind)
    {
        return dicDailyAlbum[kind.ToString()].ToString();
    }

    private void ChangeLang_Aquarium()
    {
        dicAqua = getJsonObject("Aquarium");
    }

    public string GetAqua(int kind)
    {
        return dicAqua[kind.ToString()].ToString();
    }

    private void ChangeLang_SellFish()
    {
        dicSellFish = getJsonObject("SellFish");
    }

    public string GetPopup_SellFish(int kind)
    {
        return dicSellFish["" + kind].ToString();
    }

    public string GetPopup_Reward(int kind)
    {
        // The Reward section is looked up from the root on every call instead of being cached, so
        // it always reflects the root currently loaded.
        Dictionary<string, object> dicPopupReward = getJsonObject("Reward");
        return dicPopupReward["" + kind].ToString();
    }

    public string GetPopup_RankUp(int kind)
    {
        // Like GetPopup_Reward, this reads its section fresh from the root on each call.
        Dictionary<string, object> dicPopupRankUp = getJsonObject("RankUp");
        return dicPopupRankUp["" + kind].ToString();
    }

    private void ChangeLang_SelectMap()
    {
        dicSelectMap = getJsonObject("SelectMap");
    }

    public string GetSelectMap(int kind)
    {
        return dicSelectMap["" + kind].ToString();
    }

    private void ChangeLang_Pause()
    {
        dicBattle = getJsonObject("Battle");
    }

    public string GetBattle_Pause(int kind)
    {
        return dicBattle["" + kind].ToString();
    }

    private void ChangeLang_Result()
    {
        dicResult = getJsonObject("Result");
    }

    public string GetResult(int kind)
    {
        return dicResult["" + kind].ToString();
    }

    private void ChangeLang_Quest()
    {
        dicQuest = getJsonObject("Quest");
    }

    public string GetQuest(int kind)
    {
        return dicQuest["" + kind].ToString();
    }

    private void ChangeLang_PlayerInfo()
    {
        dicPlayerInfo = getJsonObject("PlayerInfo");
    }

    public string GetPlayerInfo(int kind)
    {
        return dicPlayerInfo["" + kind].ToString();
    }

    private void ChangeLang_Prepare()
    {
        dicPrepare = getJsonObject("Prepare");
    }

    public string GetReady_Prepare(int kind)
    {
        return dicPrepare["" + kind].ToString();
    }

    private void ChangeLang_Store_Equip()
    {
        dicStore = getJsonObject("Store");
    }

    public string GetStore_Equip(int kind)
    {
        return dicStore["" + kind].ToString();
    }

    private void ChangeLang_Membership()
    {
        dicMembership = getJsonObject("Membership");
    }

    public string GetMembership(int kind)
    {
        return dicMembership["" + kind].ToString();
    }

    private void ChangeLang_FishTank()
    {
        dicFishTank = getJsonObject("FishTank");
    }

    public string GetFishTank(int kind)
    {
        return dicFishTank["" + kind].ToString();
    }

    private void ChangeLang_InBox()
    {
        dicInbox = getJsonObject("Inbox");
    }

    public string GetInBox(int kind)
    {
        // Entry 2 has one exact substring, including its '#' placeholder, removed before it is
        // returned; other kinds come back unchanged. Replace only matches that exact text, so an
        // entry 2 without it passes through as loaded.
        string str = dicInbox["" + kind].ToString();
        if (kind == 2)
        {
            string tempStr = str;
            tempStr = tempStr.Replace(" Отправитель: #", "");
            return tempStr;
        }
        else
        {
            return str;
        }
    }

    public string GetInBox_Gift()
    {
        // The Inbox label getters below read top-level keys of the root, not the Inbox section.
        return txtSystemFontRoot["Inbox_Gift"].ToString();
    }

    public string GetInBox_Mail()
    {
        return txtSystemFontRoot["Inbox_Mail"].ToString();
    }

    public string GetInBox_Mailwillbe()
    {
        return txtSystemFontRoot["Inbox_Mailwillbe"].ToString();
    }

    public string GetInBox_Youcurrently()
    {
        return txtSystemFontRoot["Inbox_MailYoucurrently"].ToString();
    }

    private void ChangeLang_Invite()
    {
        dicFriendInvite = getJsonObject("invite");
    }

    public string GetFriend_Invite(int kind)
    {
        return dicFriendInvite["" + kind].ToString();
    }

    private void ChangeLang_FacebookFriends()
    {
        dicFriendFacebook = getJsonObject("FacebookFriends");
    }

    public string GetFriend_FacebookFriends(int kind)
    {
        return dicFriendFacebook["" + kind].ToString();
    }

    private void ChangeLang_FishingFriends()
    {
        dicFriendFishing = getJsonObject("FishingFriends");
    }

    public string GetFriend_FishingFriends(int kind)
    {
        string str = dicFriendFishing["" + kind].ToString();
        if (kind == 0)
        {
            // Entry 0 stores line breaks as ';', and they are converted to newlines here.
            str = str.Replace(';', '\n');
        }
        return str;
    }

    private void ChangeLang_AddFriends()
    {
        dicFriendAdd = getJsonObject("AddFriends");
    }

    public string GetFriend_AddFriends(int kind)
    {
        return dicFriendAdd["" + kind].ToString();
    }

    private void ChangeLang_FriendshipPoint()
    {
        dicFriendFriendshipPoint = getJsonObject("FriendshipPoint");
    }

    private void ChangeLang_Tournament()
    {
        dicTournament = getJsonObject("Tournament");
    }

    private void ChangeLang_SpotAlbumQuest()
    {
        dicSpotAlbumQuest = getJsonObject("SpotAlbumQuest");
    }

    public string GetFriend_FriendshipPoint(int kind)
    {
        return dicFriendFriendshipPoint["" + kind].ToString();
    }

    public string GetLang_Tournament(int kind)
    {
        return dicTournament["" + kind].ToString();
    }

    public string GetLang_SpotAlbumQuest(int kind)
    {
        return dicSpotAlbumQuest["" + kind].ToString();
    }

    public string GetFaceBook_Text(int kind)
    {
        // Keys are one-based, so kind 0 reads "Facebook_1". GetTwitter_Text follows the same
        // pattern.
        return txtSystemFontRoot["Facebook_" + (kind + 1)].ToString();
    }


    public string GetTwitter_Text(int kind)
    {
        return txtSystemFontRoot["Twitter_" + (kind + 1)].ToString();
    }

    public string GetRepair()
    {
        return txtSystemFontRoot["Repair"].ToString();
    }

    public string[] GetDailyText()
    {
        // Reads the Daily section fresh and expects its keys to be "0" through Count - 1; any gap
        // throws KeyNotFoundException. For example, three entries keyed 0, 1 and 2 give a
        // 3-element array in key order.
        var dicDailyMission = getJsonObject("Daily");
        string[] arrPram = new string[dicDailyMission.Count];
        for (int i = 0; i < dicDailyMission.Count; i++)
        {
            arrPram[i] = dicDailyMission["" + i].ToString();
        }
        return arrPram;
    }

    public string GetOFF(int sales)
    {
        // Uses PlayerInfo entry 11 as a template: "^n" becomes a newline and every "#" becomes
        // sales. For example, "#%^nX" with 30 gives "30%" then "X" on the next line.
        string strPram = GetPlayerInfo(11).Replace("^n", "\n");
        strPram = strPram.Replace("#", sales.ToString());

        return strPram;
    }

    public string GetBonus(int bonusNum)
    {
        // Same substitution as GetOFF, applied to entry 12 with bonusNum.
        string strPram = GetPlayerInfo(12).Replace("^n", "\n");
        strPram = strPram.Replace("#", bonusNum.ToString());

        return strPram;
    }

    public string GetStoreReelBunus()
    {
        // Uses the same entry 12 as GetBonus, but removes the " #%" placeholder instead of filling
        // it. If the text lacks that exact substring, it is left unchanged.
        string strPram = GetPlayerInfo(12).Replace("^n", "\n");
        strPram = strPram.Replace(" #%", "");

        return strPram;
    }

    public string GetBucks()
    {
        // Entries 13 to 17 get only the "^n" newline conversion and have no number filled in.
        string strPram = GetPlayerInfo(13).Replace("^n", "\n");

        return strPram;
    }

    public string GetCoins()
    {
        string strPram = GetPlayerInfo(14).Replace("^n", "\n");

        return strPram;
    }

    public string GetEnergy()
    {
        string strPram = GetPlayerInfo(15).Replace("^n", "\n");

        return strPram;
    }

    public string GetItem()
    {
        string strPram = GetPlayerInfo(16).Replace("^n", "\n");

        return strPram;
    }

    public string GetFreeBucks()
    {
        string strPram = GetPlayerInfo(17).Replace("^n", "\n");

        return strPram;
    }

    public string GetDailyMissionTitle()
    {
        return txtSystemFontRoot["DailyMissionTitle"].ToString();
    }

    public string GetDailyMissionText()
    {
        return txtSystemFontRoot["DailyMissionText"].ToString();
    }



    public string GetNormalTip()
    {
        // The restricted pool is used only when a Player exists and Rank is 0 to 4. With no
        // Player, or a higher rank, any index from 0 to MAX_NORMALTIP_INDEX - 1 can be drawn.
        if (Player.Instance() != null && Player.Instance().Rank + 1 < 6)
        {
            int rnd = Random.Range(0, under6NormalTipIndex.Length);
            return strNormalTip[under6NormalTipIndex[rnd]].ToString();
        }
        int number = UnityEngine.Random.Range(0, MAX_NORMALTIP_INDEX);
        if (number >= MAX_NORMALTIP_INDEX)
        {
            number = MAX_NORMALTIP_INDEX - 1;
        }
        return strNormalTip[number].ToString();
    }

    public string GetItemTipName(int number)
    {
        return strItemTipName[number].ToString();
    }

    public string GetItemTipText(int number)
    {
        return strItemTipText[number].ToString();
    }

    public string GetQuestTip(int number)
    {
        return strQuestTip[number].ToString();
    }

    public int GetItemTipRand()
    {
        // Beginners get one of the fixed indices. Other players get any index of the Name list, 0
        // to Count - 1, and a null Player also falls into that case.
        if (Player.Instance() != null && Player.Instance().IsBeginner)
        {
            int rnd = Random.Range(0, under6ItemTipIndex.Length);
            return under6ItemTipIndex[rnd];
        }

        return UnityEngine.Random.Range(0, strItemTipName.Count);
    }

    public string GetRankQuestDesc(int questNum)
    {
        return dicRankQuestDesc["" + questNum].ToString();
    }

    public string GetConsumInfo(int index)
    {
        return dicTxtConsume["" + index].ToString();
    }

    public string GetConsumName(int comsumeItemID)
    {
        // IDs below 100 are shifted by 408 before the lookup, so 5 reads "413" while 150 reads
        // "150".
        if(comsumeItemID < 100)
            comsumeItemID += 408;
        
        return dicTxtConsumeName["" + comsumeItemID].ToString();
    }

    public string GetDailyQuestDesc(int questNum)
    {
        return dicDailyQuestDesc["" + questNum].ToString();
    }

    public string GetNormalQuestDesc(int mapNum, string questStr)
    {
        // Two-level lookup: the map number as a string, then questStr inside that map's object.
        // Either key missing throws.
        var dicMap = dicNormalQuestDesc["" + mapNum] as Dictionary<string, object>;

        return dicMap[questStr].ToString();
    }

    public string GetExQuestDesc(int mapNum, string questStr)
    {
        // Ex-mode maps are keyed with 100 added, so mapNum 2 reads map "102" before questStr is
        // looked up.
        var dicMap = dicExQuestDesc["" + (mapNum + 100)] as Dictionary<string, object>;

        return dicMap[questStr].ToString();
    }

    public string GetStringByKey(string key)
    {
        // Generic access to any top-level key of the root. It throws for an unknown key or before
        // the first language load.
        return txtSystemFontRoot[key].ToString();
    }
}
