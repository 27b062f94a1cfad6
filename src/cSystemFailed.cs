/// <summary>
/// Handles a lost fight. Start tears down the battle (tension, set-the-hook slider, flick UI,
/// particles, boosters, help), wears down the rod and line, removes the selected lure locally and
/// reports its destruction, then starts a timer. Update runs one of two popup flows, chosen by
/// Support.B_ZENMETOR; both wait 1.5 seconds before the first popup and end in the idle state, or
/// at the harbor when no lure is left. This class sets popup_control states 0, 1 and 4 only; the
/// other values come from outside it. End clears the flags and the lost-lure reference.
/// </summary>
public class cSystemFailed : GameSystem
{
	/// <summary>
	/// Time.time when Start ran; Update waits until 1.5 seconds have passed, then sets it to 0 so
	/// the first popup is shown only once.
	/// </summary>
	private float timer;

	/// <summary>
	/// True while the PopupManager message box of the non-B_ZENMETOR flow is open.
	/// </summary>
	private bool bMesgBox;

	/// <summary>
	/// Set by CheckLure when no usable lure remains; the next confirmed popup then sends the player
	/// back to the harbor.
	/// </summary>
	private bool goBack;

	//////////////////////////////////////////////////////////////////////////

	public override void Start()
	{
        // Tension is zeroed and set-the-hook is ended before the slider UI is torn down.
        RF2UI_Control.instance().SetTensionValue(0f, false);

        SetTheHookMgr.Instance().EndBattle();
        RF2UI_Control.instance().RestoreSetTheHook();
        
        // The slider is found by path under BattleUI's parent; it is deactivated and then
        // ShowOFFSetTheHook hides and recenters its parts.
        BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").gameObject.SetActive(false);
        BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").gameObject.GetComponent<BattleSliderEvent>().ShowOFFSetTheHook();

        BattleUI.Instance().ShowUIReel(false);
        BattleUI.Instance().ShowReelIcon(false);

        ParticleManager.Instance().DestoryAllParticle();
        // The flick-action UI is hidden only when the set-the-hook setting is on.
        if (RF2UI_Control.instance().SetTheHookSetting == true)
        {
            RF2UI_Control.instance().ShowOFF_FlickAction();
        }
		FlickAction flickAction = BattleUI.Instance().flickActionUI;
		flickAction.EndFlickAnim();
		flickAction.EndFlickGuage();

		BattleUI.Instance().reelControl.ReelChangeColor(0);

		FlickActionManager.Instance().FlickActionReset();
        GameData.Instance().Tension = 0.0f;

		// Lure, line, fish and rod animation go back to their pre-cast state.
		LureManager.Instance().EnableObject();
		FishLineManager.Instance().ResetLinePoint();
		FishManager.Instance().RestFishObject();
        RodManager.Instance().SetRodAnimLevel(2);

        UnityEngine.Debug.Log("GameBattle End");


        SoundManager.Instance().StopSnd_ReelWind();

        //버프아이콘 없애기
        RF2UI_Control.instance().SetBuffIcon(-1, false);

        // Boosters are cleared and the quick item slot is turned off, so none of them carry over
        // to the next cast.
        Player.Instance().StrengthBooster = false;
        Player.Instance().TensionBooster = false;
        RF2UI_Control.instance().TensionGague_grp.QuickItemSlot.TurnOff();

        // Help talk 14, started with the slider, is closed if it is still playing.
        if (HelpMgr.Instance().CheckPlayingTalk(14))
        { 
            HelpMgr.Instance().CloseHelp();
        }

        UnityEngine.Debug.Log("Failed Start");

        BattleUI.Instance().SetMsgManager(3, true);

        BattleUI battleui = BattleUI.Instance();

        battleui.ShowUIReel(false);        

        // Read before RemoveLureFromIndex changes the inventory.
        int selectIndex = Player.Instance().SelectedLureIndex;

        //lure
        long rIndex = 0;
        // Scans the server lure list for entries whose rID matches the selected lure's id; the
        // last match wins, and rIndex stays 0 if there is none.
        for (int i = 0; i < RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure.Length; i++)
        {
            if (RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rID == Player.Instance().GetSelectLureData().id)
            {
                rIndex = long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rIndex.ToString());
            }
        }

        // The lost lure is kept for the recovery offer, and the rod and line take the failure's wear
        // before the server hears of the fight.
        RF2UI_Control.instance().popup_control.LostLure = Player.Instance().GetSelectLureData();
        RF2UI_Control.instance().popup_control.LostLureIndex = rIndex;
        EquipmentPanelty();

        // One lure is removed at the selected slot, and the destruction is reported with the
        // server index found above.
        int lindex = Player.Instance().RemoveLureFromIndex(selectIndex, 1);
        RF2UI_Control.instance().facebook_json.Game_Lure_Destory(rIndex, 0, true);        

        // Both popup flows in Update measure their 1.5-second delay from this time.
        timer = UnityEngine.Time.time;

        bMesgBox = false;

        ParticleManager.Instance().lureFalll.DestroyParticle();
        ParticleManager.Instance().catchFish.DestroyParticle();

        // State 0 makes the B_ZENMETOR flow wait for the timer before showing anything.
        RF2UI_Control.instance().popup_control.m_iPopupState = 0;
        Player.Instance().TempPowerUpStr = 0;

        RF2UI_Control.instance().ShowOffSetTheHookSlider();
	}


	//////////////////////////////////////////////////////////////////////////

	public override void Update()
	{
        // There are two popup flows. When Support.B_ZENMETOR is false, the PopupManager
        // message-box flow is used. Otherwise the popup_control state machine below is used.
        if (!Support.B_ZENMETOR)
        {
            // Message-box flow: wait until PopupManager reports a result greater than 0.
            if (bMesgBox == true)
            {
                if (PopupManager.Instance().CheckResult() > 0)
                {
                    // goBack was set by a failed CheckLure on an earlier confirmation, so this
                    // confirmation goes to the harbor.
                    if (goBack == true)
                    {
                        bMesgBox = false;
                        goBack = false;
                        BattleUI.Instance().BackToHarbo();
                        StateManager.Instance().ChangeState(eState.state_Idle);
                        return;
                    }
                    // With no lure left, popup 38 is shown and bMesgBox stays true. Example: lure
                    // count 0 sets goBack, and the next OK takes the goBack branch above.
                    if (CheckLure() == true)
                    {
                        PopupManager.Instance().ShowPopup(
                            PopupWindowUI.WindowType.PW_SHORT,
                            PopupWindowUI.ButtonType.PB_OK,
                            38);
                        return;
                    }
                    else
                    {
                        bMesgBox = false;
                        StateManager.Instance().ChangeState(eState.state_Idle);
                        return;
                    }
                }
                return;
            }

            // First popup (18) appears once 1.5 seconds have passed since Start; bMesgBox then
            // switches Update to waiting for its result.
            if (timer > 0.0f)
            {
                if ((UnityEngine.Time.time - timer) > 1.5f)
                {
                    PopupManager.Instance().ShowPopup(
                            PopupWindowUI.WindowType.PW_LONG,
                            PopupWindowUI.ButtonType.PB_OK,
                            18);
                    bMesgBox = true;
                    timer = 0.0f;
                }
            }
            return;
        }


        // State 1 is a wait state, changed by code outside this class.
        switch (RF2UI_Control.instance().popup_control.m_iPopupState)
        {
            case 0:
                if (timer > 0.0f)
                {
                    if ((UnityEngine.Time.time - timer) > 1.5f)
                    {
                        // m_iPopupState_Battle picks which first-time help talk (11 or 10) to
                        // show. Once that help is complete, the lost lure is offered back; the
                        // answers to that offer (states 4, 6 and 7) lead to idle.
                        if (RF2UI_Control.instance().popup_control.m_iPopupState_Battle == 1)
                        {
                            if (!HelpMgr.Instance().isCompleteHelp[11])
                            {
                                HelpMgr.Instance().StartTalk(11);
                                
                            }
                            else
                            {
                                RF2UI_Control.instance().popup_control.ShowLureRecoverPopup();
                            }
                        }
                        else if (RF2UI_Control.instance().popup_control.m_iPopupState_Battle == 2)
                        {
                            if (!HelpMgr.Instance().isCompleteHelp[10])
                            {
                                HelpMgr.Instance().StartTalk(10);
                            }
                            else
                            {
                                RF2UI_Control.instance().popup_control.ShowLureRecoverPopup();
                            }
                        }
                        else
                        {
                            RF2UI_Control.instance().popup_control.ShowLureRecoverPopup();
                        }

                        // State 1 waits for the help talk or recovery popup to move the state on.
                        RF2UI_Control.instance().popup_control.m_iPopupState = 1;
                        timer = 0.0f;
                    }
                }
                break;
            case 1:
                break;
            case 2:
                // State 2: with no lure, popup 38 is shown and the flow waits; otherwise it goes
                // to state 4 and shows the auto-release-hook consumable.
                if (CheckLure() == true)
                {
                    RF2UI_Control.instance().popup_control.ShowGeneralPopup(38, RF2UI_Popup_Control.PopupType.PB_OK);
                    RF2UI_Control.instance().popup_control.m_iPopupState = 1;
                }
                else
                {
                    RF2UI_Control.instance().popup_control.m_iPopupState = 4;
                    RF2UI_Control.instance().ShowConsumable_AutoReleaseHook();
                }                
                break;
            // States 3 and 5 open a store tab and set state 4, so the change to idle follows on
            // the next frame.
            case 3:
                RF2UI_Control.instance().popup_control.m_iPopupState = 4;
                RF2UI_Control.instance().ShowStore(1);
                break;
            // States 4 and 6 close the lure recovery panel and go to idle.
            case 4:
                RF2UI_Control.instance().popup_control.Popup_LureRecover_Panel.Root.SetActive(false);
				StateManager.Instance().ChangeState(eState.state_Idle);
                break;
            case 5:
                RF2UI_Control.instance().popup_control.m_iPopupState = 4;
                RF2UI_Control.instance().ShowStore(0);
                break;
            case 6:
                RF2UI_Control.instance().popup_control.Popup_LureRecover_Panel.Root.SetActive(false);
                StateManager.Instance().ChangeState(eState.state_Idle);
                break;
            // State 7 shows popup 38 if no lure is left, otherwise popup 78; both then wait in
            // state 1.
            case 7:
                if (CheckLure() == true)
                {
                    RF2UI_Control.instance().popup_control.ShowGeneralPopup(38, RF2UI_Popup_Control.PopupType.PB_OK);
                    RF2UI_Control.instance().popup_control.m_iPopupState = 1;
                }
                else
                {
                    RF2UI_Control.instance().popup_control.ShowGeneralPopup(78, RF2UI_Popup_Control.PopupType.PB_OK);
                    RF2UI_Control.instance().popup_control.m_iPopupState = 1;
                }
                break;
        }
	}

	//////////////////////////////////////////////////////////////////////////

	public override void End(eState nextState)
	{
		// Resets the message-box flags so the next failure starts fresh.
		bMesgBox = false;
		goBack = false;

        // The lost lure is kept only for this state's recovery offer.
        if (RF2UI_Control.instance().popup_control.LostLure != null)
        {
            RF2UI_Control.instance().popup_control.LostLure = null;
        }
	}

	//////////////////////////////////////////////////////////////////////////
	// 실패후 아이템 페널티

	void EquipmentPanelty()
	{
		Player player = Player.Instance();
		RodData rod = player.GetSelectRodData();
		// Removes a random 2% to 5% of the current durability. Example: 100 with Random.value 0.5
		// loses 100 × 0.035 = 3.5, leaving 96.5.
		rod.CurDuration -= rod.CurDuration * (0.02f + UnityEngine.Random.value * 0.03f);

		// Durability under 1 snaps to 0. Example: 1.02 minus 2% is about 0.9996, which becomes 0.
		if (rod.CurDuration < 1.0f)
			rod.CurDuration = 0.0f;

		LineData line = player.GetSelectLineData();

		line.CurDuration -= line.CurDuration * (0.02f + UnityEngine.Random.value * 0.03f);

		if (line.CurDuration < 1.0f)
			line.CurDuration = 0.0f;
	}


	private bool CheckLure()
	{
		Player player = Player.Instance();
        UnityEngine.Debug.Log("CheckLure " + player.Inventory.GetLureCount());
		// No usable lure means an empty inventory or no selection (index below 0); this also sets
		// goBack as a side effect.
		if (  (player.Inventory.GetLureCount() == 0) || (player.SelectedLureIndex < 0)  )
		{
			goBack = true;
			return true;
		}
		return false;
	}
}
