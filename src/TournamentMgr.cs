/*
 * Runs the tournament panel. showTournament resets the tab state and opens the schedule tab. The
 * first time each tab is shown after opening, it builds a sorted order list from RF2UI_Control's
 * tournament lists, destroys old rows, stacks one prefab row per entry and fills it through
 * SetInfo. m_iIndex records the active tab, and the two load flags stop rows from being rebuilt
 * when switching back. Entering goes from EnterTournament's request to GoTournament, which either
 * leaves for fishing in tournament mode or shows a popup. Closing the panel destroys both sets of
 * rows.
 */
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;

public class TournamentMgr : MonoBehaviour
{
    #region SINGLETON

    private static TournamentMgr sInstance = null;

    /// <summary>
    /// Lazily found and cached on first access; FindObjectOfType only searches active objects and
    /// gives null when none is found.
    /// </summary>
    public static TournamentMgr Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = FindObjectOfType(typeof(TournamentMgr)) as TournamentMgr;
            }

            return sInstance;
        }
    }

    #endregion

    /// <summary>
    /// orderList is kept ascending by tID for the schedule tab; orderResultList is descending for
    /// the result tab.
    /// </summary>
    private List<TournamentOrderData> orderList = new List<TournamentOrderData>();
    private List<TournamentOrderData> orderResultList = new List<TournamentOrderData>();

	private RF2UI_Popup_Control popup_countrol = null;
	public UILabel[] labConstText;// 상시개최
	public GameObject deActive_schedule; //스케줄 가렸을때
	public GameObject deActive_result; //결과 가렸을때
	public GameObject tab_schedule; //스케줄 가렸을때
	public GameObject tab_result; //결과 가렸을때
    public UILabel labEmptySchedule;

	public Transform Tournament_Panel_Transform;

	public UIScrollView scrollView_Schedule;
	public Transform mGridSchedule;

	public UIScrollView scrollView_Result;
	public Transform mGridResult;

	public Transform gridTransform;
	/// <summary>
	/// -1 after showTournament (no tab), 0 for schedule, 1 for result; read by the tab guards and
	/// ViewTargetFish.
	/// </summary>
	private int m_iIndex = 0;

	public GameObject scheduleGrp;
	public GameObject resultGrp;
	public Camera fishCamera;

	bool m_bIsLoadSchedule = false;
	bool m_bIsLoadResult = false;

	void Awake()
	{
	}

	void Start()
	{
	}

	/// <summary>
	/// labConstText needs at least five entries; slots 1 and 2 share one string and slots 3 and 4
	/// share another.
	/// </summary>
	public void ChangeLang_Tournament()
	{
		// "상시개최" 다국어 가져옴
		string oft_lang = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(0);		
		string sch_lang = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(1);

		labConstText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("IconName_6");	// 대회
		labConstText[1].text = oft_lang;
		labConstText[2].text = oft_lang;
		labConstText[3].text = sch_lang;	// 결과
		labConstText[4].text = sch_lang;	// 결과

        labEmptySchedule.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(12); // 진행중인 행사가 없습니다.
	}

    public void showTournament()
    {
        RF2UI_Control.instance().blockPanel.SetActive(false);
        RF2UI_Control.instance().SetOffBackground();
        RF2UI_Control.instance().ShowUpUI(true);

		popup_countrol = RF2UI_Control.instance().popup_control;

		// Reset to -1 so that TabSchedule's "already active" guard does not skip the first build.
		m_iIndex = -1;

        RF2UI_Control.instance().Root_grp[13].gameObject.SetActive(true);

        // 오픈 시간 체크
        RF2UI_Control.instance().CheckTournamentTime();

        // Clearing both flags forces each tab to rebuild its rows on its first visit after
        // reopening.
        m_bIsLoadSchedule = false;
        m_bIsLoadResult = false;

		// 스케줄 탭 활성화 (initialBtn)
		TabSchedule();
    }

	// 대회 항목 clear.
	public void clearItem()
	{
		// Walks children from last to first; Destroy takes effect at the end of the frame, so
		// childCount does not change during the loop.
		int childCount = gridTransform.childCount;
		for(int i = childCount - 1; i >= 0;  i--)
		{
			Destroy(gridTransform.GetChild(i).gameObject);
		}
	}

	// 스케줄 항목 clear.
	public void clearScheduleItem()
	{
		int childCount = mGridSchedule.childCount;
		for(int i = childCount - 1; i >= 0;  i--)
		{
			Destroy(mGridSchedule.GetChild(i).gameObject);
		}
	}

	// 메뉴 [일정] 선택
	public void TabSchedule()
	{
		// Returns at once if the schedule tab is already active, which also skips the scroll
		// reset.
		if(m_iIndex == 0)
		{
			return;
		}
		else
		{
			m_iIndex = 0;
		}

		scheduleGrp.SetActive(true);
		resultGrp.SetActive(false);
		deActive_schedule.SetActive(false);
		tab_schedule.SetActive(true);
		tab_result.SetActive(false);

        // The result tab's inactive button appears only when there are results to show.
        if (RF2UI_Control.instance().TournamentResultList.Count > 0)
        {
            deActive_result.SetActive(true);
        }
        else
        {
			deActive_result.SetActive(false);
        }

        if (!m_bIsLoadSchedule)
        {
            SetOrderList();

            clearScheduleItem();	// 생성된 아이템 전체 clear

            Vector3 transformYZzero = new Vector3(0f, 254f, 0f);
            
            int childCount = orderList.Count;

            // With no entries the empty label shows and the method returns before setting the load
            // flag and before the scroll reset, so the next visit tries again.
            if (childCount == 0)
            {
                labEmptySchedule.gameObject.SetActive(true);
                return;
            }
            else
            {
                labEmptySchedule.gameObject.SetActive(false);
            }

            int tType = 0;
            int tFish = 0;
            int tMap = 0;
            int tState = 1;

            string sTime = string.Empty;
            string eTime = string.Empty;

            int tIndex = 0;
            
            for (int i = 0; i < childCount; i++)
            {
                // orderList[i].index is a position in TournamentList; the loop follows the sorted
                // order, not list order.
                tIndex = orderList[i].index;
                tType = RF2UI_Control.instance().TournamentList[tIndex].tType;
                tFish = RF2UI_Control.instance().TournamentList[tIndex].tFIsh;
                tMap = RF2UI_Control.instance().TournamentList[tIndex].tMap;
                tState = orderList[i].state;

                int startTime = RF2UI_Control.instance().TournamentList[tIndex].tStTime;
                int endTime = RF2UI_Control.instance().TournamentList[tIndex].tEndTime;
                
                // Times are stored as HHMM integers: 930 gives "09:30" and 1415 gives "14:15".
                sTime = (startTime / 100).ToString("D2") + ":" + (startTime % 100).ToString("D2");
                eTime = (endTime / 100).ToString("D2") + ":" + (endTime % 100).ToString("D2");

                GameObject go = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/Tournament/", "Tournament_Item");
                // Suffixing the row index gives each instantiated row a distinct name.
                go.name = go.name + "_" + i;
                go.transform.parent = mGridSchedule;

                // Rows step down 410 units from y 254: row 0 at 254, row 1 at -156, row 2 at -566.
                transformYZzero.y = 254 - 410 * i;

                go.transform.localPosition = transformYZzero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;

                TournamentItem tItem = go.transform.GetComponent<TournamentItem>();
                tItem.SetInfo(tIndex, tType, tFish, tMap, sTime, eTime, tState);
            }

            m_bIsLoadSchedule = true;
        }
			
		// Springs the scroll view back to its origin at strength 13 each time the tab is shown.
		SpringPanel.Begin(scrollView_Schedule.gameObject, new Vector3(0f,0f,0f), 13f);
	}

	public void clearResultItem()
	{
		int childCount = mGridResult.childCount;
		for(int i = childCount - 1; i >= 0;  i--)
		{
			Destroy(mGridResult.GetChild(i).gameObject);
		}
	}

	// 메뉴 [결과] 선택
	public void TabResult()
	{
		if(m_iIndex == 1)
		{
			return;
		}
		else
		{
			m_iIndex = 1;
		}

		scheduleGrp.SetActive(false);
		resultGrp.SetActive(true);
		deActive_result.SetActive(false);
		tab_result.SetActive(true);

		deActive_schedule.SetActive(true);
		tab_schedule.SetActive(false);

        if (!m_bIsLoadResult)
        {
            // Same build pattern as the schedule tab, with a different prefab and spacing.
            SetOrderResultList();
            clearResultItem();	// 생성된 아이템 전체 clear

            Vector3 transformYZzero = new Vector3(0f, 312f, 0f);

            int childCount = orderResultList.Count;

            if (childCount == 0)
            {
                // No empty message here; the flag stays unset and the scroll reset is skipped.
                return;
            }

            int tType = 0;
            int tFish = 0;
            int tMap = 0;

            string sTime = string.Empty;
            string eTime = string.Empty;

            int tIndex = 0;

            for (int i = 0; i < childCount; i++)
            {
                tIndex = orderResultList[i].index;
                tType = RF2UI_Control.instance().TournamentResultList[tIndex].tType;
                tFish = RF2UI_Control.instance().TournamentResultList[tIndex].tFIsh;
                tMap = RF2UI_Control.instance().TournamentResultList[tIndex].tMap;

                int startTime = RF2UI_Control.instance().TournamentResultList[tIndex].tStTime;
                int endTime = RF2UI_Control.instance().TournamentResultList[tIndex].tEndTime;

                sTime = (startTime / 100).ToString("D2") + ":" + (startTime % 100).ToString("D2");
                eTime = (endTime / 100).ToString("D2") + ":" + (endTime % 100).ToString("D2");

                GameObject go = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/Tournament/", "Tournament_Result_Item");
                go.name = go.name + "_" + i;
                go.transform.parent = mGridResult;

                // Result rows step down 300 units from y 312, so row 1 sits at 12.
                transformYZzero.y = 312 - 300 * i;

                go.transform.localPosition = transformYZzero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;

                TournamentResultItem tResultItem = go.transform.GetComponent<TournamentResultItem>();
                tResultItem.SetInfo(orderResultList[i].index, tType, tFish, tMap, sTime, eTime);
            }

            m_bIsLoadResult = true;
        }

		SpringPanel.Begin(scrollView_Result.gameObject, new Vector3(0f,0f,0f), 13f);
	}

	// 대회 Panel을 보이지 않게 한다.
	public void QuitTournamentMgr()
	{
		// Runs the popup controller's back-key handling before the panel is hidden and its rows
		// destroyed; m_iIndex is left unchanged until showTournament resets it.
		popup_countrol.CheckBackKeyTournament();
		
		gameObject.SetActive(false);

		// 대회 항목들을 제거해준다.
		clearScheduleItem();
		clearResultItem();
	}

	// 입장하기 버튼 클릭시 호출.
	public void EnterTournament()
	{
		// 맵 개방 조건 결과를 서버로부터 받아서 true, false로 판단
		int tMapID = RF2UI_Control.instance().CurrentTournament.tMap;
		RF2UI_Control.instance().facebook_json.ReqEnterTournament(tMapID);
	}

	/// <summary>
	/// possGo carries the entry check's outcome. On success the map state is set, the panel is
	/// closed, tournament mode is flagged, the previous ranking is reset to 0 and fishing starts in
	/// tournament mode. Otherwise general popup 96 is shown with an OK button.
	/// </summary>
	public void GoTournament(bool possGo)
	{
		if(possGo == true)
		{
			RF2UI_Control.instance().selectMapControl.setState(RF2UI_Control.instance().CurrentTournament.tMap, false);
			QuitTournamentMgr();

			RF2UI_Control.instance().m_bIsTournament = true;
			RF2UI_Control.instance().CurrentTournament.tIsOpen = true;
			Player.Instance().BeforeTournamentRanking = 0;

            RF2UI_Control.instance().OnClickGoFishing((int)GoFishMode.isTournament);
		}
		else
		{
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(96, RF2UI_Popup_Control.PopupType.PB_OK);
		}
	}

	/// <summary>
	/// Routes clicks by GameObject name; the inactive tab buttons switch to their tab.
	/// </summary>
	public void OnClickTournament(GameObject go)
	{
		switch(go.name)
		{
		case "10_xBtn_tournament":
			{
				QuitTournamentMgr();
			}
			break;
			case "2_Tournament_deActive":
			TabSchedule();
		    break;
		case "2_Result_deActive":
			TabResult();
		    break;
		
		}
	}


	/// <summary>
	/// Toggles the fish preview camera only while the schedule tab is active; on any other tab the
	/// call does nothing.
	/// </summary>
	public void ViewTargetFish(bool isShow)
	{
		if(m_iIndex == 0)
		{
			fishCamera.gameObject.SetActive(isShow);
		}
	}

	// tID 오름차순 비교
	private static int CompareTState(TournamentOrderData x, TournamentOrderData y)
	{
		// Null entries sort before non-null ones, and the rest go by ascending tID. List.Sort is
		// not stable, so entries with equal tIDs can come out in any order.
		if (x == null)
		{
			if (y == null)
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}
		else
		{
			if (y == null)
			{
				return 1;
			}
			else
			{
				if (x.tID > y.tID)
				{
					return 1;
				}
				else if (x.tID < y.tID)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}
		}
	}

    /// <summary>
    /// Classifies each TournamentList entry against the local clock as HHMM. The time 14:05:37
    /// parses to 140537, which divided by 100 gives 1405. With start 1400 and end 1500 that is
    /// state 0 (open); 1500 or later gives 2 (ended), and before 1400 stays 1. The list index i is
    /// stored for TabSchedule to read back.
    /// </summary>
    public void SetOrderList()
    {
        if (orderList == null)
        {
            orderList = new List<TournamentOrderData>();
        }

        orderList.Clear();

        int Count = RF2UI_Control.instance().TournamentList.Count;

        int State = 0;
        int Index = 0;
        int ID = 0;

        string currentDay = System.DateTime.Now.ToString("HHmmss");
        int intTime = int.Parse(currentDay)/100;
        int intStartTime = 0;
        int intEndTime = 0;
        int tIndex = 0;

        for (int i = 0; i < Count; i++)
        {
            Index = i;
            State = 1; // 무조건 닫기 세팅 후, 다시 체크.
            intStartTime = RF2UI_Control.instance().TournamentList[i].tStTime;
            intEndTime = RF2UI_Control.instance().TournamentList[i].tEndTime;
            tIndex = RF2UI_Control.instance().TournamentList[i].tIndex;

            if (intTime >= intStartTime && intTime < intEndTime)
            {
                State = 0; // 오픈 중. OPEN. 
            }
            else if (intTime >= intEndTime)
            {
                State = 2;// 오픈 결과. CLOSED .
            }

            orderList.Add(new TournamentOrderData(State, Index, tIndex));
        }

        orderList.Sort(CompareTState);
    }

	// tID 내림차순 비교
	private static int CompareTResultState(TournamentOrderData x, TournamentOrderData y)
	{
		// The mirror of CompareTState: nulls still come first, but tIDs run descending, so the
		// highest tID is listed at the top.
		if (x == null)
		{
			if (y == null)
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}
		else
		{
			if (y == null)
			{
				return 1;
			}
			else
			{
				if (x.tID < y.tID)
				{
					return 1;
				}
				else if (x.tID > y.tID)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}
		}
	}

    /// <summary>
    /// Every result entry is given state 1 and its list position; only the descending tID sort
    /// decides the display order.
    /// </summary>
    public void SetOrderResultList()
    {
        if (orderList == null)
        {
            orderList = new List<TournamentOrderData>();
        }

        orderResultList.Clear();

        int Count = RF2UI_Control.instance().TournamentResultList.Count;

        int State = 0;
        int Index = 0;
        int ID = 0;

        string currentDay = System.DateTime.Now.ToString("HHmmss");
        int intTime = int.Parse(currentDay) / 100;
        int tIndex = 0;

        for (int i = 0; i < Count; i++)
        {
            Index = i;
            State = 1; // 무조건 닫기 세팅 후, 다시 체크.
            tIndex = RF2UI_Control.instance().TournamentResultList[i].tIndex;

            orderResultList.Add(new TournamentOrderData(State, Index, tIndex));
        }

        orderResultList.Sort(CompareTResultState);
    }
}
