/*
 * Shows the clear popup for a finished mission, normal or EX. Start pauses the camera and rod.
 * Under B_ZENMETOR, Update goes to idle once the popup closes. End marks the mission complete and
 * saves in either case.
 */
using UnityEngine;

/// <summary>
/// 미션 클리어
/// </summary>
public class cSystemMissionClear : GameSystem
{
	private MissionManager missionMan;
	private MissionData missionData;
	private bool mapMode;

	public override void Start()
	{
		mapMode = GameData.Instance().mapMode > 0;
		missionMan = MissionManager.Instance();
		// The mission that was selected, not a new random one, is the one shown as cleared.
		missionData = missionMan.SelectMission;

        // When B_ZENMETOR is false, no clear popup is shown and Update never leaves this state.
        // Camera and rod are still paused.
        if (!Support.B_ZENMETOR)
        {
        }
        else
        {
            // IsExMission decides between the EX popup and the normal clear popup; both get the
            // same description, condition and progress data.
            if (!MissionManager.Instance().IsExMission)
            {
                RF2UI_Control.instance().popup_control.ShowSubMissionClear(missionData.Descript, missionData.Condition,
                    missionMan.ConditionData, mapMode, 0); 
            }
            else
            {
                RF2UI_Control.instance().popup_control.ShowEXMissionClear(missionData.Descript, missionData.Condition, 
                    missionMan.ConditionData, mapMode, 0); 
            }

            
        }

		CameraManager.Instance().Pause();
		RodManager.Instance().Pause();
	}

	public override void Update()
	{
        if (!Support.B_ZENMETOR)
        {
            return;

        }

        if (RF2UI_Control.instance().popup_control.IsPopupShow == false)
        {        
            StateManager.Instance().ChangeState(eState.state_Idle);
        }
        
	}

	public override void End(eState nextState)
	{
        // Without B_ZENMETOR, End leaves the camera and rod paused, but the mission is still
        // completed and saved.
        if (Support.B_ZENMETOR)
        {
            LureManager.Instance().EnableObject();

            CameraManager.Instance().Resume();
            RodManager.Instance().Resume(); 
        }

		missionMan.MissionComplete();

		FileIO.Instance().DataSave();
	}

    public override void TouchEnded(UnityEngine.Touch touch)
    {
    }
}
