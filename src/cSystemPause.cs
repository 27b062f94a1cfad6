/// <summary>
/// Pauses the battle from the pause button. The camera, rod, battle UI (flag false), flick actions,
/// set-the-hook manager and battle log are paused, the quest info window opens, and battle sound
/// drops to half volume. End restores the volume and resumes everything, then cleans up according
/// to the next state.
/// </summary>
public class cSystemPause : GameSystem
{
    public override void Start()
    {
		CameraManager.Instance().Pause();
		RodManager.Instance().Pause();
        // The false flag separates this pause from cSystemHelpPause, which passes true.
        BattleUI.Instance().Pause(false);
		FlickActionManager.Instance().Pause();
        SetTheHookMgr setTheHook_mgr = SetTheHookMgr.Instance();
        if (setTheHook_mgr != null)
            setTheHook_mgr.Pause();

        RF2UI_Control.instance().popup_control.ShowQuestInfoWindow_Pause(0);

        // Battle sound is halved during the pause; End puts it back to 1.0 first.
        BattleUI.Instance().PlaySoundBattleSetVolume(0.5f);

        RF2UI_Control.instance().facebook_json.BattleLogPause();
    }

	public override void Update()
	{
        // The pause window is updated every frame; leaving this state depends on code outside this
        // class.
        RF2UI_Control.instance().popup_control.ShowQuestInfoWindow_Pause_Update();       
	}

	public override void End(eState nextState)
	{
        BattleUI.Instance().PlaySoundBattleSetVolume(1.0f);


		CameraManager.Instance().Resume();
		RodManager.Instance().Resume();
        BattleUI.Instance().Resume(false);
		FlickActionManager.Instance().Resume();

        SetTheHookMgr setTheHook_mgr = SetTheHookMgr.Instance();
        if (setTheHook_mgr != null)
            setTheHook_mgr.Resume();

        RF2UI_Control.instance().facebook_json.BattleLogResume();

        // Going to idle resets the battle objects and flick UI and hides the cast panel.
        if (nextState == eState.state_Idle)
        {
			LureManager.Instance().EnableObject();
			FishLineManager.Instance().ResetLinePoint();
			FishManager.Instance().RestFishObject();
            RodManager.Instance().SetRodAnimLevel(2);

			FlickActionManager.Instance().FlickActionReset();
			FlickAction fAction = BattleUI.Instance().flickActionUI;
			fAction.EndFlickAnim();
			fAction.EndFlickGuage();

			BattleUI.Instance().reelControl.ReelChangeColor(0);
			BattleUI.Instance().ShowCastPanel(false);

            UnityEngine.Debug.Log("cSystemPause End");
        }
		else if (nextState == eState.state_Failed)
		{
            // Going to failed restores button group entry 5, zeroes tension and resets the lure,
            // line, fish and rod; cSystemFailed.Start handles the flick UI and reel color.
            RF2UI_Control.instance().Root_Btn_grp[5].SetActive(true);

            GameData.Instance().Tension = 0.0f;

			LureManager.Instance().EnableObject();
			FishLineManager.Instance().ResetLinePoint();
			FishManager.Instance().RestFishObject();
            RodManager.Instance().SetRodAnimLevel(2);

			UnityEngine.Debug.Log("Pause_GameBattle End_Lure_Destory");
		}
		else
        {
            // For any other next state, only button group entry 5 is restored.
            RF2UI_Control.instance().Root_Btn_grp[5].SetActive(true);
        }

		
	}

    public override void TouchEnded(UnityEngine.Touch touch)
    {
    }

}
