/*
 * Holds game-wide settings and the static item tables for the rest of the game. In Awake it
 * records platform and screen data, then parses the Fish, Rod, Line, Lure, Item, CatchItemdata and
 * CatchItem JSON tables from FileIO into Raw* arrays, sorting fish ids into seven grade lists as
 * they load. Other code reaches the component through Instance() and asks for entries by id:
 * either as the shared raw record, or as a fresh copy made by instantiating a template and calling
 * CloneData on it. A text asset maps fish ids to map codes for appearance queries. Helper methods
 * format remaining times, grades, map ids and Base64 text, persist the review flag and save login
 * info.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Lives as a scene component. Instance() finds it lazily and OnDestroy clears the cached
/// reference, so lookups only find table entries while this object is alive and after its Awake has
/// run.
/// </summary>
public class GlobalData : MonoBehaviour{

	/// <summary>
	/// Cached result of Instance(). It is null until the first lookup and is reset in OnDestroy, so
	/// a later lookup searches the scene again.
	/// </summary>
	private static GlobalData inst = null;

    // 스트링팩 경로설정
    public static string[] langStrPath = {"Kr", "En", "Cs", "Ct", "Ja", "De", "Fr", "Es", "Pt", "Ru" };
    /// <summary>
    /// Parallel to langStrPath: the same position gives one language's folder name and its code.
    /// eLanguage names the first five positions, so AppLanguage 1 selects "En" and "EN".
    /// </summary>
    public static string[] LangCode = { "KO", "EN", "CS", "CT", "JA", "DE", "FR", "ES", "PT", "RU" };
    // AppLanguage 값 (LangCode 순서)
    public enum eLanguage { KR = 0, US = 1, CN = 2, TW = 3, JP = 4 }
    public static string[] SERVER_IP = { "game-server-1.example", "game-server-2.example", "game-server-3.example" };

    private int m_iLureBuyAmount = 50;

    public int checkFishID;
    public static int BuildServerKind;
    public bool FREEVERSION;
    public TextAsset fishLocation;
    public FishData[] catchItemList;
    public FishData[] catchItemDataList;
    public RawRodData[] rodObjectList2;
    public RawLineData[] lineObjectList2;
    public RawLureData[] lureObjectList2;
    public RawItemData[] itemObjectList2;
    public RawFishData[] fishObjectList2;
    public RawFishData[] catchItemList2;
    public RawFishData[] catchItemDataList2;
    public FishData fishTemplet;
    public RodData rodTemplet;
    public LineData lineTemplet;
    public LureData lureTemplet;
    public ItemData itemTemplet;

    /** 배열명 규칙 : "맵번호_몬스터 타입_맵방식" */
    // 일반모드
    public static int[] mapFishID_Normal_1_all = { 0, 1, 2, 7, 8, 18, 25, 32, 37, 38, 50, 51, 62, 64, 700 };
    /// <summary>
    /// Each Ex array repeats the Normal array of the same map and adds three ids of 500 or more
    /// plus 701; for map 1 these are 501, 508 and 514. Every array of either kind contains 700,
    /// which AddFishList treats as a non-fish id.
    /// </summary>
    public static int[] mapFishID_Ex_1_all = { 0, 1, 2, 7, 8, 18, 25, 32, 37, 38, 50, 51, 62, 64, 501, 508, 514, 700, 701 };

    public static int[] mapFishID_Normal_2_all = { 0, 3, 4, 5, 6, 7, 9, 10, 19, 29, 33, 39, 40, 52, 53, 64, 66, 700 };
    public static int[] mapFishID_Ex_2_all = { 0, 3, 4, 5, 6, 7, 9, 10, 19, 29, 33, 39, 40, 52, 53, 64, 66, 502, 509, 515, 700, 701 };

    public static int[] mapFishID_Normal_3_all = { 0, 2, 11, 12, 13, 23, 24, 31, 34, 41, 45, 54, 55, 65, 67, 700 };
    public static int[] mapFishID_Ex_3_all = { 0, 2, 11, 12, 13, 23, 24, 31, 34, 41, 45, 54, 55, 65, 67, 503, 510, 516, 700, 701 };

    public static int[] mapFishID_Normal_4_all = { 0, 3, 4, 8, 14, 15, 16, 17, 25, 35, 46, 47, 52, 56, 66, 68, 700 };
    public static int[] mapFishID_Ex_4_all = { 0, 3, 4, 8, 14, 15, 16, 17, 25, 35, 46, 47, 52, 56, 66, 68, 504, 511, 517, 700, 701 };

    public static int[] mapFishID_Normal_5_all = { 0, 5, 6, 9, 10, 20, 21, 22, 26, 27, 36, 38, 48, 49, 57, 67, 69, 700 };
    public static int[] mapFishID_Ex_5_all = { 0, 5, 6, 9, 10, 20, 21, 22, 26, 27, 36, 38, 48, 49, 57, 67, 69, 505, 512, 518, 700, 701 };

    public static int[] mapFishID_Normal_6_all = { 0, 11, 12, 15, 16, 17, 28, 29, 30, 31, 40, 47, 56, 58, 59, 62, 68, 700 };
    public static int[] mapFishID_Ex_6_all = { 0, 11, 12, 15, 16, 17, 28, 29, 30, 31, 40, 47, 56, 58, 59, 62, 68, 506, 513, 519, 700, 701 };

    public static int[] mapFishID_Normal_7_all = { 0, 13, 14, 20, 21, 22, 26, 28, 42, 43, 44, 60, 61, 63, 69, 700 };
    public static int[] mapFishID_Ex_7_all = { 0, 13, 14, 20, 21, 22, 26, 28, 42, 43, 44, 60, 61, 63, 69, 507, 520, 500, 700, 701 };

    public static int[] mapFishID_Normal_8_all = { 0, 1, 19, 24, 30, 33, 35, 37, 41, 43, 45, 48, 50, 53, 55, 58, 60, 63, 70, 71, 72, 700 };
    public static int[] mapFishID_Ex_8_all = { 0, 1, 19, 24, 30, 33, 35, 37, 41, 43, 45, 48, 50, 53, 55, 58, 60, 63, 70, 71, 72, 521, 522, 523, 700, 701 };


    /// <summary>
    /// Index into langStrPath and LangCode; the default 1 selects the English entries.
    /// </summary>
    public static int AppLanguage = 1;
    public static string AppBaseLanguage = "1_en";
    public static string AppContryCode = string.Empty;
    
    public static string Str_Server_Ip = string.Empty;

    private int deviceModel;
    private int generation;
    private bool bFreeVersion;
    
    private int auth = -1;
    /// <summary>
    /// Stays -1 until UserIndexID is set. CheckReviewState only queries the server when this value
    /// is above zero.
    /// </summary>
    private int userIndexID = -1;
    private bool checkStart = false;
    private bool checkDailyGift = false;
    private bool saveDataError = false;
    private int syncBucks;
    /// <summary>
    /// Screen width over height, scaled by 1.5 and computed once in Awake.
    /// </summary>
    private float fAsRatio;
    private bool bPopAtv = false;
    /// <summary>
    /// Set in Awake. It is false only for a screen of exactly 768 by 1024 and true for every other
    /// size, including 1024 by 768.
    /// </summary>
    private bool bExcetion = false;
    private float fTStoreRatio = 1;
    private int iReViewState = 1;
    private bool bReViewPopupShow = false;
    private int iReViewCount = 0;
    /// <summary>
    /// Base address for the review query. CheckReviewState appends the user index to it, and
    /// CheckReViewBucks reads the plain-text reply.
    /// </summary>
    private string url = "http://203.0.113.10/RealFishing2/review_flag_check.php?uIndex=";

    private bool bCheckDailyGift = false;
    private bool bCheckBucksSync_MainUI = false;
    private bool bPopupNetworkTimeOut = false;
    
	private int m_iServer_State_Ad = 0;
	private int m_iServer_State_check_Step = 0;
	private int m_iServer_FBState_Ad = 0;

    private bool m_FreeBucks_Ad_on = false;
    private int m_FreeBucks_Ad_count = 0;

	/// <summary>
	/// Stays "-1" until something sets it. SaveLoginInfo copies it into login_SocialAccount for
	/// login type 1.
	/// </summary>
	private string facebookID = "-1";
	private string facebookNAME = string.Empty;
	private string mIDFA = string.Empty;
	
	public bool bLaunchFacebook = false;
	public bool bLaunchGPGS = false;
	public bool bLaunchWebLink = false;
	public bool bLaunchPlayHeaven = false;
	public bool bFinishConnectGPGS = false;
	private bool bShowDailyBonusEvent = false;

	public string IosReceiptData;
	/// <summary>
	/// Login type read by SaveLoginInfo. The values -1, 1, 2 and 3 each choose how the account and
	/// id strings are filled.
	/// </summary>
	public int login_SocialType;
	public string login_SocialAccount;
	public string login_SocialID;

    public bool  isFirstSelectMap = true;

    public int LureBuyAmount
    {
        get { return m_iLureBuyAmount; }
        set { m_iLureBuyAmount = value; }
    }

	public bool IsShowDailyBonusEvent{
		set{ bShowDailyBonusEvent = value; }
		get{ return bShowDailyBonusEvent; }
	}
	public int ServerStateStep {
		set { m_iServer_State_check_Step = value; }
		get { return m_iServer_State_check_Step; }
	}
	public int ServerStateAD {
		set{ m_iServer_State_Ad = value; }
		get{ return m_iServer_State_Ad; }
	}
	public int ServerFBStateAD {
		set{ m_iServer_FBState_Ad = value; }
		get{ return m_iServer_FBState_Ad; }
	}

    public int ServerVersion { set; get; }

    public bool FreeBucksAdOn {
        set { m_FreeBucks_Ad_on = value; }
        get { return m_FreeBucks_Ad_on; }
    }

    public int FreeBucksAdCount {
        set { m_FreeBucks_Ad_count = value; }
        get { return m_FreeBucks_Ad_count; }
    }
	

	public  string FACEBOOKID 
    { 
		get{ return facebookID; } 
		set{ facebookID=value; } 
	}

	public string FACEBOOKNAME
    { 
		get{ return facebookNAME; } 
		set{ facebookNAME=value; } 
	}

	public string RF2IDFA
    { 
		get{ return mIDFA; } 
		set{ mIDFA=value; } 
	}

	// 일일 보너스 보상 팝업 체크
	public bool IsCheckDailyGift
	{
		get{ return bCheckDailyGift; }
		set{ bCheckDailyGift=value; }
	}
	public bool IsCheckBucksSync_MainUI
	{
		get{ return bCheckBucksSync_MainUI; }
		set{ bCheckBucksSync_MainUI=value; }
	}
	// 접속오류 메시지 보여주기
	public bool IsPopupNetworkTimeOut
	{
		get{ return bPopupNetworkTimeOut; }
		set{ bPopupNetworkTimeOut=value; }
	}

	public int DeviceModel{
		get{return deviceModel;}
	}
	public int Generation{
		get{return generation;}
	}
	public bool FreeVersion{
		get{return bFreeVersion;}
	}
	public int Authentication{
		get{return auth;}
		set{auth=value;}
	}
	public bool CheckStart{
		get{ return checkStart; }
		set{ checkStart = value; }
	}
	public bool CheckDailyGift{
		get{ return checkDailyGift; }
		set{ checkDailyGift = value; }
	}
	public bool SaveDataError{
		get{ return saveDataError; }
		set{ saveDataError = value; }
	}
	public int UserIndexID{
		get{ return userIndexID; }
		set{ userIndexID = value; }
	}
	public int SyncBucks{
		get{ return syncBucks; }
		set{ syncBucks = value; }
	}
	public float AsRatio{
		get{ return fAsRatio; }
	}
	public bool PopReturn{
		get{ return bPopAtv; }
		set{ bPopAtv = value; }
	}
	public bool Excetion{
		get{ return bExcetion; }
	}
	public float TStoreRatio{
		get{ return fTStoreRatio; }
	}
    /// <summary>
    /// The setter writes PlayerPrefs key "ReviewState" only for positive values. Assigning 0
    /// changes the field but leaves the stored value as it was.
    /// </summary>
    public int ReViewState { 
        get { return iReViewState; } 
        set { 
            iReViewState = value;
            if (iReViewState > 0)
            {
                PlayerPrefs.SetInt("ReviewState", iReViewState);
                PlayerPrefs.Save();
            }
        } 
    }
    public int ReViewCount { get { return iReViewCount; } set { iReViewCount = value; } }
    public bool ReViewShow { get { return bReViewPopupShow; } set { bReViewPopupShow = value; } }
	
	/// <summary>
	/// Runs before Start on this object. Besides the platform and screen checks, it fills every
	/// Raw* table and the grade lists, so the lookups below only find entries after this has run.
	/// </summary>
	void Awake(){

        // On iOS the model string picks the value: exactly "iPhone" gives 0, exactly "iPad" gives
        // 3, and anything else gives 1. The generation field is left at its default on this
        // branch.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
			if( SystemInfo.deviceModel == "iPhone" ){
				 deviceModel= 0;
			} else if( SystemInfo.deviceModel == "iPad" ){
				deviceModel = 3;
			} else {
				deviceModel = 1;
			}
		} else if (Application.platform == RuntimePlatform.Android){
			deviceModel = 2;
			generation = 1;
		} else {
			// default
			deviceModel = 0;
			generation = 1;
		}

        // Caps rendering at 30 frames per second for the whole application.
        Application.targetFrameRate = 30;

        // 현재 게임화면의 비율을 체크한다.
        fAsRatio = (float)Screen.width / (float)Screen.height * 1.5f;

        if (Screen.width == 768 && Screen.height == 1024)
        {
            bExcetion = false;
        }
        else
        {
            bExcetion = true;
        }

		// test
		deviceModel = 2;
		bFreeVersion = true;

        ResultAniOn = true;


		// 물고기 데이터베이스를 읽어들임.
		loadFishPrefebs();
		loadRodPrefebs();
		loadLinePrefebs();
		loadLurePrefebs();
		loadItemPrefebs();
		loadCatchItemDataPrefebs();
		loadCatchItemPrefebs();
		
		// Lets Unity free assets that are no longer referenced once the text tables have been
		// parsed.
		Resources.UnloadUnusedAssets();
	}
	
	#region Json data : List -> Vector3 변환
	/// <summary>
	/// Parses three consecutive row entries, starting at offset, as x, y and z. Callers advance
	/// offset by 3 themselves, so a missing advance would shift every later column.
	/// </summary>
	private Vector3 getListDataPos(List<object> list, int offset)
	{
		return new Vector3(float.Parse( list[offset].ToString()), float.Parse( list[offset+1].ToString()), float.Parse(list[offset+2].ToString()));
	}
	#endregion
    /// <summary>
    /// Sorts a fish id into the list for its grade, 0 (E) through 6 (SS). Ids of 700 or more and
    /// levels outside 0 to 6 are dropped. It is called once per row while the fish table loads, and
    /// the lists are never cleared, so loading the table again would add duplicates.
    /// </summary>
    void AddFishList(int level, int fID)
    {
        if (fID >= 700)
        {
            return; // 결과창 별 등급 추가. 도감창에서는 물고기로 보지 않음(정렬용도로 사용)
        }

        if (level == 0)
        {
            fishList_E.Add(fID);
        }
        else if (level == 1)
        {
            fishList_D.Add(fID);
        }
        else if (level == 2)
        {
            fishList_C.Add(fID);
        }
        else if (level == 3)
        {
            fishList_B.Add(fID);
        }
        else if (level == 4)
        {
            fishList_A.Add(fID);
        }
        else if (level == 5)
        {
            fishList_S.Add(fID);
        }
        else if (level == 6)
        {
            fishList_SS.Add(fID);
        }
    }

    /// <summary>
    /// Copies the chosen grade's list into an int array and returns whatever
    /// ExtRandom&lt;int&gt;.Choice picks from that array.
    /// </summary>
    public int GetFishFromGrade(int lv)
    {
        int result = 0;

        int[] fArray = null;

        if (lv == 0)
        {
            // CopyTo into an int array works because the ArrayList holds the boxed ints added by
            // AddFishList.
            fArray = new int[fishList_E.Count];
            fishList_E.CopyTo(fArray);
        }
        else if (lv == 1)
        {
            fArray = new int[fishList_D.Count];
            fishList_D.CopyTo(fArray);
        }
        else if (lv == 2)
        {
            fArray = new int[fishList_C.Count];
            fishList_C.CopyTo(fArray);
        }
        else if (lv == 3)
        {
            fArray = new int[fishList_B.Count];
            fishList_B.CopyTo(fArray);
        }
        else if (lv == 4)
        {
            fArray = new int[fishList_A.Count];
            fishList_A.CopyTo(fArray);
        }
        else if (lv == 5)
        {
            fArray = new int[fishList_S.Count];
            fishList_S.CopyTo(fArray);
        }
        else if (lv == 6)
        {
            fArray = new int[fishList_SS.Count];
            fishList_SS.CopyTo(fArray);
        }

        result = ExtRandom<int>.Choice(fArray);

        return result;
    }

    /// <summary>
    /// Returns a new list holding the requested grade and up to two grades below it, lowest grade
    /// first. Level 0 gives only E, level 1 gives E and D, and level 4 gives C, B and A. Levels
    /// outside 0 to 6 give an empty list.
    /// </summary>
    public ArrayList GetFishListDailyAlbum(int level)
    {
        ArrayList fishListTmp = new ArrayList();

        // 일간보고서에서는 낮은 등급의 물고기도 발견이 가능하다.
        if (level == 0)
        {
            for (int i = 0; i < fishList_E.Count; i++)
            {
                fishListTmp.Add(fishList_E[i]);
            }
        }
        else if (level == 1)
        {
            for (int i = 0; i < fishList_E.Count; i++)
            {
                fishListTmp.Add(fishList_E[i]);
            }
            for (int i = 0; i < fishList_D.Count; i++)
            {
                fishListTmp.Add(fishList_D[i]);
            }
        }
        else if (level == 2)
        {
            for (int i = 0; i < fishList_E.Count; i++)
            {
                fishListTmp.Add(fishList_E[i]);
            }
            for (int i = 0; i < fishList_D.Count; i++)
            {
                fishListTmp.Add(fishList_D[i]);
            }
            for (int i = 0; i < fishList_C.Count; i++)
            {
                fishListTmp.Add(fishList_C[i]);
            }
        }
        else if (level == 3)
        {
            for (int i = 0; i < fishList_D.Count; i++)
            {
                fishListTmp.Add(fishList_D[i]);
            }
            for (int i = 0; i < fishList_C.Count; i++)
            {
                fishListTmp.Add(fishList_C[i]);
            }
            for (int i = 0; i < fishList_B.Count; i++)
            {
                fishListTmp.Add(fishList_B[i]);
            }
        }
        else if (level == 4)
        {
            for (int i = 0; i < fishList_C.Count; i++)
            {
                fishListTmp.Add(fishList_C[i]);
            }
            for (int i = 0; i < fishList_B.Count; i++)
            {
                fishListTmp.Add(fishList_B[i]);
            }
            for (int i = 0; i < fishList_A.Count; i++)
            {
                fishListTmp.Add(fishList_A[i]);
            }
        }
        else if (level == 5)
        {
            for (int i = 0; i < fishList_B.Count; i++)
            {
                fishListTmp.Add(fishList_B[i]);
            }
            for (int i = 0; i < fishList_A.Count; i++)
            {
                fishListTmp.Add(fishList_A[i]);
            }
            for (int i = 0; i < fishList_S.Count; i++)
            {
                fishListTmp.Add(fishList_S[i]);
            }
        }
        else if (level == 6)
        {
            for (int i = 0; i < fishList_A.Count; i++)
            {
                fishListTmp.Add(fishList_A[i]);
            }
            for (int i = 0; i < fishList_S.Count; i++)
            {
                fishListTmp.Add(fishList_S[i]);
            }
            for (int i = 0; i < fishList_SS.Count; i++)
            {
                fishListTmp.Add(fishList_SS[i]);
            }
        }

        return fishListTmp;
    }

    /// <summary>
    /// Grade buckets of fish ids, E through SS. They are filled only by AddFishList during
    /// loadFishPrefebs and are read by the two grade queries above.
    /// </summary>
    ArrayList fishList_E = new ArrayList();
    ArrayList fishList_D = new ArrayList();
    ArrayList fishList_C = new ArrayList();
    ArrayList fishList_B = new ArrayList();
    ArrayList fishList_A = new ArrayList();
    ArrayList fishList_S = new ArrayList();
    ArrayList fishList_SS = new ArrayList();

    /// <summary>
    /// Each dictionary key is a fish id and each value is one row. Columns are read strictly in
    /// order through offset: index, level, str, ccStr, hp, baseSize, priceRatio, recover, speed,
    /// guard, scale, name, then five triples for the preview and album transforms, then daily
    /// reward type and amount. Inserting a column in the data means changing every later read.
    /// </summary>
    void loadFishPrefebs()
    {
        Dictionary<string, object> tmpDict = FileIO.Instance().loadJsonDataTxt("Data/ItemData/Fish");
		// Array order follows the dictionary's enumeration order, not the ids, so the lookups
		// below search by id instead of indexing directly.
		fishObjectList2 = new RawFishData[tmpDict.Count];
		int idx=0;
		foreach( KeyValuePair<string, object> iter in tmpDict)
		{
			List<object> tmpFishData = (List<object>)iter.Value;
			int offset = 0;
			
			fishObjectList2[idx] = new RawFishData();

			fishObjectList2[idx].id = Convert.ToInt32(iter.Key);
			fishObjectList2[idx].index = Convert.ToInt32(tmpFishData[offset++]);
			fishObjectList2[idx].level = Convert.ToInt32(tmpFishData[offset++]);
            // The fish is registered with its grade as soon as its level is read.
            AddFishList(fishObjectList2[idx].level, fishObjectList2[idx].id);
			fishObjectList2[idx].str = float.Parse( tmpFishData[offset++].ToString());
			fishObjectList2[idx].ccStr = float.Parse( tmpFishData[offset++].ToString());
			fishObjectList2[idx].hp = float.Parse( tmpFishData[offset++].ToString());
			fishObjectList2[idx].baseSize = float.Parse( tmpFishData[offset++].ToString());
            // 데이터 작업 요청 : 20150511
            fishObjectList2[idx].baseSize = fishObjectList2[idx].baseSize / 2;
			fishObjectList2[idx].priceRatio = float.Parse( tmpFishData[offset++].ToString());
			// 데이터 작업 요청 : 20150511
			fishObjectList2[idx].priceRatio = fishObjectList2[idx].priceRatio * 2;
			fishObjectList2[idx].recover = float.Parse( tmpFishData[offset++].ToString());

            fishObjectList2[idx].speed = float.Parse(tmpFishData[offset++].ToString());

			fishObjectList2[idx].guard = float.Parse( tmpFishData[offset++].ToString());
			fishObjectList2[idx].scale = float.Parse( tmpFishData[offset++].ToString());
			fishObjectList2[idx].name = tmpFishData[offset++].ToString();
            // The name column also serves as the prefab path, and GetFishDataFromID uses it as the
            // copy's object name.
            fishObjectList2[idx].prefabPath = fishObjectList2[idx].name;
			fishObjectList2[idx].preViewRotation = getListDataPos( tmpFishData, offset);offset+=3;
			fishObjectList2[idx].preViewScale = getListDataPos( tmpFishData, offset);offset+=3;

			// 도감창 위치,회전, 스케일
			fishObjectList2[idx].fishAlbumPosition = getListDataPos( tmpFishData, offset);offset+=3;
			fishObjectList2[idx].fishAlbumRotation = getListDataPos( tmpFishData, offset);offset+=3;
			fishObjectList2[idx].fishAlbumScale = getListDataPos( tmpFishData, offset);offset+=3;

			// 일일보상 타입, 보상량
			fishObjectList2[idx].dailyRType = Convert.ToInt32(tmpFishData[offset++]);
			fishObjectList2[idx].dailyRVaule = Convert.ToInt32(tmpFishData[offset++]);

			idx++;
		}
    }
    /// <summary>
    /// Rows hold index, rank, limitBuy, coins, bucks, duration, power, one upgrade value per level
    /// from 0 through maxUpgradeLevel, prefabName and repairMaxPrice.
    /// </summary>
    void loadRodPrefebs()
    {
        Dictionary<string, object> tmpDict = FileIO.Instance().loadJsonDataTxt("Data/ItemData/Rod");
		rodObjectList2 = new RawRodData[tmpDict.Count];
		int idx=0;
		foreach( KeyValuePair<string, object> iter in tmpDict)
		{
			List<object> tmpFishData = (List<object>)iter.Value;
			int offset = 0;
			
			rodObjectList2[idx] = new RawRodData();
			// Sized from maxUpgradeLevel as it stands on a freshly constructed RawRodData, because
			// nothing here reads that field from the table. With a value of 5, the array holds 6
			// entries and the loop below reads 6 columns.
			rodObjectList2[idx].powerUpgrade = new CodeStage.AntiCheat.ObscuredTypes.ObscuredInt[(int)rodObjectList2[idx].maxUpgradeLevel + 1];

			rodObjectList2[idx].id = Convert.ToInt32(iter.Key);
			rodObjectList2[idx].index = Convert.ToInt32(tmpFishData[offset++]);
			rodObjectList2[idx].rank = Convert.ToInt32(tmpFishData[offset++]);
			rodObjectList2[idx].limitBuy = Convert.ToInt32(tmpFishData[offset++]);
			rodObjectList2[idx].coins = Convert.ToInt32(tmpFishData[offset++]);
			rodObjectList2[idx].bucks = Convert.ToInt32(tmpFishData[offset++]);
			rodObjectList2[idx].duration = float.Parse( tmpFishData[offset++].ToString());
			rodObjectList2[idx].power = Convert.ToInt32(tmpFishData[offset++]);
			for(int i=0; i<rodObjectList2[idx].maxUpgradeLevel + 1; i++)
				rodObjectList2[idx].powerUpgrade[i] = Convert.ToInt32(tmpFishData[offset++]);
			rodObjectList2[idx].prefabName = tmpFishData[offset++].ToString();
            rodObjectList2[idx].abPrefabPath = rodObjectList2[idx].prefabName;

			// This is the last column, so offset is not advanced.
			rodObjectList2[idx].repairMaxPrice  = float.Parse( tmpFishData[offset].ToString());

			idx++;
		}
    }

    /// <summary>
    /// Same layout as rods up to prefabName, with tension in place of power. It is followed by min
    /// and max distance, snap distance, gear ratio and repairMaxPrice.
    /// </summary>
    void loadLinePrefebs()
    {
        Dictionary<string, object> tmpDict = FileIO.Instance().loadJsonDataTxt("Data/ItemData/Line");
		lineObjectList2 = new RawLineData[tmpDict.Count];
		int idx=0;
		foreach( KeyValuePair<string, object> iter in tmpDict)
		{
			List<object> tmpFishData = (List<object>)iter.Value;
			int offset = 0;
			
			lineObjectList2[idx] = new RawLineData();
			lineObjectList2[idx].tensionUpgrade = new CodeStage.AntiCheat.ObscuredTypes.ObscuredInt[(int)lineObjectList2[idx].maxUpgradeLevel + 1];
			lineObjectList2[idx].id = Convert.ToInt32(iter.Key);
			lineObjectList2[idx].index = Convert.ToInt32(tmpFishData[offset++]);
			lineObjectList2[idx].rank = Convert.ToInt32(tmpFishData[offset++]);
			lineObjectList2[idx].limitBuy = Convert.ToInt32(tmpFishData[offset++]);
			lineObjectList2[idx].coins = Convert.ToInt32(tmpFishData[offset++]);
			lineObjectList2[idx].bucks = Convert.ToInt32(tmpFishData[offset++]);
			lineObjectList2[idx].duration = float.Parse( tmpFishData[offset++].ToString());
			// Read through Convert.ToInt32 and only then widened to float, so the stored tension
			// is always a whole number.
			lineObjectList2[idx].tension = (float)Convert.ToInt32(tmpFishData[offset++]);
			for(int i=0; i<lineObjectList2[idx].maxUpgradeLevel + 1; i++)
				lineObjectList2[idx].tensionUpgrade[i] = Convert.ToInt32(tmpFishData[offset++]);
			lineObjectList2[idx].prefabName = tmpFishData[offset++].ToString();
            lineObjectList2[idx].abPrefabPath = lineObjectList2[idx].prefabName;

			lineObjectList2[idx].minDistance = float.Parse( tmpFishData[offset++].ToString());
			lineObjectList2[idx].maxDistance = float.Parse( tmpFishData[offset++].ToString());
			lineObjectList2[idx].lineSnapDistance = float.Parse( tmpFishData[offset++].ToString());
			lineObjectList2[idx].gearRatio = float.Parse( tmpFishData[offset++].ToString());
			lineObjectList2[idx].repairMaxPrice = float.Parse( tmpFishData[offset].ToString());

			idx++;
		}
    }

    /// <summary>
    /// Rows hold index, rank, limitBuy, coins, bucks, mainTarget, targetPercent, powerPlus,
    /// tensionPlus, flickActionPlus, flickTimePlus, reelPerfPlus, expGetPlus, prefabName, exactly
    /// ten targetPercentNew values, description, a position as three numbers, then rotation and
    /// scale.
    /// </summary>
    void loadLurePrefebs()
    {
        Dictionary<string, object> tmpDict = FileIO.Instance().loadJsonDataTxt("Data/ItemData/Lure");
		lureObjectList2 = new RawLureData[tmpDict.Count];
		int idx=0;
		foreach( KeyValuePair<string, object> iter in tmpDict)
		{
			List<object> tmpFishData = (List<object>)iter.Value;
			int offset = 0;
			
			lureObjectList2[idx] = new RawLureData();
			lureObjectList2[idx].id = Convert.ToInt32(iter.Key);
			lureObjectList2[idx].index = Convert.ToInt32(tmpFishData[offset++]);
			lureObjectList2[idx].rank = Convert.ToInt32(tmpFishData[offset++]);
			lureObjectList2[idx].limitBuy = Convert.ToInt32(tmpFishData[offset++]);
			lureObjectList2[idx].coins = Convert.ToInt32(tmpFishData[offset++]);
			lureObjectList2[idx].bucks = Convert.ToInt32(tmpFishData[offset++]);
			lureObjectList2[idx].mainTarget = Convert.ToInt32(tmpFishData[offset++]);
            lureObjectList2[idx].targetPercent =  float.Parse(tmpFishData[offset++].ToString());
			lureObjectList2[idx].powerPlus = Convert.ToInt32(tmpFishData[offset++]);
			lureObjectList2[idx].tensionPlus = Convert.ToInt32(tmpFishData[offset++]);
			lureObjectList2[idx].flickActionPlus = float.Parse( tmpFishData[offset++].ToString());
			lureObjectList2[idx].flickTimePlus = float.Parse( tmpFishData[offset++].ToString());
			lureObjectList2[idx].reelPerfPlus = float.Parse( tmpFishData[offset++].ToString());
            lureObjectList2[idx].expGetPlus = float.Parse(tmpFishData[offset++].ToString());
			lureObjectList2[idx].prefabName = tmpFishData[offset++].ToString();
            lureObjectList2[idx].abPrefabPath = lureObjectList2[idx].prefabName;

            // Fixed at ten entries regardless of the row, so every lure row must carry exactly ten
            // values here or all later columns shift.
            lureObjectList2[idx].targetPercentNew = new CodeStage.AntiCheat.ObscuredTypes.ObscuredInt[10];
            for (int i = 0; i < 10; i++)
                lureObjectList2[idx].targetPercentNew[i] = Convert.ToInt32( tmpFishData[offset++]);
            
            lureObjectList2[idx].description = tmpFishData[offset++].ToString();
            float lx = float.Parse(tmpFishData[offset++].ToString());
            float ly = float.Parse(tmpFishData[offset++].ToString());
            float lz = float.Parse(tmpFishData[offset++].ToString());
            lureObjectList2[idx].lPosition = new Vector3(lx,ly,lz);
            lureObjectList2[idx].lRotation = float.Parse(tmpFishData[offset++].ToString());
            lureObjectList2[idx].lScale = float.Parse(tmpFishData[offset++].ToString());

			idx++;
		}
    }

    /// <summary>
    /// Rows hold index, item name, coins, bucks, quantity and prefab name.
    /// </summary>
    void loadItemPrefebs()
    {
        Dictionary<string, object> tmpDict = FileIO.Instance().loadJsonDataTxt("Data/ItemData/Item");
		itemObjectList2 = new RawItemData[tmpDict.Count];
		int idx=0;
		foreach( KeyValuePair<string, object> iter in tmpDict)
		{
			List<object> tmpFishData = (List<object>)iter.Value;
			int offset = 0;
			
			itemObjectList2[idx] = new RawItemData();
			itemObjectList2[idx].id = Convert.ToInt32(iter.Key);
			itemObjectList2[idx].index = Convert.ToInt32(tmpFishData[offset++]);
			itemObjectList2[idx].itemname = tmpFishData[offset++].ToString();
			itemObjectList2[idx].coins = Convert.ToInt32(tmpFishData[offset++]);
			itemObjectList2[idx].bucks = Convert.ToInt32(tmpFishData[offset++]);
			itemObjectList2[idx].quantity = Convert.ToInt32(tmpFishData[offset++]);
			itemObjectList2[idx].prefabName = tmpFishData[offset++].ToString();
			// The literal text "null" in the table marks an item with no prefab, and both name and
			// path then become empty. Any other name gets the Item_prefab folder prefix as its
			// path.
			if( !itemObjectList2[idx].prefabName.Equals("null"))
				itemObjectList2[idx].prefabPath = "prefabs/Item_prefab/" + itemObjectList2[idx].prefabName;
			else
			{
				itemObjectList2[idx].prefabName = string.Empty;
				itemObjectList2[idx].prefabPath = string.Empty;
			}
		  
			idx++;
		}
    }

    /// <summary>
    /// Uses the fish column layout but keeps only index, level, str, ccStr, hp and scale.
    /// </summary>
    void loadCatchItemDataPrefebs()
    {
        Dictionary<string, object> tmpDict = FileIO.Instance().loadJsonDataTxt("Data/ItemData/CatchItemdata");
		catchItemDataList2 = new RawFishData[tmpDict.Count];
		int idx=0;
		foreach( KeyValuePair<string, object> iter in tmpDict)
		{
			List<object> tmpFishData = (List<object>)iter.Value;
			int offset = 0;
			
			catchItemDataList2[idx] = new RawFishData();
			catchItemDataList2[idx].id = Convert.ToInt32(iter.Key);

			catchItemDataList2[idx].index = Convert.ToInt32(tmpFishData[offset++]);
			catchItemDataList2[idx].level = Convert.ToInt32(tmpFishData[offset++]);
			catchItemDataList2[idx].str = float.Parse( tmpFishData[offset++].ToString());
			catchItemDataList2[idx].ccStr = float.Parse( tmpFishData[offset++].ToString());
			catchItemDataList2[idx].hp = float.Parse( tmpFishData[offset++].ToString());
			// Skips baseSize, priceRatio, recover, speed and guard, the five fish columns that sit
			// between hp and scale.
			offset+=5;
			catchItemDataList2[idx].scale = float.Parse( tmpFishData[offset++].ToString());
			idx++;
		}
    }

    /// <summary>
    /// Also uses the fish column layout. It keeps index, scale and name, and builds a prefab path
    /// from the name.
    /// </summary>
    void loadCatchItemPrefebs()
    {
        Dictionary<string, object> tmpDict = FileIO.Instance().loadJsonDataTxt("Data/ItemData/CatchItem");
		catchItemList2 = new RawFishData[tmpDict.Count];
		int idx=0;
		foreach( KeyValuePair<string, object> iter in tmpDict)
		{
			List<object> tmpFishData = (List<object>)iter.Value;
			int offset = 0;
			
			catchItemList2[idx] = new RawFishData();
			catchItemList2[idx].id = Convert.ToInt32(iter.Key);

			catchItemList2[idx].index = Convert.ToInt32(tmpFishData[offset++]);
			// Skips level through guard, the nine fish columns that sit between index and scale.
			offset+=9;
			catchItemList2[idx].scale = float.Parse( tmpFishData[offset++].ToString());
			catchItemList2[idx].name = tmpFishData[offset++].ToString();
			catchItemList2[idx].prefabPath = "prefabs/CatchItem_prefab/" + catchItemList2[idx].name;
			idx++;
		}
    }

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key is missing. A stored 2 becomes 0 in memory
        // below, and because the setter skips zero, the stored 2 remains.
        ReViewState = PlayerPrefs.GetInt("ReviewState");

        if (ReViewState == 2)
            ReViewState = 0;
    }
    
    /// <summary>
    /// Releases asset bundles through AssetBundleMgr and clears the cached instance.
    /// </summary>
    void OnDestroy()
    {
		AssetBundleMgr.DestroyBundle();
		inst = null;
	}
    /// <summary>
    /// Queries the server only outside the editor, when the review state is not 1 and the user
    /// index is positive. The result arrives later through the coroutine.
    /// </summary>
    public void CheckReviewState()
    {
        if (!Application.isEditor)
        {
            if (Instance().ReViewState != 1)
            {
                int userID = userIndexID;
                if (userID > 0)
                    StartCoroutine(CheckReViewBucks(url + userID));
            }
        }
    }   

    /// <summary>
    /// Any reply other than "0" sets the state to 1, and so does a request error. A "0" reply sets
    /// the state to 0 and raises ReViewShow. Only the state 1 is persisted, since the setter
    /// ignores 0.
    /// </summary>
    IEnumerator CheckReViewBucks(string _url)
    {
        WWW www = new WWW(_url);
        yield return www;

        if (www.error == null)
        {
            if (!www.text.Equals("0"))
                Instance().ReViewState = 1;
            else
            {
                Instance().ReViewState = 0;
                Instance().ReViewShow = true;
            }
        }
        else
        {
            Instance().ReViewState = 1;
        }

        www.Dispose();
        www = null;
    }

    /// <summary>
    /// Searches the scene on first use, or after OnDestroy has cleared the cache. FindObjectOfType
    /// gives null when no GlobalData exists, so callers can receive null.
    /// </summary>
    public static GlobalData Instance()
    {
       if (inst == null)
        {
            
            inst = FindObjectOfType(typeof(GlobalData)) as GlobalData;

        }
        return inst;
    }
	
	// 아이템 데이터 사용(RawType->)
	public RodData GetRodDataFromID(int id)
	{
		// Linear search by id. Each hit instantiates rodTemplet anew and copies the raw record
		// into it, so every call returns a separate object. A miss returns null.
		for(int i=0; i<rodObjectList2.Length; i++)
		{
			if( id == rodObjectList2[i].id)
			{
				RodData buildData = Instantiate(rodTemplet) as RodData;
				rodObjectList2[i].CloneData(buildData);
				// Names the copy by the last two digits of the id; for example, id 105 gives
				// "Rod05".
				buildData.name = "Rod" +((int)rodObjectList2[i].id % 100).ToString("00");
				return buildData;
			}
		}
		return null;
	}
	// Raw 데이터를 그대로 리턴
	// 상점에서 카탈로그나 아이템 구조체 데이터를 원할 때 사용하려고..
	public RawRodData GetRodDataOriginal( int id)
	{
		for(int i=0; i<rodObjectList2.Length; i++)
		{
			if( id == rodObjectList2[i].id)
			{
				// Returns the shared record itself, so changes made by the caller affect every
				// later lookup and copy.
				return rodObjectList2[i];
			}
		}
		return null;
	}
	
	// 아이템 데이터 사용(RawType->)
	public LineData GetLineDataFromID(int id)
	{
		for(int i=0; i<lineObjectList2.Length; i++)
		{
			if( id == lineObjectList2[i].id)
			{
				LineData buildData = Instantiate(lineTemplet) as LineData;
				lineObjectList2[i].CloneData(buildData);
				// Uses the id modulo 200; for example, id 203 gives "Line03".
				buildData.name = "Line" +((int)lineObjectList2[i].id % 200).ToString("00");
				return buildData;
			}
		}
		return null;
	}
	// Raw 데이터를 그대로 리턴
	// 상점에서 카탈로그나 아이템 구조체 데이터를 원할 때 사용하려고..
	public RawLineData GetLineDataOriginal(int id)
	{
		for(int i=0; i<lineObjectList2.Length; i++)
		{
			if( id == lineObjectList2[i].id)
			{
				// Shared record, not a copy, as with the rod version.
				return lineObjectList2[i];
			}
		}
		return null;
	}

	// 아이템 데이터 사용(RawType->)
	public LureData GetLureDataFromID(int id)
	{
		for(int i=0; i<lureObjectList2.Length; i++)
		{
			if( id == lureObjectList2[i].id)
			{
				LureData buildData = Instantiate(lureTemplet) as LureData;
				lureObjectList2[i].CloneData(buildData);
                // Uses the id modulo 300; for example, id 305 gives "Lure05".
                buildData.name = "Lure" + ((int)lureObjectList2[i].id % 300).ToString("00");
				return buildData;
			}
		}
		return null;
	}
	// Raw 데이터를 그대로 리턴
	// 상점에서 카탈로그나 아이템 구조체 데이터를 원할 때 사용하려고..
	public RawLureData GetLureDataOriginal( int id)
	{
		for(int i=0; i<lureObjectList2.Length; i++)
		{
			if( id == lureObjectList2[i].id)
			{
				return lureObjectList2[i];
			}
		}
		return null;
	}

	// 아이템 데이터 사용(RawType->)
	public ItemData GetItemDataFromID(int id)
	{
		for(int i=0; i<itemObjectList2.Length; i++)
		{
			if( id == itemObjectList2[i].id)
			{
				ItemData buildData = Instantiate(itemTemplet) as ItemData;
				itemObjectList2[i].CloneData(buildData);
                // Uses the id modulo 400; for example, id 412 gives "Item12".
                buildData.name = "Item" + (itemObjectList2[i].id % 400).ToString("00");
				return buildData;
			}
		}
		return null;
	}

	// 물고기 데이터 사용(RawType->)
	public FishData GetFishDataFromID(int id)
	{
		for(int i=0; i<fishObjectList2.Length; i++)
		{
			if( id == fishObjectList2[i].id)
			{
				FishData buildData = Instantiate(fishTemplet) as FishData;
				fishObjectList2[i].CloneData(buildData);
				// The copy is named after the fish's name column rather than its id.
				buildData.name = fishObjectList2[i].name;
				return buildData;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns the shared raw fish record for the id, or null if none matches.
	/// </summary>
	public RawFishData GetFishLoadPathFromID(int id)
	{
		for(int i=0; i<fishObjectList2.Length; i++)
		{
			if( id == fishObjectList2[i].id)
			{
				return fishObjectList2[i];
			}
		}
		return null;
	}
	
	// Raw 데이터를 그대로 리턴
	// 상점에서 카탈로그나 아이템 구조체 데이터를 원할 때 사용하려고..
	public FishData GetFishDataOriginal( int id)
	{
		for(int i=0; i<fishObjectList2.Length; i++)
		{
			if( id == fishObjectList2[i].id)
			{
                // Writes the found record into fishTemplet itself and returns that template. Each
                // call therefore overwrites the result of the previous call, and any later
                // Instantiate of the template starts from these values.
                fishObjectList2[i].CloneData(fishTemplet);

				return fishTemplet;
			}
		}
		return null;
	}
    //특정번호에 있는 물고기 데이터를 바로 리턴하도록 하기위해 만들어진 함수.(+동시에 배열의 인덱스로 통해 스트링팩을 가져오도록 하는 함수)
    public RawFishData GetFishDataFromIndex(int index)
    {
        // Prefers the record whose index column matches. If none matches, it falls back to the
        // array position, whose order follows the table's enumeration; an index outside the array
        // throws.
        for (int i = 0; i < fishObjectList2.Length; i++)
        {
            if (fishObjectList2[i].index == index)
            {
                return fishObjectList2[i];
            }
        }
        return fishObjectList2[index];
    }

    //레벨에 따른 획득표의 그레이드를 설정하기 위해서 catchItemDataList의 값을 조회하는 함수
    public RawFishData GetCatchItemDataFromIndex(int index)
    {
        // Indices above 6 are clamped to 6, so 9 reads entry 6. Entries are taken by array
        // position, not by id.
        if (index > 6)
            index = 6;
        return catchItemDataList2[index];
    }

    //레벨에 따른 획득물 테이터를 반환
    public RawFishData GetCatchItemFromIndexID(int index)
    {
        // Returns the shared record at that array position.
        return catchItemList2[index];
    }
    public FishData GetCatchItemFromIndex(int index)
    {
        // Each call instantiates a new copy of fishTemplet filled from the catch item, named by
        // the two-digit index; for example, 3 gives "catchItem03".
        FishData buildData = Instantiate(fishTemplet) as FishData;
        catchItemList2[index].CloneData(buildData);
        buildData.name = "catchItem" + index.ToString("00");
        return buildData;
    }



	/// <summary>
	/// Each line of the location text is a fish id followed by comma-separated map codes. Codes
	/// below 100 mark a map by day, and codes of 100 or more mark map code minus 100 by night. The
	/// codes 99, 98 and 97 stop the scan and switch the result to an all-areas label. At most two
	/// map names are returned, and unused slots stay empty.
	/// </summary>
	public string[] GetFishAppearPlaces(int idx)
	{
		string[] appear = new string[2];
		
		// Splits on newline only. int.Parse runs on the first field of each line until the id is
		// found, so an empty line before the match throws.
		string[] tmp = fishLocation.text.Split( "\n"[0]);
		
		int mapCount = RF2UI_Control.instance().selectMapControl.MAX_STAGE;
		bool[] mapInfoDay = new bool[mapCount];
		bool[] mapInfoNight = new bool[mapCount];
		
		int specialData = 0; // 일반 ex 구분기준
		
		int mapName = 0;
		for( int i=0; i<tmp.Length; i++ )
		{
			string[] tmpArray = tmp[i].Split(","[0]);	
			if( int.Parse(tmpArray[0].ToString()) == idx)
			{
				
				for( int j=1; j<tmpArray.Length; j++ )
				{
					mapName = int.Parse(tmpArray[j].ToString());
					if( mapName == 99)
					{
						specialData = 1;	break;
					}
					else if(  mapName == 98)
					{
						specialData = 2;   break;
					}
                    else if (mapName == 97)
                    {
                        specialData = 3; break;
                    }
					else
					{
						// Map numbers must be below MAX_STAGE, or 100 plus it for night, otherwise
						// the flag arrays are indexed out of range.
						if( mapName < 100)  mapInfoDay[mapName] = true;
						else  mapInfoNight[mapName-100] = true;
					}
				}
				
				break;
			}
		}
		
		appear[0] = string.Empty;
		appear[1] = string.Empty;
		
		if( specialData > 0 )
		{
			appear[0] = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(18);//"모든 지역";
			appear[1] = string.Empty;
			
			// Code 98 appends mode name 1 in parentheses and code 97 appends mode name 0. Code 99
			// shows the label alone.
			if( specialData == 2 )
				appear[0] += " ("+ RF2UI_Control.instance().m_SourceTextData.GetModeName(1) +")";
            else if (specialData == 3)
                appear[0] += " (" + RF2UI_Control.instance().m_SourceTextData.GetModeName(0) + ")";
		}
		else
		{
			// 맵 이름 출력
			// 주간 : Mapname, 야간 : MapName Night... 같은 주, 야간 맵은 MapNameSame
			
			int arrStr = 0;
			
			// Example: the line "12,3,103,5" marks map 3 by day and night and map 5 by day only.
			// It gives the combined name of map 3 and the day name of map 5; a third map would be
			// ignored.
			for( int i=0; i<mapCount && arrStr < 2; i++ )
			{	
				if( mapInfoDay[i] && mapInfoNight[i])
				{
					appear[arrStr] = RF2UI_Control.instance().m_SourceTextData.Get_MapNameOrg( i );
					arrStr++;
				}
				else if( mapInfoDay[i] &&  !mapInfoNight[i])
				{
					appear[arrStr] = RF2UI_Control.instance().m_SourceTextData.Get_MapName( i, 0);
					arrStr++;	
				}
				else if(  !mapInfoDay[i] && mapInfoNight[i] )
				{
					appear[arrStr] = RF2UI_Control.instance().m_SourceTextData.Get_MapName( i, 1);
					arrStr++;
				}
			}
		}
		
		return appear;
	}


	// 물고기가 출현 가능한 맵인지 확인(id, mapIndex)
	public System.Collections.ArrayList GetFishAppearMap(int idx)
	{
		// Returns the map codes from the fish's line in order. A 99, 98 or 97 is added and ends
		// the list, and an id with no line gives an empty list.
		System.Collections.ArrayList appear = new System.Collections.ArrayList();
		
		string[] tmp = fishLocation.text.Split( "\n"[0]);
		
		int mapName = 0;
		for( int i=0; i<tmp.Length; i++ )
		{
			string[] tmpArray = tmp[i].Split(","[0]);	
			if( int.Parse(tmpArray[0].ToString()) == idx)
			{
				
				for( int j=1; j<tmpArray.Length; j++ )
				{
					mapName = int.Parse(tmpArray[j].ToString());
					if( mapName == 99)
					{
						appear.Add (99);
						break;
					}
					else if(  mapName == 98)
					{
						appear.Add (98);
						break;
					}
					else if(  mapName == 97)
					{
						appear.Add (97);
						break;
					}
					else
					{
						appear.Add (mapName);
					}
				}
				
				break;
			}
		}
		
		return appear;
	}
	

	/// <summary>
	/// Code 99 matches every map, 98 matches map ids above 100, and 97 matches ids below 100. Any
	/// other code must equal mapIndex exactly. Only the first line with the fish's id is examined.
	/// Example: the line "5,97" matches mapIndex 3 but not 103, and a mapIndex of exactly 100
	/// matches neither special code.
	/// </summary>
	public bool IsAppearFishInMap(int fishID, int mapIndex)
	{

		string[] tmp = fishLocation.text.Split( "\n"[0]);
		int mapName = 0;
		
		for( int i=0; i<tmp.Length; i++ )
		{
			string[] tmpArr	= tmp[i].Split(","[0]);	// ID로 read
			int ableFish = int.Parse(tmpArr[0].ToString()) ;
			if( ableFish == fishID )		
			{
				// 99:프리미엄, 100~ : 만월, 초승달 구별
                // 98은 무조건 sub, 97은 무조건 day
				for( int j=1; j<tmpArr.Length; j++ )
				{
					mapName = int.Parse(tmpArr[j].ToString());
					if( mapName == 99)
					{
						return true;
					}
					else if(  mapName == 98 && mapIndex > 100)	//sub mode
					{
						return true;
					}
					
					else if(  mapName == 97 && mapIndex < 100)	//day mode
					{
						return true;
					}
					
					if( mapName == mapIndex)
					{
						return true;
					}
				}
				break;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Id 0, or a single 99 code, gives the all-areas label. Otherwise the map names are joined
	/// with ", ". Scanning starts at the second line of the text, so a fish listed only on the
	/// first line yields an empty string.
	/// </summary>
	public string GetFishAppearPlacesName(int idx)
	{
		string name = string.Empty;
		// id 0 == nothing
		if( idx == 0 )
		{
			// 아무것도 없을 때
			name = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(18);//"모든 지역";
			return name;
		}
		
		string[] tmp = fishLocation.text.Split( "\n"[0]);
		int mapName = 0;
		for( int i=1; i<tmp.Length; i++ )
		{
			string[] tmpArr	= tmp[i].Split(","[0]);	// ID로 read
			int ableFish = int.Parse(tmpArr[0].ToString()) ;
			
			if( ableFish == idx )		
			{
				// text에 정해진 숫자는 index임
				if( tmpArr.Length == 2)
				{
					mapName = int.Parse(tmpArr[1].ToString());
					if( mapName == 99)
					{
						name = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(18);//"모든 지역";
						return name;
					}
					name += RF2UI_Control.instance().m_SourceTextData.Get_MapName( mapName);
				}
				else if( tmpArr.Length > 2)
				{
					for( int j=1; j<tmpArr.Length-1; j++)
					{
						mapName = int.Parse(tmpArr[j].ToString());
						name = name+RF2UI_Control.instance().m_SourceTextData.Get_MapName( mapName)+", ";
					}
					// 콤마 제거
					mapName = int.Parse(tmpArr[tmpArr.Length-1].ToString());
					name += RF2UI_Control.instance().m_SourceTextData.Get_MapName( mapName);
				}
				break;
			}
		}
		return name;
	}
	
	/// <summary>
	/// Grades by the ratio of catch size to base size. Below 0.45 drops two grades, below 0.8 drops
	/// one, below 1.15 keeps the grade, below 1.5 adds one, and 1.5 or more adds two; the result is
	/// clamped to 0 through 6. Example: size 60 on base 100 is 0.6, so grade 3 becomes 2. A zero
	/// baseSize makes the ratio infinite or NaN, and both land in the last branch.
	/// </summary>
	public int GetGrade(float catchSize, float baseSize, int baseGrade)
	{
		float percent = catchSize/baseSize;
		int getGrade = baseGrade;

		if(percent < 0.45f)	
		{
			getGrade = getGrade - 2;
		}
		else if(percent < 0.8f)
		{	
			getGrade = getGrade - 1;
		}
		else if(percent < 1.15f)
		{	
			// 기본등급
		}
		else if(percent < 1.5f){	
			getGrade = getGrade + 1;
		}
		else 
		{	
			getGrade = getGrade+2;
		}
		
		if(getGrade < 0) getGrade = 0;
		else if(getGrade> 6) getGrade = 6;
		
		return getGrade;
	}
	
	/// <summary>
	/// Depth-first: sets the layer on the object, then on each child's whole subtree. A null object
	/// does nothing.
	/// </summary>
	public void SetLayerRecursively(GameObject obj, int newLayer)
	{
		if( 	null == obj){
			return;
		}
		obj.layer = newLayer;
		
		foreach(Transform child in obj.transform){
			if(null == child){
				continue;
			}
			SetLayerRecursively( child.gameObject, newLayer);
		}
	}
	
	// 낚시결과 Grade 아이콘 이름을 가져온다
	// 0(E), 1(D), 2(C), 3(B), 4(A), 5(S), 6(SS)
	public string getGradeIconName(int grade)
	{
		// Grades 0 to 6 map to E through SS. Any other grade throws IndexOutOfRangeException.
		string[] gradeName = {	"246_0_E",
			"246_1_D",
			"246_2_C",
			"246_3_B",
			"246_4_A",
			"246_5_S",
			"246_6_SS"};
		
		return gradeName[grade];
	}

	/// <summary>
	/// endTime is in milliseconds since the Unix epoch and is compared with the current UTC time.
	/// The result shows days, hours and minutes when at least a day remains, otherwise the two
	/// largest units, then a suffix text; a past end time gives a different text. Example:
	/// 90,061,000 ms is 1 day, 1 hour, 1 minute, shown as 1, the day word, " 01", the hour word, "
	/// 01", the minute word.
	/// </summary>
	public string getReminTime(long endTime){

		// 시작시간 설정.
		System.DateTime epStart = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
		long ticks = (long)(System.DateTime.UtcNow - epStart).TotalMilliseconds;
		long remainMilSec = endTime - ticks;
		
		string timeStr = string.Empty;

		if( remainMilSec >=0 )
		{
			string timeDay = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(0);
			string timeHour = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(1);
			string timeMin = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(2);
			string timeSec = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(3);

			TimeSpan remainTime = TimeSpan.FromMilliseconds(remainMilSec);
			
			int day = remainTime.Days;
			int hour = remainTime.Hours;
			int min = remainTime.Minutes;
			int sec = remainTime.Seconds;

			if( day > 0 )
			{
				timeStr = day + timeDay + string.Format(" {0:D2}", hour) + timeHour + string.Format(" {0:D2}", min) + timeMin;
			}
			else if( hour > 0 )
			{
				timeStr = hour + timeHour + string.Format(" {0:D2}", min) + timeMin;
			}
			else if( min > 0 )
			{
				timeStr = min + timeMin + string.Format(" {0:D2}", sec) + timeSec;
			}
			else
			{
				timeStr = sec + timeSec;
			}

			timeStr += RF2UI_Control.instance().m_UI_SystemFont.GetInBox(21);
		}
		else{
			timeStr = RF2UI_Control.instance().m_UI_SystemFont.GetInBox(22);//"열람 가능";			
		}

		return timeStr;
	}
	
	// [hh:mm:ss]
	public string getReminTimeHHMMSS(long endTime){
		// 시작시간 설정.
		System.DateTime epStart = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
		// Hours come from TotalHours, so they can pass 24; for example, 90,061,000 ms gives
		// "25:01:01". A time already past gives "0:00:00".
		long ticks = (long)(System.DateTime.UtcNow - epStart).TotalMilliseconds;
		long remainMilSec = endTime - ticks;
		
		string timeStr = string.Empty;
		int hour = 0, min = 0, sec = 0;
		if( remainMilSec >=0 )
		{
			TimeSpan remainTime = TimeSpan.FromMilliseconds(remainMilSec);
			
			hour = (int)remainTime.TotalHours;
			min = remainTime.Minutes;
			sec = remainTime.Seconds;
		}
	    timeStr = string.Format("{0}:{1:D2}:{2:D2}", hour.ToString(), min, sec);
		
		return timeStr;
	}
	
	// [hh:mm]
	public string getReminTimeHHMM(long endTime){
		// 시작시간 설정.
		System.DateTime epStart = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
		// Same hour rule without seconds, for example "25:01". A time already past gives an empty
		// string rather than zeros.
		long ticks = (long)(System.DateTime.UtcNow - epStart).TotalMilliseconds;
		long remainMilSec = endTime - ticks;
		
		string timeStr = string.Empty;
		int hour = 0, min = 0;
		if( remainMilSec >=0 )
		{
			TimeSpan remainTime = TimeSpan.FromMilliseconds(remainMilSec);
			
			hour = (int)remainTime.TotalHours;
			min = remainTime.Minutes;
            timeStr = string.Format("{0}:{1:D2}", hour.ToString(), min);
        }

		return timeStr;
	}

	//get map id form mapIndex and mapMode
	public int GetMapID(int mapIndex, int mapMode)
	{
		// Modes are encoded by hundreds; for example, index 3 with mode 1 gives 103.
		int mapID = 0;
		mapID = mapIndex + mapMode * 100;
		
		return mapID;
		
	}
	
	//get IsDayMode with mapID
	public bool IsDayMode(int mapID)
	{
		// Ids below 100 count as mode 0, which relies on map indices staying below 100.
		if( mapID < 100)
			return true;	
		return false;
	}
	
	//get map id with day mode
	public int GetMapIDNoneMode(int mapIndex)
	{
		// Strips the mode; for example, 103 gives 3.
		int mapID = 0;
		mapID = mapIndex%100;
		return mapID;
	}

	/// <summary>
	/// A null encoding defaults to UTF-8.
	/// </summary>
	public static string Base64Encoding( string EncodingText, Encoding oEncoding = null )
	{
		if( oEncoding == null )
			oEncoding = Encoding.UTF8;
		
		byte[] oText = oEncoding.GetBytes( EncodingText );
		return System.Convert.ToBase64String( oText );
	}
	
	/// <summary>
	/// A null encoding defaults to UTF-8. Text that is not valid Base64 makes
	/// Convert.FromBase64String throw FormatException.
	/// </summary>
	public static string Base64Decoding( string DecodingText, Encoding oEncoding = null )
	{
		if( oEncoding == null )
			oEncoding = Encoding.UTF8;
		
		byte[] oText = System.Convert.FromBase64String( DecodingText );
		return oEncoding.GetString( oText );
	}

	public void SetIOSReceiptData(string receipStr){
		IosReceiptData = receipStr;
	}
	
	public void ReleaseIOSReceiptData(){
		IosReceiptData = null;
	}
	
	/// <summary>
	/// Returns null unless at least one whole day has passed since lastTime, given in milliseconds
	/// since the Unix epoch. For example, 2.5 days gives "2 " followed by the day word.
	/// </summary>
	public string getLastPacketTime(long lastTime)
	{
		// 시작시간 설정.
		System.DateTime epgStart = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
		long ticks = (long)(System.DateTime.UtcNow - epgStart).TotalMilliseconds;
		long timeMilSec = ticks - lastTime;
		
		string timeStr = null;
		if( timeMilSec > 0 )
		{
			TimeSpan timeSpan = TimeSpan.FromMilliseconds(timeMilSec);	
			int day = (int)timeSpan.TotalDays;
			
			
			if( day>0 )
			{
				timeStr = day.ToString() + " " + RF2UI_Control.instance().m_SourceTextData.Get_TimeName(0);
			}
		}
		return timeStr;
		
	}

	/// <summary>
	/// Fills the account and id strings according to login_SocialType, then stores type, account
	/// and id in EncryptedPlayerPrefs. Any type other than -1, 1, 2 or 3 saves whatever strings
	/// were already held.
	/// </summary>
	public void SaveLoginInfo()
	{
		if( login_SocialType == -1 ){
			login_SocialAccount = "-1";
			login_SocialID = "-1";
		}
		else if( login_SocialType == 1 )	// facebook
		{
			login_SocialAccount = FACEBOOKID;
			// For type 1 the account comes from FACEBOOKID, while the id is a separate numeric
			// user id read from RF2UI_Control.
			login_SocialID = RF2UI_Control.instance().GetFaceBookUserID_Long.ToString();
		}
		else if( login_SocialType == 2 )	// Google
		{
			login_SocialAccount = Social.localUser.id;
			login_SocialID = login_SocialAccount;
		}
		else if( login_SocialType == 3 )	// Game Center
		{
			login_SocialAccount = Support.GetGameCenterID();
			login_SocialID = login_SocialAccount;
		}
		
		EncryptedPlayerPrefs.SetInt("LOGIN_TYPE", login_SocialType);
		EncryptedPlayerPrefs.SetString("LOGIN_ACCOUNT", login_SocialAccount);
		EncryptedPlayerPrefs.SetString("LOGIN_UID", login_SocialID );
	}

	public int TempAquaFish = -1;

	/// <summary>
	/// Reset to true in every Awake.
	/// </summary>
	public bool ResultAniOn = true;

	public float TESTFLICKRATIO=0.01f;
	public float TESTFLICKTIME=180.0f;
}
