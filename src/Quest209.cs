/// <summary>
/// A step of the legacy quest chain (switched off in QuestManager) whose condition the tree does
/// not hold: it is done once its value is set or forced to the target.
/// </summary>
public class Quest209 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}

	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;

		return (curValue >= targetValue);
	}

	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}
