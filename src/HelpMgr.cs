/*
 * Runs a step-by-step tutorial overlay. Each talk number selects a run of text lines from JSON
 * help data, and taps or highlighted overlay buttons move it to the next line. StartTalk resets
 * the per-talk state and calls NextTalk, which looks up the text by "number_index" and lets SetBg
 * switch overlays, focus markers and game state for that step, then shows the welcome box, the
 * talk box or neither. Past the last line, talks below 8 finish through EndTalk, which marks
 * completion and chains the follow-up action, while later talks go to ReqHelpEnd. Other systems
 * read the shared progress through gates such as IsPossSwipe and IsPossReelPress, and some steps
 * register with TouchManager to measure vertical drags.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


public class HelpMgr : MonoBehaviour, TouchObject {

    /// <summary>
    /// Filled by ChangeLang; GetString indexes it directly, so it must run before any talk, and a
    /// missing key throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, object> dicHelpTxt;

    public GameObject goWelcome;
    public UILabel labTextValueWelcome;
    public UILabel labNameWelcome;

    public GameObject goTalk;
    public UISprite sprTalkBox;
    public UILabel labTextValueTalk;
    public UILabel labNameTalk;

    /// <summary>
    /// Overlay backgrounds indexed by the targetBg values chosen in SetBg; m_iCurrentBg holds the
    /// active one, or -1 for none.
    /// </summary>
    public GameObject[] goBg;

    public GameObject goGoBtn;
    public GameObject goReleaseBtn;
    public GameObject goBackBtn;
    public GameObject goQuestGoBtn;
    public GameObject goGochaBtn;
    public GameObject goBuyBtn;

    public GameObject goPowerItem;
    public UISprite sprPowerIcon;
    public UILabel labPowerItemCount;
    public UILabel labPowerFreeText;
    public UILabel labPowerPrice;
    public UILabel labGochaFree;
    public GameObject goPowerCost;
    public GameObject goPowerFree;
    public InfoEnergyBar energyBar;

    public GameObject Focus_GoBtn;
    public GameObject Focus_ReleaseBtn;
    public GameObject Focus_BackBtn;
    public GameObject Focus_QuestGoBtn;
    public GameObject Focus_BuyBtn;

    public UILabel labRelease;
    public UILabel labBuy;

    /// <summary>
    /// One-shot flag: CheckSelectMapHelp clears it and skips that one check.
    /// </summary>
    public bool HideSelectMapHelp;

    /// <summary>
    /// Talk being shown; it indexes talkCount and isCompleteHelp and forms the first part of each
    /// text key.
    /// </summary>
    private int m_iCurrentTalkNumber;
    /// <summary>
    /// Line within the current talk; StartTalk sets it to -1 so the first NextTalk increment lands
    /// on 0.
    /// </summary>
    private int m_iCurrentTalkIndex;
    private int m_iCurrentBg;
    private bool m_bIsPlayingTalk;
    /// <summary>
    /// Set once the index passes the talk's length; NextTalk then does nothing until StartTalk or
    /// EndTalk clears it.
    /// </summary>
    private bool m_bIsCurrentEnd;
    private bool m_bIsReqEnd;

    /// <summary>
    /// Number of lines for each talk number, read as talkCount[m_iCurrentTalkNumber] in NextTalk;
    /// talk 0 has 2 lines (keys "0_0" and "0_1").
    /// </summary>
    private int[] talkCount = { 2, 3, 3, 6, 4,
                                3, 5, 4, 10, 6,
                                2, 2, 5, 6, 6,
                                3, 5, 3, 7, 5,
                                5, 3, 5, 4};

    public GameObject Help_Panel;

    /// <summary>
    /// Indexed by talk number; EndTalk sets an entry when its talk finishes, and entry 8 stands for
    /// the whole base tutorial (see IsEndBaseTutorial).
    /// </summary>
    public bool[] isCompleteHelp;

    /// <summary>
    /// Talk numbers by their use: HELP_SHORTCAST is the first-battle talk 4 (reel in until the
    /// bite, then the battle starts), see IsPossReelPress and IsTalkInBattle.
    /// </summary>
    public static class AI_Type
    {
        public const int HELP_SHORTCAST = 4;
    }

    private static HelpMgr inst = null;
    /// <summary>
    /// Finds the instance in the scene on first use; Start later assigns the component directly.
    /// </summary>
    public static HelpMgr Instance()
    {
        if (inst == null)
            inst = FindObjectOfType(typeof(HelpMgr)) as HelpMgr;

        return inst;
    }

    // Use this for initialization
    void Start()
    {
        inst = gameObject.GetComponent<HelpMgr>();
    }

    public void ChangeLang()
    {
        dicHelpTxt = FileIO.Instance().loadJsonData("Data/Help/");
        string charname = GetString("char_name");
        labNameWelcome.text = charname;
        labNameTalk.text = charname;
    }

    public string GetString(string key)
    {
        return dicHelpTxt[key].ToString();
    }

    /// <summary>
    /// Skips a talk that is already complete, the same talk while it is playing, or any talk above
    /// 8 before talk 8 is done. Talk 10 is the exception: it still runs while the base tutorial is
    /// unfinished. For example, num 9 before talk 8 is complete returns, and num 10 in the same
    /// state goes ahead.
    /// </summary>
    public void StartTalk(int num)
    {
        if (isCompleteHelp[num] || (m_bIsPlayingTalk && (m_iCurrentTalkNumber == num)) || ((num > 8) && !isCompleteHelp[8]))
        {
            if (num != 10 || IsEndBaseTutorial())
            {
                return;
            }
        }
        m_iCurrentTalkNumber = num;
        // Clearing m_iCurrentBg to -1 together with hiding every background lets SetBg activate
        // its target without first switching anything off.
        m_iCurrentTalkIndex = -1;
        m_iCurrentBg = -1;
        m_bIsReqEnd = false;
        tutorialFever = false;
        bCheckCrazyBlock = false;
        m_bIsCurrentEnd = false;
        for (int i = 0; i < goBg.Length; i++)
        {
            goBg[i].SetActive(false);
        }
        Help_Panel.SetActive(true);
        NextTalk();
    }

    /// <summary>
    /// Moves the talk box vertically and shifts both anchors by the same offset, so its height
    /// stays at 314. An offset of 0 gives anchors 96 and -218; an offset of 240 gives 336 and 22.
    /// </summary>
    public void SetTalkBoxPos(float offsetY)
    {
        float topY = -218;
        float bottomY = 96;

        goTalk.transform.localPosition = new Vector3(0, offsetY);

        sprTalkBox.topAnchor.Set(0.5f, bottomY + offsetY);
        sprTalkBox.bottomAnchor.Set(0.5f, topY + offsetY);
    }
    
    /// <summary>
    /// Applies the side effects of step index of talk num and picks its background; targetBg starts
    /// at 2, so any step not listed uses overlay 2. It returns true when both text boxes should be
    /// hidden because the step waits on a highlighted button or other input instead. num -1 only
    /// hides the current background.
    /// </summary>
    public bool SetBg(int num, int index)
    {
        if (num == -1)
        {
            goBg[m_iCurrentBg].SetActive(false);
            m_iCurrentBg = -1;
            return false;
        }

        int targetBg = 2;
        bool bWelcome = false;

        //welcome
        if (num == 0)
        {
            targetBg = 0;
        }
        else if (num == 1)
        {
            if(index == 1)
            {
                bWelcome = true;
                targetBg = 1;
                
                // Places the overlay go button and its focus marker over the real day-mode go
                // button so the tap lands on the tutorial copy.
                goGoBtn.transform.position = SelectMapPanel.Instance().goGoButtonDay.transform.position;
                Focus_GoBtn.transform.position = goGoBtn.transform.position;
            }
            else if (index == 2)
            {
                bWelcome = true;
                targetBg = 1;
                // Disables the overlay go button before switching to the battle map, so it cannot
                // be tapped again in this step.
                goGoBtn.collider.enabled = false;

                RF2UI_Control.instance().m_bIsTournament = false;
                RF2UI_Control.instance().selectMapControl.ChangeMode(0);
                RF2UI_Control.instance().ChangeSelectMapToBattleMap_030();
            }
        }
        else if (num == 3)
        {
            //에너지바 설명
            if (index == 0)
            {
                bWelcome = true;
                energyBar.SetInfo(true);
            }
            else if (index == 3)
            {
                // Background 11 is shown together with the energy bar for this step; index 4 hides
                // the bar again.
                targetBg = 11;
                energyBar.Show(true);
            }
            else if (index == 4)
            {
                energyBar.Show(false);
            }
            else if (index == 5)
            {
                bWelcome = true;
                targetBg = 3;
            }
        }
        else if (num == 4)
        {
            //릴설정창 설명
            if (index == 2)
            {
                bWelcome = true;
            }
        }
        else if (num == 5)
        {
            if (index == 1)
            {
                RF2UI_Control.instance().TensionGague_grp.HelpFocus_Tension.SetActive(true);
            }
            else if (index >= 2)
            {
                RF2UI_Control.instance().TensionGague_grp.HelpFocus_Tension.SetActive(false);
                bWelcome = true;
            }
        }
        else if (num == 6)
        {
            if (index == 0)
            {
                bWelcome = true;
            }
            if (index == 4)
            {
                bWelcome = true;
                targetBg = 4;

                // Lines the overlay release button up with the battle-result release button and
                // copies its result label text.
                goReleaseBtn.transform.position = RF2UI_Control.instance().BattleResult_grp.TrReleaseBtn.position;
                Focus_ReleaseBtn.transform.position = goReleaseBtn.transform.position;
                labRelease.text = RF2UI_Control.instance().m_UI_SystemFont.GetResult(2);
            }
        }
        else if (num == 7)
        {
            if (index == 3)
            {
                bWelcome = true;
                targetBg = 5;

                goBackBtn.transform.position = RF2UI_Control.instance().Root_Btn_grp[8].transform.position;
                Focus_BackBtn.transform.position = goBackBtn.transform.position;
            }
        }
        else if (num == 8)
        {
            if (index == 3)
            {
                RF2UI_Control.instance().Root_Btn_grp[9].transform.FindChild("170_focus").gameObject.SetActive(true);
            }
            else if (index == 4)
            {
                RF2UI_Control.instance().Root_Btn_grp[9].transform.FindChild("170_focus").gameObject.SetActive(false);
                SelectMapPanel.Instance().FocusMainQuest.SetActive(true);
            }
            else if (index == 5)
            {
                SelectMapPanel.Instance().FocusMainQuest.SetActive(false);
                SelectMapPanel.Instance().FocusSubQuest.SetActive(true);
            }
            else if (index == 6)
            {
                SelectMapPanel.Instance().FocusSubQuest.SetActive(false);
                SelectMapPanel.Instance().FocusMoreQuest.SetActive(true);
            }
            else if (index == 7)
            {
                SelectMapPanel.Instance().FocusMoreQuest.SetActive(false);
            }
            else if (index == 9)
            {
                bWelcome = true;
                targetBg = 6;

                // The overlay quest-go button and its focus marker share the real quest-go
                // button's position.
                Vector3 targetPos = SelectMapPanel.Instance().btnQuestGo.transform.position;
                goQuestGoBtn.transform.position = targetPos;
                Focus_QuestGoBtn.transform.position = targetPos;
            }
        }
        else if (num == 9)
        {
            if (index == 0)
            {
                bWelcome = true;
            }
            else if (index < 4)
            {
                targetBg = 0;
            }
            else if (index == 4)
            {
                bWelcome = true;
                targetBg = 7;

                Vector3 tPos = RF2UI_Control.instance().Prepare_grp.m_PrepareWindow.TrBuyBtn.position;
                goBuyBtn.transform.position = tPos;
                Focus_BuyBtn.transform.position = tPos;
                labBuy.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);


            }
            else if (index == 5)
            {
                bWelcome = true;
            }
        }
        else if (num == 10)
        {
            // Talk 10 pauses the game only while the base tutorial is unfinished, matching the
            // special case in StartTalk and EndTalk.
            if (index == 0 && !IsEndBaseTutorial())
            {
                StateManager.Instance().SavedChangeState(eState.state_HelpPause);
            }
        }
		else if (num == 12)
        {
            if (index == 0)
            {
                StateManager.Instance().SavedChangeState(eState.state_HelpPause);
            }
            else if(index == 1)
            {
                RF2UI_Control.instance().TensionGague_grp.QuickItemSlot.SetFocus(true, false);
            }
            else if (index == 2)
            {
                RF2UI_Control.instance().TensionGague_grp.QuickItemSlot.SetFocus(false, true);
            }
            else if(index == 3)
            {
                RF2UI_Control.instance().TensionGague_grp.QuickItemSlot.SetFocus(false, false);
            }
            else if (index == 4)
            {
                bWelcome = true;
                targetBg = 8;

                // Places the overlay power item over the real quick-slot item and fills its labels
                // through SetPowerItem.
                Vector3 tPos = RF2UI_Control.instance().TensionGague_grp.QuickItemSlot.PowerItem.transform.position;
                goPowerItem.transform.position = tPos;
                SetPowerItem();
            }
        }
        else if (num == 13)
        {
            if (index == 0)
            {
                StateManager.Instance().SavedChangeState(eState.state_HelpPause);
                RF2UI_Control.instance().TensionGague_grp.HelpFocus_Fever.SetActive(true);
            }
        }
        else if (num == 14)
        {
            if (index == 0)
            {
                StateManager.Instance().SavedChangeState(eState.state_HelpPause);
            }
            else if (index == 3)
            {
                TouchManager.AddObject(this);
                tutorialFever = true;
                bWelcome = true;
            }
            else if (index == 4)
            {
                TouchManager.DeleteObject(this);
                StateManager.Instance().SavedChangeState(eState.state_HelpPause);
                targetBg = 9;
            }
            else if (index == 5)
            {
                targetBg = 9;
            }
        }
        else if (num == 15)
        {
            if (index == 0)
            {
                StateManager.Instance().SavedChangeState(eState.state_HelpPause);
                RF2UI_Control.instance().ViewTentionHelpFocus(true);
            }
        }
        else if (num == 16)
        {
            if (index == 0)
            {
                StateManager.Instance().SavedChangeState(eState.state_HelpPause);
            }
            else if (index == 2)
            {
                TouchManager.AddObject(this);
                bCheckCrazyBlock = true;
                bWelcome = true;
            }
            else if (index == 3)
            {
                TouchManager.DeleteObject(this);
                bCheckCrazyBlock = false;
            }
        }
        else if (num == 20)
        {
            if (index == 2)
            {
                bWelcome = true;
                targetBg = 10;

                // Places the overlay gotcha button on the real free gotcha button and copies its
                // label text.
                goGochaBtn.transform.position = GotchaUI.Instance.normalGotchaFreeBtn.transform.position;
                labGochaFree.text = RF2UI_Control.instance().m_UI_SystemFont.GetMembership(12);
            }
        }
        else if (num == 21)
        {
            if (index == 0)
            {
                SelectMapPanel.Instance().ShowFocusInfo(true);
            }
        }

        // Swaps backgrounds only when the target changes, hiding the old one before showing the
        // new one.
        if (m_iCurrentBg != targetBg)
        {
            if (m_iCurrentBg >= 0)
            {
                goBg[m_iCurrentBg].SetActive(false);
            }

            m_iCurrentBg = targetBg;

            if (m_iCurrentBg >= 0)
            {
                goBg[m_iCurrentBg].SetActive(true);
            }
        }

        return bWelcome;
    }

    /// <summary>
    /// Moves to the next line of the current talk, or ends the talk once its index reaches
    /// talkCount.
    /// </summary>
    public void NextTalk()
    {
        if (m_bIsCurrentEnd)
        {
            return;
        }


        m_iCurrentTalkIndex++;

        if (m_iCurrentTalkNumber == 8)
        {
            if(m_iCurrentTalkIndex == 0)
            {
                m_iCurrentTalkIndex = 1;
            }
        }

        if (m_iCurrentTalkNumber == 13)
        {
            if (m_iCurrentTalkIndex == 1)
            {
                m_iCurrentTalkIndex = 2;
            }
        }


        if (m_iCurrentTalkIndex >= talkCount[m_iCurrentTalkNumber])
        {
            m_bIsCurrentEnd = true;
            if (m_iCurrentTalkNumber < 8)
            {
                EndTalk();
            }
            else
            {
                // From talk 8 upward, ending goes through this request; m_bIsCurrentEnd stays set,
                // so later taps call nothing.
                RF2UI_Control.instance().facebook_json.ReqHelpEnd(m_iCurrentTalkNumber);
            }
        }
        else
        {
            m_bIsPlayingTalk = true;
            // Key format is number and index joined by an underscore, such as "3_2".
            string helpTxt = GetString(m_iCurrentTalkNumber+"_"+m_iCurrentTalkIndex);
            bool bWelcom = SetBg(m_iCurrentTalkNumber, m_iCurrentTalkIndex);
            if (bWelcom)
            {
                goWelcome.SetActive(false);
                goTalk.SetActive(false);
            }
            else
            {
                // Talk 0 uses the welcome box; every other talk uses the talk box, which talk 12
                // raises by 240.
                if (m_iCurrentTalkNumber == 0)
                {
                    labTextValueWelcome.text = helpTxt;
                    goWelcome.SetActive(true);
                    goTalk.SetActive(false);
                }
                else
                {
                    if (m_iCurrentTalkNumber == 12)
                    {
                        SetTalkBoxPos(240);
                    }
                    else
                    {
                        SetTalkBoxPos(0);
                    }

                    labTextValueTalk.text = helpTxt;
                    goWelcome.SetActive(false);
                    goTalk.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Hides the text boxes and records the talk as complete, then runs the action that follows
    /// that talk number. The talk 10 branch instead resumes talk 5 and leaves talk 10 unmarked
    /// while the base tutorial is unfinished.
    /// </summary>
    public void EndTalk()
    {
        m_bIsPlayingTalk = false;
        goWelcome.SetActive(false);
        goTalk.SetActive(false);
      
        if(m_iCurrentTalkNumber == 10 && !IsEndBaseTutorial() )
        {
            m_iCurrentTalkNumber = 5;
            m_iCurrentTalkIndex = 1;
            m_iCurrentBg = -1;
            m_bIsReqEnd = false;
            tutorialFever = false;
            bCheckCrazyBlock = false;
            m_bIsCurrentEnd = false;
            for (int i = 0; i < goBg.Length; i++)
            {
                goBg[i].SetActive(false);
            }
            GameData.Instance().Tension = 0;
            BackToBattle();
            NextTalk();
            return;
        }

        Help_Panel.SetActive(false);
        isCompleteHelp[m_iCurrentTalkNumber] = true;

        // Finishing talk 8 also marks talks 0 to 7 done, so none of them replays later.
        if (m_iCurrentTalkNumber == 8)
        {
            for (int i = 0; i < 8; i++)
            {
                isCompleteHelp[i] = true;
            }
        }

        // Talk 0 chains straight into talk 1 and talk 4 into talk 5. StartTalk resets the state,
        // so the m_bIsReqEnd reset at the end runs after that new talk has begun.
        if (m_iCurrentTalkNumber == 0)
        {
            StartTalk(1);
        }
        else if (m_iCurrentTalkNumber == 4)
        {
            StartTalk(5);
        }
        else if (m_iCurrentTalkNumber == 6)
        {
            RF2UI_Control.instance().m_iBattle_Result_index = 2;
        }
        else if (m_iCurrentTalkNumber == 7)
        {
            BattleUI.Instance().BattleUI_BackBTN();
        }
        else if (m_iCurrentTalkNumber == 8)
        {
            SelectMapPanel.Instance().OnclickQuestGo();
            SelectMapPanel.Instance().btnQuestGo.GetComponent<TweenScale>().enabled = true;
            RF2UI_Control.instance().popup_control.StartCoroutine("ShowTutorialEndQuestPopup");
            RF2UI_Control.instance().popup_control.StartCoroutine("VFX_BtnEvent_OK_TutorialEnd");
        }
        else if (m_iCurrentTalkNumber == 9)
        {
            RF2UI_Control.instance().Prepare_grp.m_PrepareWindow.goFishFocus.SetActive(true);
        }
        else if (m_iCurrentTalkNumber == 10 || m_iCurrentTalkNumber == 11)
        {
            StateManager.Instance().ChangeState(eState.state_Idle);
        }
        else if (m_iCurrentTalkNumber == 12 || m_iCurrentTalkNumber == 13 || m_iCurrentTalkNumber == 14 || m_iCurrentTalkNumber == 15 || m_iCurrentTalkNumber == 16)
        {
            if (m_iCurrentTalkNumber == 13)
            {
                RF2UI_Control.instance().TensionGague_grp.HelpFocus_Fever.SetActive(false);
            }

            if (m_iCurrentTalkNumber == 14)
            {
                // Finishing talk 14 adds 2 to the flick action time before battle resumes.
                FlickActionManager.Instance().SetAddTime(2);
            }
            else if (m_iCurrentTalkNumber == 15)
            {
                RF2UI_Control.instance().ViewTentionHelpFocus(false);
            }
            BackToBattle();
        }
        else if (m_iCurrentTalkNumber == 21)
        {
            SelectMapPanel.Instance().ShowFocusInfo(false);
        }

        m_bIsReqEnd = false;
    }

    /// <summary>
    /// Returns to the state saved before the pause. If that is battle and the reel state is 0, it
    /// plays the reel-release sound, and any exception during that lookup is ignored.
    /// </summary>
    private void BackToBattle()
    {
        StateManager.Instance().ChangePrevState();

      


        if (StateManager.Instance().gameState == eState.state_Battle)
        {
            try
            {
                ReelControl RC = BattleUI.Instance().reelControl;
                if (RC.ReelState == 0)
                    SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.ReelRelease, true);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Hides the panel and text without marking the talk complete, so StartTalk can show it again.
    /// </summary>
    public void CloseHelp()
    {
        m_bIsPlayingTalk = false;
        Help_Panel.SetActive(false);
        goWelcome.SetActive(false);
        goTalk.SetActive(false);
    }

    /// <summary>
    /// Taps on the panel advance only while a text box is visible; steps that hide both boxes must
    /// be advanced by their overlay buttons.
    /// </summary>
    public void OnClickTalk()
    {
        if (m_bIsReqEnd)
        {
            return;
        }
        if (!(goWelcome.activeSelf || goTalk.activeSelf))
        {
            return;
        }
        NextTalk();
    }

    public void OnClickGoButton()
    {
        if (m_bIsReqEnd)
        {
            return;
        }

        goGoBtn.collider.enabled = false;
        NextTalk();
    }

    public void OnClickReleaseButton()
    {
        if (m_bIsReqEnd)
        {
            return;
        }
        NextTalk();
    }

    public void OnClickBackButton()
    {
        if (m_bIsReqEnd)
        {
            return;
        }
        NextTalk();
    }

    public void OnclickQuestGoButton()
    {
        if (m_bIsReqEnd)
        {
            return;
        }
        if (m_iCurrentTalkNumber == 3 && m_iCurrentTalkIndex == 5)
        {
            return;
        }
        NextTalk();
    }

    public void OnClickBuy()
    {
        if (m_bIsReqEnd)
        {
            return;
        }
        // Advances the tutorial before running the real buy action.
        NextTalk();
        RF2UI_Control.instance().Prepare_grp.m_PrepareWindow.OnClickBuyItem();
    }

    /// <summary>
    /// Hides the current background and renames the object before passing it to GotchaUI.OnGotcha;
    /// it does not call NextTalk.
    /// </summary>
    public void OnClickGotcha(GameObject go)
    {
        go.collider.enabled = false;
        goBg[m_iCurrentBg].SetActive(false);
        m_iCurrentBg = -1;
        go.name = "NormalGotchaBtn";
        GotchaUI.Instance.OnGotcha(go);
    }

    public bool IsPlayingTalk()
    {
        return m_bIsPlayingTalk;
    }

    /// <summary>
    /// True only when the given talk number is the one playing.
    /// </summary>
    public bool CheckPlayingTalk(int num)
    {
        if (m_bIsPlayingTalk && m_iCurrentTalkNumber == num)
        {
            return true;
        }
        return false;
    }

    public bool IsPossSwipe()
    {
        if (isCompleteHelp[3])
        {
            return true;
        }

        if (m_bIsPlayingTalk && m_iCurrentTalkNumber == 3 && m_iCurrentTalkIndex >= 5)
        {
            return true;
        }
        return false;
    }

    public bool IsPossReelPress()
    {
        if (m_bIsPlayingTalk)
        {
            if (m_iCurrentTalkNumber == 4)
            {
                if (m_iCurrentTalkIndex == 2)
                {
                    return true;
                }
                return false;
            }
            else if (m_iCurrentTalkNumber == 5)
            {
                if (m_iCurrentTalkIndex == 0 || m_iCurrentTalkIndex == 1)
                {
                    return false;
                }
            }
            else if (m_iCurrentTalkNumber == 12 || m_iCurrentTalkNumber == 13  || m_iCurrentTalkNumber == 14)
            {
                return false;
            } 
        }
       
        return true;
    }
    public bool IsShowTouchIndicator()
    {
        if (CheckPlayingTalk(4) || CheckPlayingTalk(5))
        {
            return true;
        }
        return false;
    }
    public bool IsTalkInBattle()
    {
        if (m_bIsPlayingTalk)
        {
            if (m_iCurrentTalkNumber == 4)
            {
                if (m_iCurrentTalkIndex == 3)
                {
                    return true;
                }
                return false;
            }
            else if (m_iCurrentTalkNumber == 5)
            {
                if (m_iCurrentTalkIndex == 0 || m_iCurrentTalkIndex == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsEndBaseTutorial()
    {
        return isCompleteHelp[8];
    }

    /// <summary>
    /// Fills the overlay power item: a positive count shows it as free with the count, otherwise it
    /// shows the cost group with price "0". The icon collider is enabled either way.
    /// </summary>
    private void SetPowerItem()
    {
        Player player = Player.Instance();
        if (player.QuickItemCount417 > 0)
        {
            sprPowerIcon.GetComponent<BoxCollider>().enabled = true;

            labPowerItemCount.text = player.QuickItemCount417.ToString();
            labPowerFreeText.text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("FreeCost");

            goPowerCost.SetActive(false);
            goPowerFree.SetActive(true);
        }
        else
        {
            sprPowerIcon.GetComponent<BoxCollider>().enabled = true;

            labPowerPrice.color = Color.white;
            labPowerPrice.text = "0";
            goPowerFree.SetActive(false);
            goPowerCost.SetActive(true);
        }
        
    }


    //---------tutorial fever로직---------
    private Vector3 CheckTouchPos;
    /// <summary>
    /// Y of the previous move event; -9999999f means no move has been seen since TouchBegin reset
    /// it.
    /// </summary>
    private float beforeY;
    private float nowY;

    private bool tutorialFever;
    private bool bCheckCrazyBlock;


    /// <summary>
    /// Ends the fever drag step and returns to the saved state.
    /// </summary>
    public void EndCheckFever()
    {
        tutorialFever = false;
        BackToBattle();
    }

    /// <summary>
    /// Starts a new drag measurement: in the fever step it also resets the slider distance if the
    /// slider is active, and in the crazy-block step it resets only while the indicator waits for
    /// input.
    /// </summary>
    public void TouchBegin(Touch touch)
    {
        if (tutorialFever)
        {
            BattleSliderEvent bpe = BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").GetComponent<BattleSliderEvent>();
            if (bpe.gameObject.activeSelf)
            {
                beforeY = -9999999f;
                bpe.ResetDistance();
            }
        }
        else if (bCheckCrazyBlock && RF2UI_Control.instance().TensionGague_grp.crazyIndicator.IsWaitBlockInput())
        {
            beforeY = -9999999f;
        }
    }

    /// <summary>
    /// Converts the touch with TouchManager.TouchPoint and measures the Y change between
    /// consecutive move events, not from where the touch began. In the fever step each nonzero
    /// change goes to the hook slider. In the crazy-block step one change of 80 or more cancels the
    /// effect: beforeY 100 and nowY 190 give 90 and cancel it, while a downward move gives a
    /// negative distance and does nothing.
    /// </summary>
    public void TouchMoved(Touch touch)
    {
        CheckTouchPos = touch.position;
        TouchManager.TouchPoint(ref CheckTouchPos.x, ref CheckTouchPos.y, true);

        if (tutorialFever || bCheckCrazyBlock)
        {
            if (beforeY == -9999999f)
            {
                beforeY = CheckTouchPos.y;
                nowY = CheckTouchPos.y;
            }
            else
            {
                nowY = CheckTouchPos.y;
                if (beforeY != nowY)
                {
                    float distance = nowY - beforeY;
                    if (tutorialFever)
                    {
                        BattleSliderEvent bpe = BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").GetComponent<BattleSliderEvent>();
                        bpe.CheckMoveDistance(distance);
                    }
                    else if (distance >= 80f)
                    {
                        RF2UI_Control.instance().TensionGague_grp.crazyIndicator.CancelCrazy();
                        bCheckCrazyBlock = false;
                    }
                    beforeY = nowY;
                }
            }
          
        }
    }

    /// <summary>
    /// Clears the slider distance when the finger lifts during the fever step.
    /// </summary>
    public void TouchEnded(Touch touch)
    {
        if (tutorialFever)
        {
            BattleSliderEvent bpe = BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").GetComponent<BattleSliderEvent>();
            bpe.ResetDistance();
        }
    }


    /// <summary>
    /// Runs only after notices have ended, and starts the first pending talk in this order: 0, 1,
    /// 8, then 17 from rank 2, then 21 from rank 5 when spot quests are not in use.
    /// </summary>
    public void CheckSelectMapHelp()
    {
        if (HideSelectMapHelp)
        {
            HideSelectMapHelp = false;
            return;
        }

        if (NoticeMgr.Instance().bEndNotice == false)
        {
            return;
        }


        if (!isCompleteHelp[0])
        {
            StartTalk(0);
        }
        else if (!isCompleteHelp[1])
        {
            StartTalk(1);
        }
        else if (!isCompleteHelp[8])
        {
            StartTalk(8);
        }
        else if (!isCompleteHelp[17] && Player.Instance().Rank >= 2)
        {
            Instance().StartTalk(17);
        }
        else if (!isCompleteHelp[21] && Player.Instance().Rank >= 5 && RF2UI_Control.instance().spotAlbumQuestt_Mgr.IsUseSpotQuest() == false)
        {
            Instance().StartTalk(21);
        }
    }
}
