/*
 * Drives several popups of the main UI: reward collection, quest travel and quest-reward
 * bookkeeping, pause, settings, fish selling, fish tank upgrade, and the new-quest and quest-clear
 * notices. Most Show methods have two stages. With state 0 they only store a popup number in
 * m_iNextPopup, set bNextPopup and call a Create method. With any other state they fill and
 * animate the panel. The CheckBackKey and close paths hide a panel and pass the same popup number
 * to SetDestoryPopup (3, 4, 12, 14 or 15). Selling is split across ShowSellFish, onClickOkSellFish
 * and ShowSellingFish, which share saleFishCount, saleCoinCount, totalCoinCount, countCoinValue,
 * timer and the bSellingFish flags.
 */
using UnityEngine;
using System.Collections;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
public partial class RF2UI_Popup_Control : MonoBehaviour {

	/// <summary>
	/// Icons 0, 1, 2 and 6 play the coin, bucks, exp or energy effect at the button's x and y and
	/// start Close_PopupReward. Icons 3–5 and 7–10 hide the popup at once. Any other icon number
	/// leaves the popup as it is.
	/// </summary>
	public void OnClickReward_030(GameObject go)
	{
		// Disabled first so that a second tap can't run the switch again while an effect plays.
		go.GetComponent<BoxCollider> ().enabled = false;
		// Without the after-effect flag the popup closes at once, whatever the icon.
		if (!m_bRewardPopup_AfterEff) 
		{
			Popup_Reward.SetActive (false);
			return;
		}

		switch(m_iRewardPopup_icon_num)
		{
		case 0:
			RF2UI_Control.instance ().VFX_GetReward_Coin.ShowEffect (new Vector3(go.transform.position.x, go.transform.position.y, 0.0f));
			StartCoroutine(Close_PopupReward ());
            break;
		case 1:
			RF2UI_Control.instance ().VFX_GetReward_Bucks.ShowEffect (new Vector3(go.transform.position.x, go.transform.position.y, 0.0f));
			StartCoroutine(Close_PopupReward ());
            break;
		case 2:
			RF2UI_Control.instance ().VFX_GetReward_Exp.ShowEffect (new Vector3(go.transform.position.x, go.transform.position.y, 0.0f));
			StartCoroutine(Close_PopupReward ());
            break;
            case 3: Popup_Reward.SetActive (false); return;
            case 4: Popup_Reward.SetActive (false); return;
            case 5: Popup_Reward.SetActive (false); return;
		case 6: //Item_Energy

			RF2UI_Control.instance().VFX_GetReward_Energy.ShowEffect (new Vector3(go.transform.position.x, go.transform.position.y, 0.0f));
			StartCoroutine(Close_PopupReward ());
                break;
		case 7: Popup_Reward.SetActive (false); return;
		case 8: Popup_Reward.SetActive (false); return;
		case 9: Popup_Reward.SetActive (false); return;
		case 10: Popup_Reward.SetActive (false); return;
		}
	}
	/// <summary>
	/// With isGoShop false it travels to the current main-quest map. It does this at once in
	/// MapSelect, and in any other scene it asks through yes/no popup 92. With isGoShop true it
	/// closes the quest popup and opens the quest store.
	/// </summary>
	public void ClickGoMainQuest(bool isGoShop) {
        if (!isGoShop)
        {
            // Stored before the scene check so the index is in place on both paths, including the
            // popup 92 path.
            m_iGoQuestMapIndex = RF2UI_Control.instance().rankQuest_Mamanger.GetCurrentMainQuestMap();
            if (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect) {
                CheckBackKeyQuest_030();
                goQuestMap();
            }
            else {
                ShowGeneralPopup(92, PopupType.PB_YESNO);
            }
        }
        else
        {
            CheckBackKeyQuest_030();
            RF2UI_Control.instance().ShowStoreQuest();
        }
	}

    /// <summary>
    /// The reward id and value are copied into the reward popup fields before RankQuestChange_Next
    /// runs, so they describe the quest just finished.
    /// </summary>
    public void ReceiveMainQuest()
    {

        m_iRewardPopup_icon_num = RF2UI_Control.instance().rankQuest_Mamanger.GetRewardID();
        m_strRewardPopup_value = RF2UI_Control.instance().rankQuest_Mamanger.GetRewardValue();

        RF2UI_Control.instance().rankQuest_Mamanger.RankQuestChange_Next();
    }

	//mode = 0 이면 일반 미션 맵
	public void ClickGoMapQuest(int mapIndex, int mapMode)
	{
		// Same flow as the main-quest branch of ClickGoMainQuest, using the map id built from
		// index and mode.
		m_iGoQuestMapIndex = GlobalData.Instance().GetMapID(mapIndex, mapMode);
		if( GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect)
		{
			CheckBackKeyQuest_030();
			goQuestMap();
		}
		else {
			ShowGeneralPopup(92, PopupType.PB_YESNO);
		}
	}

	/// <summary>
	/// Fills the reward popup fields for a finished map quest and reports the quest change to
	/// facebook_json with a fixed completion flag of 1. Column 0 of the quest data is read as the
	/// quest index, and column 3 as the reward value.
	/// </summary>
	public void ReceiveMapQuest(int mapIndex, int mapMode)
	{
		int changeMapIndex = 0;
		int quest_index = 0;
		int FishCount = 0;
		int Quest_Complete = 1;
		int change_quest_index = 0;

		changeMapIndex = GlobalData.Instance().GetMapID(mapIndex, mapMode);
		// Any mode other than 0 reads the Ex fish array.
		if (mapMode == 0)
			FishCount = mPlayer.MapQuest_FishEA_Normal [mapIndex];
		else
			FishCount = mPlayer.MapQuest_FishEA_Ex [mapIndex];

		m_iRewardPopup_icon_num = mPlayer.GetMapQuesRewardKind (mapIndex, mapMode);
		m_strRewardPopup_value = mPlayer.GetMapQuestData (mapIndex, 3, mapMode);
		// int.Parse throws a FormatException if column 0 of the current or next quest data is not
		// a plain integer.
		quest_index = int.Parse (mPlayer.GetMapQuestData (mapIndex, 0, mapMode));
		change_quest_index = int.Parse (mPlayer.GetMapQuestData_Next (mapIndex, 0, mapMode));
		RF2UI_Control.instance().facebook_json.Game_ChangeQuestInfo(changeMapIndex, quest_index, FishCount, Quest_Complete, change_quest_index);
	}

	/// <summary>
	/// Returns true only when the pause panel existed and was open, and was therefore closed.
	/// </summary>
	public bool CheckBackKeyPause()
	{
		bool temp = false;
		if (TempPause_frefab != null) {
			if (Popup_Pause_Panel.Root.activeSelf) {
				Popup_Pause_Panel.Root.SetActive (false);
				temp = true;
				SetDestoryPopup (2);
				// The previous state is restored before gameState is tested, so the test sees the
				// state being returned to.
				StateManager.Instance().ChangePrevState();
				if (StateManager.Instance ().gameState == eState.state_Battle) {
					// Any exception while reaching the reel control is swallowed, so the pause
					// still closes when battle UI parts are absent.
					try {
						ReelControl _tempReelControl = BattleUI.Instance ().reelControl;
						// The reel release sound is played again only if the reel was mid
						// lever-shake when the game resumes.
						if (_tempReelControl.ReelState == ReelControl.REELSTATE.LEVERSHAKE) {
							SoundManager.Instance ().PlaySnd (SoundManager.eSoundIndex.ReelRelease, true);
						}
					} catch {

					}
				}
			}
		}
		return temp;
	}
	public void OnClickQuestInfo(GameObject go)
	{
		// Buttons are told apart by GameObject name, so renaming a button in the prefab silently
		// disables its case.
		switch (go.name) {
		case "4_SubMission_btn":
			ShowQuestInfoWindow_Content (3, 0);
			break;
		case "14_EXmission_btn":
			ShowQuestInfoWindow_Content (4, 0);
			break;
		case "2_X_btn_QuestInfo":
			Popup_QuestInfo_Panel.Root.SetActive (false);
			SetDestoryPopup (0);
			break;
		case "2_Back_btn_Paused":
			CheckBackKeyPause ();
			break;
		case "2_Resume_btn_Paused":
			// Outside battle, resume only sets pause_end. In battle, confirmation popup 69 is
			// shown first.
			if (StateManager.Instance ().gamePrevState != eState.state_Battle) {
				pause_end = true;
			} 
			else {
				ShowGeneralPopup ( 69, PopupType.PB_YESNO );
			}
			break;
		case "2_negative_btn_pause":
			// The negative button asks through a bucks popup only when the game was paused from
			// battle.
			if (StateManager.Instance ().gamePrevState != eState.state_Battle) {
				pause_end = true;
			} 
			else {
				ShowBucksSyncPopup ( 1000903, PopupType.PB_YESNO );
			}
			break;

		case "2_negative_btn_pauseToidle":
			RF2UI_Control.instance().facebook_json.FishingCancel(); 
			break;

		case "2_PowerUp_btn":
			ShowBucksSyncPopup( 1000914, PopupType.PB_YESNO );
			break;
		case "166_Plus_btn_1":
		case "166_Plus_btn_coin":
			RF2UI_Control.instance ().ShowRechargeCoin ();
			break;
		case "166_Plus_btn_2":
		case "166_Plus_btn_bucks":
			RF2UI_Control.instance ().ShowRechargeBucks ();
			break;
		case "2_X_btn_QuestContent":
			Popup_QuestMissionContent_Panel.Root.SetActive (false);
			SetDestoryPopup (1);
			break;
		}
	}
	/// <summary>
	/// Only state 0 does anything here. Unlike the pad version, it does not set m_iNextPopup or
	/// bNextPopup.
	/// </summary>
	void ShowSetting_Phone(int state)
	{
        if (state == 0)
        {
            CreateSetting_Phone_New();
            return;
        }
	}
	/// <summary>
	/// State 0 registers popup 14 and creates it. Any other state shows the panel and loads the
	/// volumes, the AR toggle and the Google sign-in buttons from saved data.
	/// </summary>
	void ShowSetting_Pad(int state)
	{
        if (state == 0)
        {
            m_iNextPopup = 14;
            bNextPopup = true;
            CreateSetting_Pad();
            return;
        }
			
		Popup_Setting_Pad_Panel.Root.SetActive(true);
		Popup_Setting_Pad_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_Setting_Pad_Panel.Tween_scale_panel.PlayForward();

		SettingData setting = SettingData.Instance();

		Popup_Setting_Pad_Panel.SoundControl[0].value = setting.musicVolume;
		Popup_Setting_Pad_Panel.SoundControl[1].value = setting.soundVolume;

		// The default of 1 makes the toggle read as on when ARSTATE has never been saved.
		int ar_state = PlayerPrefs.GetInt("ARSTATE", 1);

		if( ar_state == 1 )
		{ 
			Popup_Setting_Pad_Panel.OnOff_btn_toggle2.value = true;

		}
		else
		{ 
			Popup_Setting_Pad_Panel.OnOff_btn_toggle2.value = false;

		}

		// Exactly one of the two sign-out objects stays active, chosen by whether
		// Support.IsGPGSConnect returns 1.
		if (Support.IsGPGSConnect () == 1) {
			Popup_Setting_Pad_Panel.Google_SignOut_OFF.SetActive (false);
			Popup_Setting_Pad_Panel.Google_SignOut_On.SetActive (true);
		} else {
			Popup_Setting_Pad_Panel.Google_SignOut_On.SetActive (false);
			Popup_Setting_Pad_Panel.Google_SignOut_OFF.SetActive (true);
		}
	}
	/// <summary>
	/// Ignored while bNextPopup is set. Otherwise it copies both slider values into SettingData and
	/// applies them to SoundManager, NGUI and every AudioSource whose clip name contains BGM.
	/// </summary>
	public void SettingOnValueChange_Pad()
	{
		if(TempSetting_Pad_frefab != null)
		{   
			if(!bNextPopup) {
				SettingData setting = SettingData.Instance();

				setting.musicVolume = Popup_Setting_Pad_Panel.SoundControl[0].value;
				setting.soundVolume = Popup_Setting_Pad_Panel.SoundControl[1].value;
            	SoundManager.Instance().SetVolume( setting.soundVolume );

            	NGUITools.soundVolume = setting.soundVolume;

				// Scans all AudioSources in the scene on each slider change.
				AudioSource[] _audios = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
				int _max = _audios.Length;
				for( int i = 0; i < _max; i++ )
				{
						if(_audios[i].audio.clip != null && _audios[i].clip.name.Contains("BGM"))
					{
							_audios[i].volume = setting.musicVolume;
							// Clips named with BGM_2 get the new volume but are not restarted.
							// Other BGM sources that have stopped are started again.
							if(_audios[i].clip.name.Contains("BGM_2"))
						continue;
							if(!_audios[i].isPlaying)
						_audios[i].Play();
					}
				}  
			}
		}
	}
	/// <summary>
	/// Always opens the phone layout.
	/// </summary>
	public void ShowSetting()
	{
        ShowSetting_Phone(0);
	}
	
	/// <summary>
	/// When both panels exist, the phone panel's CheckBackKey result replaces the true set by
	/// closing the pad panel. The pad settings are saved only on the pad path.
	/// </summary>
	public bool CheckSettingBackKey()
	{
		bool temp = false;
		if(TempSetting_Pad_frefab != null)
		{
			SettingData.Instance().SaveData();
			Popup_Setting_Pad_Panel.Root.SetActive(false);
            SetDestoryPopup( 14 );
			temp =  true;
		}
		if(TempSetting_Phone_frefab != null)
		{
			temp = TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().CheckBackKey();
		}

		return temp;
	}

    public void ChangeSettingLoginBtn()
    {
        if (TempSetting_Phone_frefab != null)
        {
            TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().SetLoginInOutBtn();
        }
    }

	/// <summary>
	/// Nothing happens when no one is logged in. Otherwise the logout is followed by polling until
	/// it takes effect.
	/// </summary>
	public void OnFacebookLogout() {
		
		if( FB.IsLoggedIn ) {
			FB.Logout();
			StartCoroutine("CheckForSuccussfulLogout");
		}
		
	}
	
	/// <summary>
	/// Polls every 0.1 seconds by restarting itself by name, and then calls LoginFacebookInGame
	/// once FB.IsLoggedIn turns false.
	/// </summary>
	private IEnumerator CheckForSuccussfulLogout() {
		if( FB.IsLoggedIn ) {
			yield return new WaitForSeconds( 0.1f );
			StartCoroutine("CheckForSuccussfulLogout");
		} else {
		    Support.LoginFacebookInGame();
		}
	}

	/// <summary>
	/// Updates whichever settings panels currently exist. Either or both may be absent.
	/// </summary>
	void ChangeSettingLang()
	{
		if(TempSetting_Pad_frefab != null)
		{
			TempSetting_Pad_frefab.GetComponent<Setting_Pad_Panel>().ChangeLang();
		}
		    
		if(TempSetting_Phone_frefab != null)
		{
			TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().ChangeLang();
		}
	}
	/// <summary>
	/// kind must be a valid index into both Localize_01_grp and Localize_02_grp.
	/// </summary>
	public void SetLocalizeChange(int kind)
	{
		Localize_01_UI.replacement = Localize_01_grp [kind];
		Localize_02_UI.replacement = Localize_02_grp [kind];
	}
		
	/// <summary>
	/// State 0 registers popup 12 and creates it. Any other state resets the sell flags, shows the
	/// panel and seeds the three counters from the tank and the player's coins.
	/// </summary>
	public void ShowSellFish(int state)
	{
        if (state == 0)
        {
            m_iNextPopup = 12;
            bNextPopup = true;
            CreateSellFish();
            return;
        }
			
		bShowSellingFish = true;
		bSellingFishStart = false;
		bSellingFishEnd = false;
		Popup_SellFish_Panel.Root.SetActive(true);
		Popup_SellFish_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_SellFish_Panel.Tween_scale_panel.PlayForward();

		saleFishCount = mPlayer.FishTanks.GetFishCount();
		saleCoinCount = mPlayer.FishTanks.TotalFishCost();
		// Coins are truncated to int. This running total is written back to the player when the
		// sale ends.
		totalCoinCount = (int)mPlayer.Coins;
		
		SetSalesData(saleFishCount, saleCoinCount, totalCoinCount);
		
		if( GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect )
		{
			// In MapSelect, btn_grp[0] and the sibling 2_X_btn_back are hidden, which leaves only
			// the sell button.
			Popup_SellFish_Panel.btn_grp[0].SetActive(false);
			Popup_SellFish_Panel.btn_grp[0].transform.parent.FindChild("2_X_btn_back").gameObject.SetActive(false);
		}
		else
		{
			Popup_SellFish_Panel.btn_grp[0].SetActive(true);
		}

		// During guide step 1 the sale starts by itself, and the step advances to 2 so this
		// happens only once.
		if (bGuideQuest_SellFish_Step == 1) {
			bGuideQuest_SellFish_Step = 2;
			BattleUI.Instance ().JustSellFish = false;
			onClickOkSellFish (Popup_SellFish_Panel.btn_grp [1]);
		}
	}
	/// <summary>
	/// Seconds the finished count stays on screen before the tank is emptied and the popup closes.
	/// </summary>
	const float SellingIntervalTime = 0.8f;
	/// <summary>
	/// Each call moves one step of countCoinValue coins from the sale figure to the total while
	/// bSellingFishStart is set. It then waits SellingIntervalTime, accumulated from
	/// Time.deltaTime, before committing. For example, a sale of 25 gives a step of 2: twelve steps
	/// bring it to 1, and the thirteenth moves the last coin.
	/// </summary>
	void ShowSellingFish()
	{
		if( bShowSellingFish == false)
			return;
		
		if(Popup_SellFish_Panel == null || Popup_SellFish_Panel.Root == null) 
			return;
		
		if(Popup_SellFish_Panel.Root.activeSelf && bSellingFishStart)
		{
			if( saleFishCount > 0 )
			{
				// The fish count display drops to 0 on the first step.
				saleFishCount = 0;
			}

			if( saleCoinCount - countCoinValue <= 0 )
			{ 
				// The last step moves only the remainder, so the total rises by exactly the
				// original sale amount.
				countCoinValue = saleCoinCount;
				saleCoinCount = 0;
				bSellingFishStart = false;
				bSellingFishEnd = true;
				timer = 0.0f;
			}
			else
			{
				saleCoinCount -= countCoinValue;		
			}
			
			totalCoinCount += countCoinValue;

			SetSalesData(saleFishCount, saleCoinCount, totalCoinCount);		
		}                   
		
		if(Popup_SellFish_Panel.Root.activeSelf && bSellingFishEnd)
		{
			timer += Time.deltaTime;
			if(timer > SellingIntervalTime)
			{                      
				// The tank is emptied and the coins are stored only here, after the wait, not when
				// OK is pressed.
				mPlayer.FishTanks.RemoveAllFish();
				mPlayer.Coins = totalCoinCount;
				
				timer = 0.0f;
				
				bSellingFishStart = false;
				bSellingFishEnd = false;
				
				if(RF2UI_Control.instance ().VFX_GetReward_Coin.gameObject.activeSelf)
				{
					RF2UI_Control.instance ().VFX_GetReward_Coin.gameObject.SetActive(false);
				}
				  
				Popup_SellFish_Panel.Root.SetActive(false);
                SetDestoryPopup( 12 );
				
				// In battle, a sale started with JustSellFish refreshes the result tank info and
				// stays in the scene. Any other battle sale returns to MapSelect.
				if(GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle )
				{
					if( BattleUI.Instance().JustSellFish )
					{
						RF2UI_Control.instance().SetBattleResultFishTankInfo();

						if(RF2UI_Control.instance().IsOpenFishTank)
						{
							RF2UI_Control.instance().ShowFishTank(0, 0);
						}
						
						RF2UI_Control.instance().m_UI_SystemFont.mResultFPandPT.CheckAllSellBtn();
						BattleUI.Instance().JustSellFish = false;
					}
					else
					{
						GameMain.Instance().ChangeScene(GameMain.SceneNum.MapSelect);
					}
				}
			}
		}
	}
	private void SetSalesData(int fishCount, int salesAmount, int totalAccount)
	{			
		// Shows the fish as count over capacity, for example 12/30.
		Popup_SellFish_Panel.text_Label[0].text = fishCount + "/" + mPlayer.FishTanks.MaxFishCount;
		Popup_SellFish_Panel.text_Label[1].text = salesAmount + "";
		Popup_SellFish_Panel.text_Label[2].text = totalAccount + "";
	}
 
	/// <summary>
	/// Reports true while the sell popup exists and its 3_positive_btn is inactive. It never closes
	/// the popup.
	/// </summary>
	public bool CheckBackKeySellFish_BattleMapAniPlay()
	{
		bool temp = false;
		if(TempSellFish_frefab != null)
		{
			if(!TempSellFish_frefab.transform.FindChild("Tween_panel").FindChild("Anchor_Center").FindChild("Btn_grp").FindChild("3_positive_btn").gameObject.activeSelf) 
			{
				temp = true;
			}
		}
		
		return temp;
	}


	/// <summary>
	/// Closes only when neither the counting nor the final wait is running. Otherwise it returns
	/// false and the sale continues.
	/// </summary>
	public bool CheckBackKeySellFish()
	{
		bool temp = false;
		if( TempSellFish_frefab != null)  
		{   
			if(!bSellingFishStart && !bSellingFishEnd)
			{
				bSellingFishStart = false;
				bSellingFishEnd = false;
				Popup_SellFish_Panel.Root.SetActive(false);
                SetDestoryPopup( 12 );
				temp =  true;
			}
		}
		
		return temp;
	}

	/// <summary>
	/// Returns true whenever the sell popup exists. While the sell button is still shown, back acts
	/// as pressing it instead of closing.
	/// </summary>
	public bool CheckBackKeySellFish_SelectMap()
	{
		bool temp = false;
		if(TempSellFish_frefab != null)
		{   
			temp = true;
			if(TempSellFish_frefab.transform.FindChild("Tween_panel").FindChild("Anchor_Center").FindChild("Btn_grp").FindChild("3_positive_btn").gameObject.activeSelf) 
			{
				OnClickSellFish(TempSellFish_frefab.transform.FindChild("Tween_panel").FindChild("Anchor_Center").FindChild("Btn_grp").FindChild("3_positive_btn").gameObject);
			}
		}
		
		return temp;
	}

	public void OnClickSellFish (GameObject go)
	{
		switch (go.name) {
		case "3_positive_btn":
			onClickOkSellFish(go);
			break;

		case "2_X_btn":
			CheckBackKeySellFish();
			break;
		}
	}

	/// <summary>
	/// The step is one tenth of the sale, rounded down, with a minimum of 1. A sale of 7 gives 0,
	/// raised to 1, so seven steps. With no fish, counting is skipped and the end wait starts at
	/// once.
	/// </summary>
	void onClickOkSellFish(GameObject go)
	{   
		countCoinValue = saleCoinCount/10;	
		
		if( countCoinValue <= 0)
			countCoinValue = 1; 
		
		bSellingFishStart = true;
		
		if( saleFishCount == 0 )
		{ 
			saleCoinCount = 0;
			bSellingFishStart = false;
			bSellingFishEnd = true;
			timer = 0.0f;
		}
		else
		{
			SoundManager.Instance ().PlaySnd (SoundManager.eSoundIndex.EnterPee, false);

			// Reports the sale amount read from Player.Instance, not from mPlayer.
			RF2UI_Control.instance().facebook_json.Game_Fish_Sell(Player.Instance().FishTanks.TotalFishCost());
			RF2UI_Control.instance ().VFX_GetReward_Coin.ShowEffectSellFish (new Vector3 (go.transform.position.x, go.transform.position.y, 0.0f));
		}
		// Both buttons are hidden in every case, which is what the back-key checks above test for.
		Popup_SellFish_Panel.btn_grp[0].SetActive(false);
		Popup_SellFish_Panel.btn_grp[1].SetActive(false);
	}

	/// <summary>
	/// The max-level check runs before the state check, so at max level popup 19 appears and
	/// nothing is created. State 0 registers popup 15.
	/// </summary>
	public void ShowFishTankUpgrade(int state)
	{
		if(mPlayer.FishTanks.Level >= mPlayer.FishTanks.MaxLevel)
		{
			ShowGeneralPopup(19, PopupType.PB_OK);
			return;
		}

        if (state == 0)
        {
            m_iNextPopup = 15;
            bNextPopup = true;
            CreateUpgrade();
            return;
        }
		
		Popup_Upgrade_Panel.Root.SetActive(true);
		Popup_Upgrade_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_Upgrade_Panel.Tween_scale_panel.PlayForward();
		
		Popup_Upgrade_Panel.text_Label_1.text = RF2UI_Control.instance().m_SourceTextData.GetFishTankLevel(1);
		Popup_Upgrade_Panel.text_Label_2.text = RF2UI_Control.instance().m_SourceTextData.GetFishTankLevel(2);
		
		FishTank fishTanks = mPlayer.FishTanks;
		int level = fishTanks.Level; 
		int max = fishTanks.MaxFishCount;
		int maxNext = fishTanks.MaxFishCountNext;
		int limitGrade = fishTanks.LimitGrade;
		// limitGrade indexes this table and the next entry, so it must be 0 to 5. At limitGrade 2,
		// % becomes C and & becomes B.
		string[] grade = {"E","D","C","B","A","S","SS"}; 
		string text = RF2UI_Control.instance().m_SourceTextData.GetFishTankLevel(3);
		// Level is shown one-based. Level 0 fills # with 1 and * with 2.
		text = text.Replace("#", (level + 1).ToString());
		text = text.Replace("*", (level + 2).ToString());
		text = text.Replace("@", max.ToString());
		text = text.Replace("$", maxNext.ToString());
		text = text.Replace("%", grade[limitGrade]);
		text = text.Replace("&", grade[limitGrade+1]);
		Popup_Upgrade_Panel.text_Label_3.text = text;

		TempUpgrade_frefab.GetComponent<Upgrade_Panel> ().Popup_Upgrade_Panel.m_iTween_FishTankUpgrade.SetGrade(limitGrade+1);
		// fishTank_grp must be at least as long as grade_icon_grp. Only the entries at limitGrade
		// stay active.
		for(int i=0; i< TempUpgrade_frefab.GetComponent<Upgrade_Panel>().Popup_Upgrade_Panel.grade_icon_grp.Length; ++i) {
			if(i != limitGrade) {
				TempUpgrade_frefab.GetComponent<Upgrade_Panel>().Popup_Upgrade_Panel.grade_icon_grp[i].SetActive(false);
				TempUpgrade_frefab.GetComponent<Upgrade_Panel>().Popup_Upgrade_Panel.fishTank_grp[i].SetActive(false);
			} else {
				TempUpgrade_frefab.GetComponent<Upgrade_Panel>().Popup_Upgrade_Panel.grade_icon_grp[i].SetActive(true);
				TempUpgrade_frefab.GetComponent<Upgrade_Panel>().Popup_Upgrade_Panel.fishTank_grp[i].SetActive(true);
			}
		}
		int cost = fishTanks.GetUpgradeCost();
		bool isBucks = fishTanks.GetIsUpgradeBucks();
		
		// Kept so the click handler charges the same cost that is shown.
		cost_fishTank = cost;
		
		if(isBucks == false)
		{
			Popup_Upgrade_Panel.Bucks_Sprite_gob.SetActive(false);
			Popup_Upgrade_Panel.Coins_Sprite_gob.SetActive(true);
			Popup_Upgrade_Panel.Coins_value.text = cost_fishTank + "";
		}
		else
		{
			Popup_Upgrade_Panel.Bucks_Sprite_gob.SetActive(true);
			Popup_Upgrade_Panel.Coins_Sprite_gob.SetActive(false);
			Popup_Upgrade_Panel.Bucks_value.text = cost_fishTank + "";
		}
	}
	
	/// <summary>
	/// Returns true only when the upgrade panel was open and is now closed.
	/// </summary>
	public bool CheckBackKeyUpgradeFishTank()
	{
		bool temp = false;
		if(TempUpgrade_frefab != null)
		{
			if(Popup_Upgrade_Panel.Root.activeSelf)
			{
				Popup_Upgrade_Panel.Root.SetActive(false);
				SetDestoryPopup( 15 );
				temp =  true; 
			}
		}
		
		return temp;
	}
	
	/// <summary>
	/// The coin or bucks choice is read again at click time. Any case that does not end in a
	/// successful charge closes popup 15, including the negative button, 620_positive_btn, a failed
	/// payment and unknown names.
	/// </summary>
	public void OnClickUpgradeFishTank (GameObject go)
	{
		bool reslut = false;

		bool isBucks = mPlayer.FishTanks.GetIsUpgradeBucks();

		switch (go.name) {
		case "2_negative_btn":
			break;
			
		case "2_positive_btn":
			if(isBucks == false)
			{
            // A failed charge also shows popup 27 for coins or popup 4 for bucks before the
            // upgrade popup closes.
            if (mPlayer.Change_Coins_Check( -cost_fishTank ))
					reslut = true;
				else
                ShowGeneralPopup(27, PopupType.PB_YESNO);
			}
			else
			{
            if (mPlayer.Change_Bucks( -cost_fishTank))
					reslut = true;
				else
				ShowGeneralPopup(4, PopupType.PB_YESNO);
			}		
			break;
		case "620_positive_btn":
			break;
		}
		if(reslut == false)
		{
			Popup_Upgrade_Panel.Root.SetActive(false);
			SetDestoryPopup( 15 );
		} else {
			if(isBucks == false) {
				spendCoins.ShowSpendEneryg (new Vector3 (go.transform.position.x, go.transform.position.y, 0.0f));
			} else {
				spendBucks.ShowSpendEneryg (new Vector3 (go.transform.position.x, go.transform.position.y, 0.0f));
			}
			// Both buttons' colliders are disabled so the charge can't be repeated during the
			// delay.
			go.GetComponent<BoxCollider>().enabled = false;
			go.transform.parent.FindChild("2_negative_btn").gameObject.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine (Standby_FishTankUpgrade());
		}
	}

	public void Close_UpgradePopup()
	{
		if (TempUpgrade_frefab != null) {
			Popup_Upgrade_Panel.Root.SetActive(false);
			SetDestoryPopup( 15 );
		}
	}
	
	private IEnumerator Standby_FishTankUpgrade()
	{
		yield return new WaitForSeconds (0.5f);
		// The item id is 1001000 plus the tank level, so level 3 reports 1001003.
		RF2UI_Control.instance ().facebook_json.Equip_Buy_PlayItem (1001000+mPlayer.FishTanks.Level);
		Popup_Upgrade_Panel.Tween_scale_panel.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// State 0 caches the name, info and point for later and registers popup 3.
	/// </summary>
	public void ShowNewQuest(string qName, string qInfo, int point, int state)
	{
        if (state == 0)
        {
            mQuestName = qName;
            mQuestInfo = qInfo;
            mQuestPoint = point;
            m_iNextPopup = 3;
            bNextPopup = true;
            CreateNewQuest();
            return;
        }
			
		Popup_NewQuest_Panel.Root.SetActive(true);
		Popup_NewQuest_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_NewQuest_Panel.Tween_scale_panel.PlayForward();
		
		Popup_NewQuest_Panel.text_Label_1.text = qName;
		Popup_NewQuest_Panel.text_Label_2.text = qInfo;
		
		for(int i = 0; i < Popup_NewQuest_Panel.QuestIcon_grp.Length; i++)
		{
			Popup_NewQuest_Panel.QuestIcon_grp[i].SetActive(false);
		}
		
		// point is one-based. A point of 0, or one past the icon count, throws
		// IndexOutOfRangeException.
		Popup_NewQuest_Panel.QuestIcon_grp[point - 1].SetActive(true);
	}
	
	public void OnClickNewQuest()
	{
		Popup_NewQuest_Panel.Root.SetActive(false);
		IsPopupShow = false;
		SetDestoryPopup( 3 );
	}
	
	/// <summary>
	/// State 0 caches the arguments and registers popup 4. Any other state resets the stamp, stores
	/// the star point and shows the quest.
	/// </summary>
	public void ShowQuestClear(string qName, string qInfo, int point, int state)
	{
        if (state == 0)
        {
            mQuestName = qName;
            mQuestInfo = qInfo;
            mQuestPoint = point;
            m_iNextPopup = 4;
            bNextPopup = true;
            CreateQuestClear();
            return;
        }
			
		// The stamp starts at zero scale each time the popup opens.
		Popup_QuestClear_Panel.Go_CheckStamp_Sprite.transform.localScale = Vector3.zero;

		m_iQuestClearGetStarPoint = point;

		Popup_QuestClear_Panel.Root.SetActive(true);
		Popup_QuestClear_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_QuestClear_Panel.Tween_scale_panel.PlayForward();
		
		Popup_QuestClear_Panel.text_Label_1.text = qName;
		Popup_QuestClear_Panel.text_Label_2.text = qInfo;
		
		// Only the first three icons are hidden, so point must be 1 to 3.
		for(int i = 0; i < 3; i++)
		{
			Popup_QuestClear_Panel.QuestIcon_grp[i].SetActive(false);
		}
		
		Popup_QuestClear_Panel.QuestIcon_grp[point - 1].SetActive(true);
	}
	
	public void OnClickQuestClear()
	{
		Popup_QuestClear_Panel.Root.SetActive(false);
		IsPopupShow = false;
		SetDestoryPopup( 4 );
	}

	/// <summary>
	/// lv is one-based. Level 1 shows "LV.1" and rank name 0, in the font chosen by fontKind.
	/// </summary>
	void SetQuestRankUp_RankLabel(int lv, int fontKind)
	{ 
        Popup_RankUp_Panel.RankLV_Label.text = "LV." + lv;
		Popup_RankUp_Panel.Rank_Label.text = RF2UI_Control.instance ().m_SourceTextData.Get_RankName(lv - 1);
		Popup_RankUp_Panel.RankLV_Label.bitmapFont = RF2UI_Control.instance().Rank_Font[fontKind];
	}

	/// <summary>
	/// Same as SetQuestRankUp_RankLabel, but writes to the higher-rank labels.
	/// </summary>
	void SetQuestRankUp_higher_RankLabel(int lv, int fontKind)
	{ 
        Popup_RankUp_Panel.RankLV_higher_Label.text = "LV." + lv;
		Popup_RankUp_Panel.Rank_higher_Label.text = RF2UI_Control.instance ().m_SourceTextData.Get_RankName(lv - 1);
		Popup_RankUp_Panel.RankLV_higher_Label.bitmapFont = RF2UI_Control.instance().Rank_Font[fontKind];
	}
}
