/// <summary>
/// Shows reward window 0 and plays the reward sound, goes to idle once the popup closes, and on End
/// re-enables the lure, resumes the camera and rod, and saves.
/// </summary>
public class cSystemReward : GameSystem
{
	public override void Start()
	{
        UnityEngine.Debug.Log("Reward Start");
        
        RF2UI_Control.instance().popup_control.ShowRewardWindow(0);
        
		SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.Reward, false);
	}

	public override void Update()
	{
        // Any close of the reward popup leads to idle; the result is not read.
        if (RF2UI_Control.instance().popup_control.IsPopupShow == false)
        {
            StateManager.Instance().ChangeState(eState.state_Idle);
        }
        
	}

	public override void End(eState nextState)
	{
		LureManager.Instance().EnableObject();

		CameraManager.Instance().Resume();
		RodManager.Instance().Resume();

		// Saved after the camera and rod resume, so the reward is stored when the state is left.
		FileIO.Instance().DataSave();
	}

    public override void TouchEnded(UnityEngine.Touch touch)
    {
    }
}
