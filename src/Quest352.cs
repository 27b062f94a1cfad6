/*
 * Reports success once a check after QuestStart sees nMapIndex 6 and nFishingID 69.
 */
using UnityEngine;

public class Quest352 : QuestChecker
{
	public Quest352()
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
        // After curValue reached 1, a check with nFishingID 900 or more still returns false; the
        // next check below 900 reports success.
        if (QuestInfoData.nFishingID >= 900)
            return false;

        if (QuestInfoData.nMapIndex == 6)
            if (QuestInfoData.nFishingID == 69)
                curValue = 1;

        return curValue >= targetValue;
    }

    public override void QuestComplete()
    {
        questState = QuestInfoData.QuestState.DONE;
    }
}
