/*
 * Reports success once a check after QuestStart sees nMapIndex 6 with nFishingID 67, with no
 * nFishingID cutoff.
 */
using UnityEngine;

public class Quest351 : QuestChecker
{
	public Quest351()
	{

	}

    public override void QuestStart()
    {
        questState = QuestInfoData.QuestState.PROGRESS;
        targetValue = 1;
        curValue = 0;
    }

    public override bool CheckQuest()
    {
        if (questState != QuestInfoData.QuestState.PROGRESS)
            return false;

        // A match leaves curValue at 1, so later checks keep returning true until DONE.
        if (QuestInfoData.nMapIndex == 6 && QuestInfoData.nFishingID == 67)
            curValue = 1;

        return curValue >= targetValue;
    }

    public override void QuestComplete()
    {
        questState = QuestInfoData.QuestState.DONE;
    }
}
