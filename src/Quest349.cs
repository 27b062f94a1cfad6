/*
 * Reports success once a check after QuestStart sees nMapIndex 5, nMode 1 and nFishingID 517
 * together; QuestComplete then sets DONE, so later checks return false.
 */
using UnityEngine;

public class Quest349 : QuestChecker
{
	public Quest349()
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
        // This runs before the result, so even after curValue reached 1 a check with nFishingID
        // 900 or more returns false.
        if (QuestInfoData.nFishingID >= 900)
            return false;

        if (QuestInfoData.nMapIndex == 5 && QuestInfoData.nMode == 1)
            if (QuestInfoData.nFishingID == 517)
                curValue = 1;

        return curValue >= targetValue;
    }

    public override void QuestComplete()
    {
        questState = QuestInfoData.QuestState.DONE;
    }
}
