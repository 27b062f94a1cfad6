/*
 * Reports success once a check after QuestStart sees nMapIndex 6 with nFishingRank 6; the
 * nFishingID itself only has to stay below 900.
 */
using UnityEngine;

public class Quest350 : QuestChecker
{
	public Quest350()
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
        if (QuestInfoData.nFishingID >= 900)
            return false;

        // curValue is never reset here, so every later check returns true until QuestComplete sets
        // DONE.
        if (QuestInfoData.nMapIndex == 6)
            if (QuestInfoData.nFishingRank == 6)
                curValue = 1;

        return curValue >= targetValue;
    }

    public override void QuestComplete()
    {
        questState = QuestInfoData.QuestState.DONE;
    }
}
