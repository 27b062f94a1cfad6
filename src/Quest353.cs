/*
 * Reports success once a single check after QuestStart sees nMapIndex 6, nMode 1 and nFishingID
 * 518 together, with no nFishingID cutoff.
 */
using UnityEngine;

public class Quest353 : QuestChecker
{
	public Quest353()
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

        // All three values must match in the same call; a match stays recorded.
        if (QuestInfoData.nMapIndex == 6 && QuestInfoData.nMode == 1 && QuestInfoData.nFishingID == 518)
            curValue = 1;

        return curValue >= targetValue;
    }

    public override void QuestComplete()
    {
        questState = QuestInfoData.QuestState.DONE;
    }
}
