/// <summary>
/// 퀘스트 클리어
/// </summary>
public class cSystemQuestClear : GameSystem
{
	public override void Start()
	{
		// Clear checking is started once; QuestProc then runs on its own until QuestProcessEnd
		// reports true.
		QuestManager.Instance().QuestProc.CheckClearQuest();

        UnityEngine.Debug.Log("quest clear start");
	}

	public override void Update()
	{
		// Polled every frame; the state goes to idle as soon as quest processing ends.
		if (QuestManager.Instance().QuestProc.QuestProcessEnd() == true)
		{
			StateManager.Instance().ChangeState(eState.state_Idle);
		}		
	}

	public override void End(eState nextState)
	{
		LureManager.Instance().EnableObject();

		CameraManager.Instance().Resume();
		RodManager.Instance().Resume();

		// Progress is saved after the lure is re-enabled and the camera and rod resume.
		FileIO.Instance().DataSave();
	}

    public override void TouchEnded(UnityEngine.Touch touch)
    {
    }
}
