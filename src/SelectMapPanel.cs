/*
 * Runs the map selection screen: it shows one map page at a time, turns horizontal drags into page
 * requests, and wires its buttons to fishing, quest, store and leaderboard actions carried out by
 * RF2UI_Control and other singletons. Page buttons and swipes only ask
 * RF2UI_Control.ChangeSelectMapPage to change page; SetSelectMapPage shows the chosen
 * SelectMapSetting and hides the rest. On Start the quest strip is filled from the rank quest
 * manager. Other code reaches the panel through the lazily cached Instance().
 */
using System;
using UnityEngine;

public class SelectMapPanel : MonoBehaviour
{
    public SelectMapSetting[] map;

    public ParticleSystem MapChange_Particle;
    Vector2 startPos;

    public UILabel labQuestInfo;
    public GameObject btnQuestGo;
    public GameObject btnQuestOk;
    public UILabel labAllClearQuest;

    public GameObject goGoButtonDay;
    public GameObject FocusInfo;
    public GameObject FocusMainQuest;
    public GameObject FocusSubQuest;
    public GameObject FocusMoreQuest;

    /// <summary>
    /// Minimum horizontal travel needed for a release to count as a page swipe.
    /// </summary>
    private float minSwipeDistX = 200f;

    /// <summary>
    /// Set to 1 by the first sign-in press while it is 0; nothing here resets it, so later presses
    /// do nothing.
    /// </summary>
    private int gpgsProgress;

    private static SelectMapPanel inst = null;

    /// <summary>
    /// The first call searches the scene and caches the result, returning null if no panel exists.
    /// A destroyed cached panel compares equal to null under Unity's equality, so the next call
    /// searches again.
    /// </summary>
    public static SelectMapPanel Instance()
    {
        if (inst == null)
            inst = UnityEngine.Object.FindObjectOfType(typeof(SelectMapPanel)) as SelectMapPanel;
        return inst;
    }





    public void SetParent()
    {
        transform.parent = RF2UI_Control.instance().Root_grp[7].transform;
        transform.localPosition = Vector3.one;
        transform.localRotation = Quaternion.identity;

        transform.localScale = RF2UI_Control.instance().PlayerInfoPoint.transform.localScale;
    }


    /// <summary>
    /// Drag accumulated since the last press; OnPress resets it on press and reads it on release.
    /// </summary>
    Vector2 dragAmount = new Vector2(0, 0);

    void Awake()
    {
        // Clears the first-visit flag, so only the first wake of this panel sees it set.
        if (GlobalData.Instance().isFirstSelectMap == true) // First Game
        {
            GlobalData.Instance().isFirstSelectMap = false;
        }
        else // LobbyActiveScene
        {

        }
    }

    // Use this for initialization
    void Start()
    {
        SetBtnState();

        SetQuestInfoMapSelect();
    }


    /// <summary>
    /// A release counts as a swipe only when vertical drift is under 100 and horizontal travel
    /// exceeds minSwipeDistX. For example, a drag of (-250, 40) goes to the next page, (250, 40) to
    /// the previous one, and (150, 10) does nothing.
    /// </summary>
    void OnPress(bool isDown)
    {
        if (isDown == true)
        {
            dragAmount = Vector2.zero;
        }
        else
        {
            float x = Mathf.Abs(dragAmount.x);
            float y = Mathf.Abs(dragAmount.y);
            if (y < 100 && x > minSwipeDistX)
            {
                if (dragAmount.x > 0)
                    OnClickPrePage();
                else if (dragAmount.x < 0)
                    OnClickNextPage();
            }

        }
    }


    void OnDrag(Vector2 delta)
    {
        dragAmount += delta;


    }
    /// <summary>
    /// Touch-based swipe check on the first touch. It must see both the Began and Ended phases of
    /// that touch, because startPos is set only at Began.
    /// </summary>
    void CheckSwipe()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startPos = touch.position;
                    break;

                case TouchPhase.Ended:
                    float swipeDist;

                    // Zeroing y and z makes the magnitude equal the absolute x difference, so
                    // vertical movement is ignored.
                    swipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
                    if (swipeDist > minSwipeDistX)
                    {
                        float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
                        if (swipeValue > 0)//right swipe
                        {
                            OnClickPrePage();
                        }
                        else if (swipeValue < 0)//left swipe
                        {
                            OnClickNextPage();
                        }
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Activates the map at index and deactivates the rest; an index outside the array hides them
    /// all. Only the shown map refreshes its widgets, and isEffect also plays the change particle.
    /// </summary>
    public void SetSelectMapPage(int index, bool isEffect)
    {
        for (int i = 0; i < map.Length; i++)
        {
            if (i != index)
            {
                map[i].gameObject.SetActive(false);
            }
            else
            {
                map[i].gameObject.SetActive(true);
                map[i].SetFocusSelect(i, isEffect);
                if (isEffect == true)
                {
                    MapChange_Particle.gameObject.SetActive(true);
                    MapChange_Particle.Play();
                }
            }
        }
    }

    /// <summary>
    /// mapNum indexes map directly, so it must be within the array.
    /// </summary>
    public void SetEndSpotQuest(int mapNum, bool isEnd)
    {
        if (isEnd)
        {
            map[mapNum].Dot_SpotAlbum.SetActive(true);
        }
        else
        {
            map[mapNum].Dot_SpotAlbum.SetActive(false);
        }
    }

    /// <summary>
    /// Both go buttons clear the tournament flag before starting fishing: Normal uses mode 0 and
    /// Expert mode 1.
    /// </summary>
    public void OnClickGoNormal()
    {
        RF2UI_Control.instance().m_bIsTournament = false;

        RF2UI_Control.instance().OnClickGoFishing(0);
    }

    public void OnClickGoExpert()
    {
        RF2UI_Control.instance().m_bIsTournament = false;

        RF2UI_Control.instance().OnClickGoFishing(1);
    }

    public void OnClickNextPage()
    {
        RF2UI_Control.instance().ChangeSelectMapPage(true);
    }

    public void OnClickPrePage()
    {
        RF2UI_Control.instance().ChangeSelectMapPage(false);
    }


    public void SetBtnState()
    {
    }



    /// <summary>
    /// Buttons are told apart by object name; other names do nothing.
    /// </summary>
    public void OnClickGameCenter(GameObject go)
    {
        switch (go.name)
        {
            case "22_achievement_btn":
                Support.ShowAchievment();
                break;
            case "22_leaderboard_btn":
                Support.ShowLeaderBoard(0);
                break;

        }
    }

    private void LoadingGPGS(int progress)
    {
        gpgsProgress = progress;

    }

    /// <summary>
    /// The game-center popup opens once, guarded by isLoadGooglePopup, which this class never
    /// clears.
    /// </summary>
    public void OnClickBTN_Google(GameObject go)
    {

        switch (go.name)
        {
            case "Google_SignInBTN":
                if (gpgsProgress == 0)
                {
                    LoadingGPGS(1);

                }
                break;
            case "Google_GameCenter_btn":
                if (RF2UI_Control.instance().isLoadGooglePopup == false)
                {

                    RF2UI_Control.instance().popup_control.ShowGooglePlayPopUp();
                    RF2UI_Control.instance().isLoadGooglePopup = true;
                }
                break;
        }
    }

    /// <summary>
    /// Routes by the current main quest's type. Type 1 ignores the quest map and fishes on the last
    /// open map, using mode 0 for day maps and 1 otherwise. Types 6 and 7 open the store. Any other
    /// type travels to the quest map when its index is 0 or more, and does nothing for a negative
    /// index.
    /// </summary>
    public void OnclickQuestGo()
    {
        //read Quest
        int iMap = RF2UI_Control.instance().rankQuest_Mamanger.GetCurrentMainQuestMap();
        int iType = RF2UI_Control.instance().rankQuest_Mamanger.GetCurrentMainQuestType();

        //open step
        if (iType == 1)
        {
            iMap = RF2UI_Control.instance().lastOpenMap();

            RF2UI_Control.instance().m_bIsTournament = false;

            if (GlobalData.Instance().IsDayMode(iMap))
            {
                RF2UI_Control.instance().selectMapControl.setState(GlobalData.Instance().GetMapIDNoneMode(iMap), true);
                RF2UI_Control.instance().OnClickGoFishing(0);
            }
            else
            {
                RF2UI_Control.instance().selectMapControl.setState(GlobalData.Instance().GetMapIDNoneMode(iMap), false);
                RF2UI_Control.instance().OnClickGoFishing(1);
            }
        }
        else if (iType == 6 || iType == 7)
        {   //상점으로 가기
            RF2UI_Control.instance().ShowStoreQuest();
        }
        else if (iMap >= 0)
        {
            RF2UI_Control.instance().popup_control.m_iGoQuestMapIndex = iMap;
            RF2UI_Control.instance().popup_control.goQuestMap();
        }

    }

    public void OnclickQuestOk()
    {
        RF2UI_Control.instance().popup_control.SetRewardPopupIcon(RF2UI_Control.instance().rankQuest_Mamanger.GetRewardID());
        RF2UI_Control.instance().popup_control.SetRewardPopup_Value(RF2UI_Control.instance().rankQuest_Mamanger.GetRewardValue());

        RF2UI_Control.instance().rankQuest_Mamanger.RankQuestChange_Next();
    }

    /// <summary>
    /// Does nothing while RechargePurchase.IsActive is true.
    /// </summary>
    public void OnclickQuestMore()
    {


        if (RechargePurchase.Instance.IsActive == true)
        {
            return;
        }
        RF2UI_Control.instance().popup_control.ShowQuest_030_Window(1, 0, 0);
    }

    public void OnclickMapInfo()
    {
        // The block panel is raised here and not lowered by this class.
        RF2UI_Control.instance().blockPanel.SetActive(true);

        RF2UI_Control.instance().facebook_json.ReqSpotAlbumCatchFish(RF2UI_Control.instance().selectMapControl.MapIndex);
    }



    /// <summary>
    /// Re-checks the rank quest, then shows one of three states. When every quest is done, only the
    /// all-clear label shows. A completed quest shows OK with red text. Otherwise Go shows with
    /// white text, and its scale tween runs only once help step 8 is complete.
    /// </summary>
    public void SetQuestInfoMapSelect()
    {

        RF2UI_Control.instance().rankQuest_Mamanger.CheckRankQuest(false);

        labQuestInfo.text =  RF2UI_Control.instance().rankQuest_Mamanger.GetQuestObjective();

        if (RF2UI_Control.instance().rankQuest_Mamanger.GetCompleteEND() == true)
        {
            labAllClearQuest.text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("QuestAllClear");
            labAllClearQuest.gameObject.SetActive(true);
            btnQuestGo.SetActive(false);
            btnQuestOk.SetActive(false);
            labQuestInfo.gameObject.SetActive(false);
            return;
        }
        else
        {
            labAllClearQuest.gameObject.SetActive(false);
            labQuestInfo.gameObject.SetActive(true);

            if (RF2UI_Control.instance().rankQuest_Mamanger.IsComplete() == true)
            {
                btnQuestGo.SetActive(false);
                btnQuestOk.SetActive(true);
                labQuestInfo.color = Color.red;
            }
            else
            {
                btnQuestGo.SetActive(true);
                btnQuestOk.SetActive(false);
                labQuestInfo.color = Color.white;

                if (HelpMgr.Instance().isCompleteHelp[8] == false)
                {
                    btnQuestGo.GetComponent<TweenScale>().enabled = false;
                }
                else
                {
                    btnQuestGo.GetComponent<TweenScale>().enabled = true;
                }
            }
        }

    }


    public void ShowFocusInfo(bool isShow)
    {
        FocusInfo.SetActive(isShow);
    }
}
