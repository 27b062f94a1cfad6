/// <summary>
/// Pauses the camera, rod, battle UI (with flag true), flick actions, the set-the-hook manager when
/// one exists, and the battle log while a help talk runs. End resumes the same parts. When the next
/// state is idle, End also resets the lure, line, fish, rod animation and flick UI, and hides the
/// cast panel.
/// </summary>
public class cSystemHelpPause : GameSystem
{
    public override void Start()
    {
        CameraManager.Instance().Pause();
        RodManager.Instance().Pause();
        BattleUI.Instance().Pause(true);
        FlickActionManager.Instance().Pause();
        SetTheHookMgr setTheHook_mgr = SetTheHookMgr.Instance();
        if (setTheHook_mgr != null)
            setTheHook_mgr.Pause();

        // The battle log pauses with the game, so the help time is kept out of the fight log.
        RF2UI_Control.instance().facebook_json.BattleLogPause();
    }

    public override void Update()
    {
    }

    public override void End(eState nextState)
    {
        CameraManager.Instance().Resume();
        RodManager.Instance().Resume();
        BattleUI.Instance().Resume(true);
        FlickActionManager.Instance().Resume();
        SetTheHookMgr setTheHook_mgr = SetTheHookMgr.Instance();
        if (setTheHook_mgr != null)
            setTheHook_mgr.Resume();

        RF2UI_Control.instance().facebook_json.BattleLogResume();

        // Only a return to idle clears the battle objects; any other next state resumes the fight
        // as it was.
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
    }

    public override void TouchEnded(UnityEngine.Touch touch)
    {
    }

}
