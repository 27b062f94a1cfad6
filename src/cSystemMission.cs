/*
 * Starts a sub-mission. Start picks a random mission for the current map. Under B_ZENMETOR it
 * shows the mission popup; Update then waits for that popup to close, starts the mission if the
 * result was 1, and goes to idle. End re-enables the lure and resumes the camera and rod.
 */
using UnityEngine;

/// <summary>
/// 미션 시작
/// </summary>
public class cSystemMission : GameSystem
{
	private MissionManager missionMan;
	private MissionData missionData;
	private int mapIndex;
	private bool mapMode;

	public override void Start()
	{
		mapIndex = GameData.Instance().mapIndex;
		// Any mapMode above 0 counts as true.
		mapMode = (GameData.Instance().mapMode > 0);
		missionMan = MissionManager.Instance();
		// The random mission is drawn for the current map index.
		missionData = missionMan.GetMissionRandomData(mapIndex, true);

		int progress = missionMan.Condition;

        // When B_ZENMETOR is false, no popup is shown and Update never leaves this state.
        if (!Support.B_ZENMETOR)
        {
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowSubMission(missionData.Descript, missionData.Condition, progress, mapMode, 0); 
        }
	}

	public override void Update()
	{
        if (!Support.B_ZENMETOR)
        {
            return;

        }


        // Any close returns to idle; only result 1 starts the mission and shows message 4.
        if (RF2UI_Control.instance().popup_control.IsPopupShow == false)
        {
            if (RF2UI_Control.instance().popup_control.IsPopupResult == 1)
            {
                missionMan.MissionStart = true;
                BattleUI.Instance().SetMsgManager(4, true);
            }

            StateManager.Instance().ChangeState(eState.state_Idle);
        }
        
	}

	public override void End(eState nextState)
	{
		LureManager.Instance().EnableObject();

		CameraManager.Instance().Resume();
		RodManager.Instance().Resume();
	}

    public override void TouchEnded(UnityEngine.Touch touch)
    {
    }
}
