/*
 * Steps through the popups that follow a finished quest, in this order: quest clear, rank-up, rank
 * reward, new items, new mode and new quest. Each Check method either opens a popup, records the
 * matching eQuestProc state and returns true (or a slot index), or returns false so the caller
 * tries the next step. Update waits until no popup is showing, tries only the steps after the
 * current state, and returns to eNone with the slot index reset once none applies.
 */
using UnityEngine;

public class QuestProcess : MonoBehaviour {

	/// <summary>
	/// Update exits at once while this is true; it starts true and nothing here clears it, so only
	/// direct calls to the public Check methods move the sequence.
	/// </summary>
	private 	bool bRemoveQuestZenmetor030 = true;
	private 	QuestManager   questMan;
	
    /// <summary>
    /// Update relies on this order: from each state it tries only the steps that come after it, so
    /// a new step needs its place here and its own block in Update.
    /// </summary>
    enum eQuestProc    //! 퀘스트 진행시 순서가 중요하니 순서 지켜서 코딩하세요!!!
    {
        eNone = 0,
        eQuestClear = 1,
        eRankUp = 2,
        eQuestReward = 3,
        eNewItem = 4,
        eNewMode = 5,
        eNewQuest = 6,
    };

    eQuestProc questProcState;
    /// <summary>
    /// Slot (0 to 2) of the quest CheckClearQuest last found finished; the scan resumes from here
    /// and CheckNewQuest passes it to NextNewQuest.
    /// </summary>
    private int checkQuestIndex;

    void Awake()
    {
        questMan = QuestManager.Instance();
    }

    void Update()
    {
		if(bRemoveQuestZenmetor030)			return;
		
        if (questProcState == eQuestProc.eNone)
            return;
        // The first check that opens a popup stops the chain, and the rest are retried once that
        // popup closes. The blocks are not exclusive, so a state set in one block can be handled
        // by a later block in the same frame, e.g. CheckReward sets eQuestReward and the next
        // block may run immediately.
        if ((questProcState == eQuestProc.eQuestClear)
            && !RF2UI_Control.instance().popup_control.IsPopupShow
            && !CheckRankUp()
            && !CheckNewQuest()
            && CheckClearQuest() < 0)
        {
            questProcState = eQuestProc.eNone;
            checkQuestIndex = 0;
        }
        if ((questProcState == eQuestProc.eRankUp)
            && !RF2UI_Control.instance().popup_control.IsPopupShow)
        {
            CheckReward();
        }
        if ((questProcState == eQuestProc.eQuestReward)
            && !RF2UI_Control.instance().popup_control.IsPopupShow
            && !CheckNewItem()
            && !CheckNewMode()
            && !CheckNewQuest()
            && CheckClearQuest() < 0)
        {
            questProcState = eQuestProc.eNone;
            checkQuestIndex = 0;
        }
        if ((questProcState == eQuestProc.eNewItem)
            && !RF2UI_Control.instance().popup_control.IsPopupShow
            && !CheckNewMode()
            && !CheckNewQuest()
            && CheckClearQuest() < 0)
        {
            questProcState = eQuestProc.eNone;
            checkQuestIndex = 0;
        }
        if ((questProcState == eQuestProc.eNewMode)
            && !RF2UI_Control.instance().popup_control.IsPopupShow
            && !CheckNewQuest()
            && CheckClearQuest() < 0)
        {
            questProcState = eQuestProc.eNone;
            checkQuestIndex = 0;
        }
        if ((questProcState == eQuestProc.eNewQuest)
            && !RF2UI_Control.instance().popup_control.IsPopupShow
            && CheckClearQuest() < 0)
        {
            questProcState = eQuestProc.eNone;
            checkQuestIndex = 0;
        }
    }

    public bool QuestProcessEnd()
    {
        return (questProcState == eQuestProc.eNone);
    }

    public int CheckClearQuest()
    {
        // Only slots from checkQuestIndex up are scanned, e.g. with index 1 only slots 1 and 2,
        // until the sequence resets the index to 0.
        for (int i = checkQuestIndex; i < 3; i++)
        {			
            QuestData data = questMan.GetQuestData(i);
            if (data != null && data.questChecker.questState == QuestInfoData.QuestState.DONE)
            {
                RF2UI_Control.instance().popup_control.RankQuestClearWindow(data);

                questProcState = eQuestProc.eQuestClear;
                checkQuestIndex = i;

                // Points are added here, so RankUp and MaxRank are already current when
                // CheckRankUp runs next.
                Player.Instance().rankMan.CheckNextRankUp(data.point);
                return i;
            }
        }

        return -1;
    }

    public bool CheckRankUp()
    {
        // Here a normal rank-up waits in eRankUp so the reward comes after the window closes, and
        // a capped rank grants it at once; the other branch goes straight to eQuestReward with no
        // reward call.
        if ( !Support.B_ZENMETOR )
        {
	        RankUpManager rankUpData = Player.Instance().rankMan;

            if (rankUpData.MaxRank == true)
            {
                CheckReward();
                return true;
            }
            if (rankUpData.RankUp)
            {
                questProcState = eQuestProc.eRankUp;
                RF2UI_Control.instance().popup_control.RankUpWindow(rankUpData.RankPoint);
                return true;
            }            
        }
        else 
        {
	        RankUpManager rankUpData = Player.Instance().rankMan;

            if (rankUpData.RankUp)
            {
                questProcState = eQuestProc.eQuestReward;
                RF2UI_Control.instance().popup_control.RankUpWindow(rankUpData.RankPoint);
                return true;
            }            
        }
       
        return false;
    }

    public bool CheckReward()
    {
        questProcState = eQuestProc.eQuestReward;            
        RewardControl.Instance().SetRankUpReward();  

        return true;
    }

	public bool CheckNewItem()
    {
        RankUpManager rankUpData = Player.Instance().rankMan;
        if (rankUpData.MaxRank == true)
            return false;

        // Reads the entry for the current rank, which after CheckNextRankUp is already the new
        // rank.
        RankUpData rankData = rankUpData.RewardData();
        if (rankData.newItem.Length == 0)
            return false;

        questProcState = eQuestProc.eNewItem;
        string[] itemName = new string[rankData.newItem.Length];
        for(int i=0; i<rankData.newItem.Length; i++)
        {
            int itemIndex = rankData.newItem[i];
            // E.g. 250 is read from line data and shown as "[Line] name", 350 from lure data as
            // "[Lure] name"; 400 and above are read as lures with no prefix.
            if (itemIndex > 300)
            {
                itemName[i] = GlobalData.Instance().GetLureDataOriginal(itemIndex).lurename;
            }
            else if (itemIndex > 200)
            {
                itemName[i] = GlobalData.Instance().GetLineDataOriginal(itemIndex).linename;
            }
            else
            {
                itemName[i] = GlobalData.Instance().GetRodDataOriginal(itemIndex).rodname;
            }

            if (itemIndex < 200)    itemName[i] = "[Rod] " + itemName[i];
            else if (itemIndex < 300)   itemName[i] = "[Line] " + itemName[i];
            else if (itemIndex < 400)   itemName[i] = "[Lure] " + itemName[i];
        }

        RF2UI_Control.instance().popup_control.NewItemWindow(itemName);

        return true;
    }

    public bool CheckNewMode()
    {
        RankUpData rankUpData = Player.Instance().rankMan.RewardData();
        // 0 means this rank unlocks no mode; any other value is shown and stored on the player.
        if (rankUpData.exMode == 0)
            return false;

        RF2UI_Control.instance().popup_control.NewModeWindow(rankUpData.exMode);

        questProcState = eQuestProc.eNewMode;

        //SaveData
        Player.Instance().OpenExMap = rankUpData.exMode;

        return true;
    }

    public bool CheckNewQuest()
    {
		if( !Support.B_ZENMETOR )
		{
	        // NextNewQuest gives 0 for the last quest (final reward instead of a window), below 0
	        // for nothing new, and above 0 for a new quest in this slot.
	        int checkRes = questMan.NextNewQuest(checkQuestIndex);

	        if (checkRes == 0)
	        {   // Final Quest
	            questProcState = eQuestProc.eQuestReward;
	            RewardControl.Instance().SetLastQuestReward(checkQuestIndex);
	            return true;
	        }
	        else if (checkRes < 0)
	        {
	            return false;
	        }

	        RF2UI_Control.instance().popup_control.NewQuestWindow(questMan.GetQuestData(checkQuestIndex));

	        questProcState = eQuestProc.eNewQuest;
        }else
        {
			int retNextQuestCode = questMan.NextNewQuest(checkQuestIndex);				
			// Only exactly 1 opens the window here; 0 and all other results return false.
			if( retNextQuestCode == 1 )	// 정상처리
	        {
				RF2UI_Control.instance().popup_control.NewQuestWindow(questMan.GetQuestData(checkQuestIndex));		
				questProcState = eQuestProc.eNewQuest;
			}else{
				return false;
			}
        }

        return true;
    }
}
