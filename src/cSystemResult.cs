/// <summary>
/// Shows the result after a catch. Start uses up the lure, checks for a named fish and opens the
/// result screen. Update advances that screen. Result index values set outside this class pick exp
/// screens, or send fish 902 to the treasure reward and fish 903 to a mission. The state goes to
/// idle once bResultEnd is set. End stops the BGM, closes the result UI and reactivates the camera
/// and map objects; it resumes play only when the next state is idle.
/// </summary>
public class cSystemResult : GameSystem
{
	/// <summary>
	/// Same lure lookup and removal as in cSystemFailed, reported with false instead of true and
	/// without a recovery offer.
	/// </summary>
	void SendLureRemove()
	{
        int selectIndex = Player.Instance().SelectedLureIndex;

        //lure
        long rIndex = 0;
        // The last server lure whose rID matches the selected lure's id gives rIndex; it stays 0
        // if none match.
        for (int i = 0; i < RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure.Length; i++)
        {
            if (RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rID == Player.Instance().GetSelectLureData().id)
            {
                rIndex = long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rIndex.ToString());
            }
        }

        int lindex = Player.Instance().RemoveLureFromIndex(selectIndex, 1);
        RF2UI_Control.instance().facebook_json.Game_Lure_Destory(rIndex, 0, false);
	}

	public override void Start()
	{
        SendLureRemove();
        CheckNamedFish();

        Player.Instance().TempPowerUpStr = 0;

        RF2UI_Control.instance().ShowBattleResult();
        RF2UI_Control.instance().ShowOffSetTheHookSlider();
	}

	public override void Update()
	{
        // Each nonzero index is handled once and cleared to 0 in the same frame; while it is 0,
        // the result screen advances with ShowBattleResult_Update.
        if (RF2UI_Control.instance().m_iBattle_Result_index > 0)
        {
            if (RF2UI_Control.instance().m_iBattle_Result_index == 1)
            {
                RF2UI_Control.instance().m_bIdleZoomOut = true;
                RF2UI_Control.instance().m_iBattle_Result_index = 0;

                // Index 1 opens exp screen 0 only when CheckFishTank returns true.
                if (RF2UI_Control.instance().CheckFishTank() == true)
                {
                    RF2UI_Control.instance().ShowResultGetExp(0);
                }
            }
            else if (RF2UI_Control.instance().m_iBattle_Result_index == 2)
            {
                RF2UI_Control.instance().m_bIdleZoomOut = true;
                RF2UI_Control.instance().m_iBattle_Result_index = 0;
                RF2UI_Control.instance().ShowResultGetExp(1);
            }
            else if (RF2UI_Control.instance().m_iBattle_Result_index == 3)
            {
                RF2UI_Control.instance().m_bIdleZoomOut = false;
                RF2UI_Control.instance().m_iBattle_Result_index = 0;

                // Fish 902 goes to the treasure reward state and fish 903 goes to the mission
                // state; both return before bResultEnd is set.
                int fish = FishManager.Instance().fishId;
                if (fish == 902)
                {
                    RewardControl.Instance().RewardType = RewardControl.eRewardType.RET_Treasure;                    
                    StateManager.Instance().ChangeState(eState.state_Reward);
                    return;
                }
                else if (fish == 903)
                {
                    StateManager.Instance().ChangeState(eState.state_Mission);
                    return;
                }

                // With bResultEnd set, the check below changes to idle in this same frame.
                RF2UI_Control.instance().bResultEnd = true;
            }
            else if (RF2UI_Control.instance().m_iBattle_Result_index == 4)
            {                
                RF2UI_Control.instance().m_bIdleZoomOut = true;
                RF2UI_Control.instance().m_iBattle_Result_index = 0;
                RF2UI_Control.instance().ShowResultGetExp(2);
            }
            
        }
        else
        {
            RF2UI_Control.instance().ShowBattleResult_Update();
        }

        if (RF2UI_Control.instance().bResultEnd == true)
        {
            StateManager.Instance().ChangeState(eState.state_Idle);
        }        
	}

    public override void End(eState nextState)
    {
        BattleUI.Instance().StopBGMSoundAll();
        RF2UI_Control.instance().ShowBattleResult_End();

        CameraManager.Instance().gameObject.SetActive(true);
        // The child count is read once; every child of the map's first child is reactivated.
        for (int i = 0, cnt = MapManager.Instance().transform.GetChild(0).childCount; i < cnt; i++)
        {
            MapManager.Instance().transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
        }

		FishManager.Instance().RestFishObject();
        RodManager.Instance().SetRodAnimLevel(2);

        UnityEngine.Debug.Log("End result");
        // For reward or mission, that state's own End re-enables the lure and resumes the camera
        // and rod.
        if (nextState != eState.state_Idle)
            return;

		LureManager.Instance().EnableObject();

        CameraManager.Instance().Resume();
        RodManager.Instance().Resume();
    }

	/// <summary>
	/// 네임드 피쉬의 출현을 체크한다
	/// </summary>
	void CheckNamedFish()
	{
        UnityEngine.Debug.Log("Check NamedFish");

		GameData gdata = GameData.Instance();

		// The roll runs only when no named fish has appeared, the player's rank is at least 3, and
		// the check count is at least 7.
		if (gdata.NamedFishAppeared == true ||
		    Player.Instance().Rank < 3 ||
			gdata.NamedFishCheckCount < 7)
			return;
		
			// The count is incremented and then clamped, so on this path it stays at 7.
			++gdata.NamedFishCheckCount;
			if (gdata.NamedFishCheckCount > 7)
				gdata.NamedFishCheckCount = 7;

			// 네임드 물고기 등장 확률 체크			
			if (ExtRandom<int>.Chance(2, 100) == true)
            {
				// A successful roll resets both counters; NamedFishCount 0 means the next
				// cSystemNamedFishEvent entry sets it to 1.
				gdata.NamedFishAppeared = true;
				gdata.NamedFishCount = 0;
				gdata.NamedFishCheckCount = 0;
			}

        // Called whenever the early return above is not taken, whether or not the roll succeeded.
        FishManager.Instance().SelectNamedFish();
	}

	/// <summary>
	/// 소유를 체크한다
	/// </summary>
	void BucksUseProc()
	{
        UnityEngine.Debug.Log("BucksUseProc ");
		Player player = Player.Instance();
		player.FishTanks.AddFishDataTemp(GameData.Instance().fishData);

        PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_LONG, PopupWindowUI.ButtonType.PB_OK,
            7);
		
        FileIO.Instance().DataSave();
	}
}
