/*
 * Sums the shared nExMissionCount into curValue on each check and succeeds at 300.
 */
using UnityEngine;

public class Quest357 : QuestChecker
{
	public Quest357()
	{

	}

    public override void QuestStart()
    {
		// Zeroing here drops any count gathered before the start.
		QuestInfoData.nExMissionCount = 0;

        questState = QuestInfoData.QuestState.PROGRESS;
        targetValue = 300;
        curValue = 0;
    }

    public override bool CheckQuest()
    {
        if (questState != QuestInfoData.QuestState.PROGRESS)
            return false;

		curValue += QuestInfoData.nExMissionCount;
		// Clearing after adding counts each increment once: checks reading 120 then 200 give
		// curValue 320, which passes.
		QuestInfoData.nExMissionCount = 0;

        return curValue >= targetValue;
    }

    public override void QuestComplete()
    {
        questState = QuestInfoData.QuestState.DONE;
    }
}
