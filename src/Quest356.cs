/*
 * Reports success once a check after QuestStart sees nMapIndex 6, nMode 1 and nFishingID 500 in
 * the same call.
 */
using UnityEngine;

public class Quest356 : QuestChecker
{
	public Quest356()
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
        // With curValue already 1, a check with nFishingID 900 or more still returns false.
        if (QuestInfoData.nFishingID >= 900)
            return false;

        if (QuestInfoData.nMapIndex == 6 && QuestInfoData.nMode == 1 && QuestInfoData.nFishingID == 500)
            curValue = 1;

        return curValue >= targetValue;
    }

    public override void QuestComplete()
    {
        questState = QuestInfoData.QuestState.DONE;
    }
}
