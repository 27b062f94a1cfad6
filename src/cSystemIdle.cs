/*
 * Runs the idle phase of a fishing battle until a cast begins. Start resets the battle UI, buffs,
 * the bonus spot and help talks, and End hides the idle windows and clears any pending popup
 * state. Each Update returns early until the battle has started, then does one of these: polls an
 * open popup, raises named-fish or quest states, shows the swipe prompt once the cast delay has
 * passed, or switches to the cast state on a detected cast if energy and equipment allow. The
 * touch handlers turn a long enough upward swipe into StartFishing, whose flag is read on a later
 * Update. CheckEquipment, CheckPopupProcess and BucksUseProc share nPopupState and bPopup to step
 * through the repair and shop popups.
 */
using UnityEngine;

public class cSystemIdle : GameSystem
{
	bool bPopup = false;
	int nPopupState = 0;
	
	bool bCheckNamed = false;
	bool bCheckQuest = false;
	
	bool bIsWaitCast = false;
	
	/// <summary>
	/// Set once when the object is built, using integer division before the float conversion. A
	/// 1080-pixel-high screen gives 216, the upward distance TouchEnded must exceed.
	/// </summary>
	float screenHeight = Screen.height / 5;

	eBucksUse bucksUse = eBucksUse.none;

	float begin_y = 0;
	float yResult = 0;

	public override void Start()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// 서버 에너지 동기화
		RF2UI_Control.instance().facebook_json.Energy_Sync();

		RF2UI_Control UIControl	= RF2UI_Control.instance();
		BattleUI battleUI		= BattleUI.Instance();
		
        // Restarting the delay makes every entry to idle wait fCanCastTimeMax seconds again before
        // swipes count.
        fCanCastTime = 0f;
		
		battleUI.StopBGMSoundAll();
		SoundManager.Instance().StopSnd_ReelWind();

		battleUI.Swpie_prf.renderer.enabled 	= false;
		battleUI.BattleCheck 					= false;
		battleUI.ShowUIReel(false);
		battleUI.SetMsgManager(1 , false);

		GameData data = GameData.Instance();
		if ( data.NamedFishAppeared )
		{
			bCheckNamed = true;
		}
		
		LureManager.Instance().ConnectRodEdge(true);
		ParticleManager.Instance().DestoryAllParticle();
		Fish_Preview.Instance().ShowOffBattleFishOrItem();
		
		UIControl.ShowBattleBase();
		battleUI.Fever_indicator.SetActive(false);

		if ( UIControl.TensionGague_grp.Label_NotEnough.gameObject.activeSelf )
		{
			UIControl.TensionGague_grp.Label_NotEnough.gameObject.SetActive( false );
			UIControl.TensionGague_grp.Label_NotEnough.text = string.Empty;
		}

		FlickActionManager.Instance().FlickActionReset();
		FlickAction flickGauge = battleUI.flickActionUI;
		flickGauge.EndFlickAnim();
		flickGauge.EndFlickGuage();
		
		Player.Instance().TempPowerUpStr = 0;
		battleUI.castBonusType = -1;

		// 보너스
		if ( UIControl.SetTheHookSetting)
		{
			if( battleUI.castSpot != null )
			{
				// Item 411 is spent only when it switches the cast spot to all points. If the spot
				// already has that set, none is consumed.
				if ( Player.Instance().UseFiveColoredSand )
				{
					ItemData itemdata = Player.Instance().Inventory.GetItemDataFromID(411);
					if( itemdata != null && itemdata.Quantity > 0 )  
					{
						if ( !battleUI.castSpot.transform.GetChild(0).gameObject.GetComponent<VFX_CastingSpotMgr>().IsAllPoint )
						{
							battleUI.castSpot.transform.GetChild(0).gameObject.GetComponent<VFX_CastingSpotMgr>().IsAllPoint = true;
							Player.Instance().RemoveItemFromID(411, 1 );
						}
					}
				}
				
				battleUI.castSpot.transform.GetChild( 0 ).gameObject.GetComponent<VFX_CastingSpotMgr>().resetBonusPoint();
				battleUI.castSpot.transform.GetChild( 0 ).gameObject.SetActive( true );
				
				Transform txtSprites = battleUI.iTween_TXT_Bonus.transform.GetChild(0).GetChild(0);
				txtSprites.FindChild("BigFish_sprite").gameObject.SetActive(false);
				txtSprites.FindChild("EXP_sprite").gameObject.SetActive(false);
				txtSprites.FindChild("STR_sprite").gameObject.SetActive(false);
				txtSprites.FindChild("TEN_sprite").gameObject.SetActive(false);
				battleUI.iTween_TXT_Bonus.SetActive(false);
			}

			UIControl.ShowOffSetTheHookSlider();
		}

		battleUI.iTween_TXT_PermonBonus.SetActive(false);

		// 낚시 가이드 퀘스트 초기화
		if ( ! battleUI.Quest_window_grp.gameObject.activeSelf )
		{
			battleUI.Quest_window_grp.gameObject.SetActive(true);
			battleUI.EquipmentWindow_grp.gameObject.SetActive(true);
			Debug.Log("EquipOn:Start");
		}

		// 유휴 상태에서는 낚시 입력을 받아들이도록 콜백 추가
		battleUI.BattleSceneCollder.SetActive(true);
		battleUI.OnRelease_BattleScene();
		
		// 퀘스트 현재 맵 정보
		battleUI.Quest_window_grp.ChangeQuestInfo( UIControl.selectMapControl.MapIndex, UIControl.selectMapControl.CURR_MODE	);

		// 6성 앞주머니
		battleUI.EquipmentWindow_grp.ChangeData();
		
		battleUI.BlockPanel.SetActive(true);
		
		// 생성된 Prefab 제거
		for(int i=0 ; i < UIControl.FishPrf.transform.childCount ;++i)
		{
			// Destroy takes effect at the end of the frame, so childCount does not shrink during
			// the loop and every child is reached.
			Destroy(UIControl.FishPrf.transform.GetChild(i).gameObject);
        }
		UIControl.FishPrf.GetComponent<FishPrf>().makeFishInstance = false;
				
		UIControl.InitMeterFlickAction();
		
		if ( ShopInvenMgr.Instance.IsActive || RechargePurchase.Instance.IsActive)
			RF2UI_Control.instance().SetOffBackground();


		for ( int i = 0 ; i < RF2UI_Control.instance().Buff_Middle_grp.Length ; i++ )
		{
			RF2UI_Control.instance().Buff_Middle_grp[i].SetActive( false	);
		}

		// 카메라 줌 되돌리기
		CameraManager.Instance().ResetLookAtLure();
		bIsWaitCast = false;
		
		RF2UI_Control.instance().TensionGague_grp.QuickItemSlot.TurnOff();

		battleUI.ResetVipAuto();
		
		//에너지바 보이게 세팅
		battleUI.EnergyBarInfo.Show( true );
		
		// 퍼몬 사용 초기화
		Player.Instance().UseOnePeromon = false;
		
		// 럭키지수 사용 초기화
		Player.Instance().UseOneLuckyItem = false;
		
		RF2UI_Control.instance().SetBuffIcon( -1, true );
		
		
		// Advances help talk 1 if it is playing. It then starts talk 2, or talk 7 once 2 is
		// complete, so at most one of those two starts.
		if ( HelpMgr.Instance().CheckPlayingTalk( 1 ) )
			HelpMgr.Instance().NextTalk();
		
		if(!(HelpMgr.Instance().isCompleteHelp[2] ))
		{
			HelpMgr.Instance().StartTalk( 2 );
		}
		else if(!(HelpMgr.Instance().isCompleteHelp[7] ))
		{
			HelpMgr.Instance().StartTalk( 7 );
		}
		
		// Now Play 플로팅 아이콘 활성화
		MonoSingleton<NowPlay>.Instance.ShowFloatingUI() ; 
	}
	
	/// <summary>
	/// fCanCastTime counts seconds toward fCanCastTimeMax. Until it reaches 0.3, touches are
	/// ignored and any pending cast request is dropped.
	/// </summary>
	float fCanCastTime		= 0f;
	float fCanCastTimeMax	= 0.3f;

	bool bSetCastTrue		= false;

    public override void	Update()
	{
		if( false == BattleUI.Instance().IsBattleStart || bIsWaitCast )
			return;
		
		// While a popup opened by CheckEquipment or BucksUseProc is up, the frame only polls its
		// result.
		if (bPopup)
		{
			CheckPopupProcess();
			return;
		}
		
		if ( RF2UI_Control.instance().m_bBlockCheck )
		{
			RF2UI_Control.instance().m_bBlockCheck = false;
		}
			
		if ( bCheckNamed )
		{
			GameData data = GameData.Instance();
			// Checked once per entry to idle. A count of 0 or more than 7 switches to the
			// named-fish state, 1 to 7 does nothing, and the flag is cleared either way.
			if ( data.NamedFishCount > 7 || data.NamedFishCount == 0 )
			{
				StateManager.Instance().ChangeState(eState.state_NamedFishEvent);
			}
			
			bCheckNamed = false;
		}
		
		if ( ( false == Support.B_GLU ) && bCheckQuest )
		{
			StateManager.Instance().ChangeState(eState.state_QuestComplete);
			bCheckQuest = false;
			
			CameraManager.Instance().Pause();
			RodManager.Instance().Pause();
			return;
		}
		
		// While IsEnableEzguiTouchEvent is false or settings are open, begin_y follows the first
		// touch every frame. A later swipe is then measured from where that touch was when this
		// stopped.
		if ( ! RF2UI_Control.instance().IsEnableEzguiTouchEvent() || RF2UI_Control.instance().IsSetting )
		{
			if ( Input.touchCount > 0 )
				begin_y = Input.touches[0].position.y;
		}
		
		if (!HelpMgr.Instance().IsPlayingTalk())
		{
			// 낚시대가 휙휙 이펙트 활성화
			if (BattleUI.Instance().Swpie_prf.activeSelf)
			{
				// The delay only advances while the swipe effect is active and no help talk plays.
				// Once the delay is reached, the still-disabled renderer makes the prompt, the
				// block-panel release and talk 3 happen a single time.
				if (fCanCastTime < fCanCastTimeMax)
				{
					fCanCastTime += Time.deltaTime;
					bSetCastTrue = false;
				}
				else if (BattleUI.Instance().Swpie_prf.renderer.enabled == false)
				{
					BattleUI.Instance().BlockPanel.SetActive(false);
					// 낚시대가 휙휙
					HelpMgr.Instance().StartTalk(3);
					BattleUI.Instance().Swpie_prf.renderer.enabled = true;

					RF2UI_Control.instance().ShowSwipeNew();
				}
			}
		}

		// A StartFishing request is handled on the next Update, which returns afterwards, so
		// CheckCast runs no sooner than the frame after. A request made before the delay elapsed
		// is discarded without arming the rod.
		if ( bSetCastTrue == true )
		{
			bSetCastTrue = false;
			
			if ( fCanCastTime >= fCanCastTimeMax )
				RodManager.Instance().SetCastState( true );
			
			return;
		}
			
		if ( RodManager.Instance().CheckCast() )
		{
			// iPad2에서 Mouse Check 입력이 동시에 들어가는 문제가 발견 -> 무시
			if (Support.B_GLU)
			{
				RodManager.Instance().SetCast();
			}
			
			// Energy is compared as an int with the cost that the selected map's SpendEnergyCode
			// picks from spendEnergy. Below that cost, the cast is refused, scene input is
			// released and the idle state is kept.
			if ( (int)Player.Instance().Energy < RF2UI_Control.instance().spendEnergy[RF2UI_Control.instance().selectMapControl.SpendEnergyCode] )
			{
				BattleUI.Instance().OnRelease_BattleScene();			// 에너지 부족으로 캐스팅이 취소 될 경우 조작방지 해제하기
				
				RF2UI_Control.instance().popup_control.ShowGeneralPopup( 71, RF2UI_Popup_Control.PopupType.PB_YESNO );
			}
			else if ( CheckEquipment() ) // 장비 점검 
			{
				// 캐스팅 
				if( HelpMgr.Instance().CheckPlayingTalk( 3 ) ) //낚시대가 휙휙 캐스팅 도움말 숨김
				{
					HelpMgr.Instance().SetBg(-1, 0);
					HelpMgr.Instance().NextTalk();
				}

				StateManager.Instance().ChangeState(eState.state_Cast);
			}
		}
	}
	
	public override void End(eState nextState)
	{
		BattleUI.Instance().Quest_window_grp.gameObject.SetActive(false);
		BattleUI.Instance().EquipmentWindow_grp.gameObject.SetActive(false);
		
		RF2UI_Control.instance().SetBuffIcon( -1, false );
		
		LureManager.Instance().ConnectRodEdge(false);
		BattleUI.Instance().BackClick = true;
		BattleUI.Instance().BattleCheck = true;
		
		bPopup = false;
		nPopupState = 0;
		
		BattleUI.Instance().EnergyBarInfo.Show( false );
	}
	
	public override void TouchBegin(Touch touch)
	{
		if( fCanCastTime < fCanCastTimeMax || ! HelpMgr.Instance().IsPossSwipe() )
            return;

		begin_y = touch.position.y;
	}
	
	public override void TouchEnded(Touch touch)
	{
		if( fCanCastTime < fCanCastTimeMax || ! HelpMgr.Instance().IsPossSwipe() )
            return;

		if ( RF2UI_Control.instance().IsSetting || ! RF2UI_Control.instance().IsEnableEzguiTouchEvent() )
			return;

		// Unity screen y grows upward, so an upward swipe makes yResult negative. A swipe from 100
		// to 400 gives -300, which beats a 216 threshold and starts fishing. Downward swipes never
		// do.
		yResult = begin_y - touch.position.y;
		if ( -yResult > screenHeight )
			StartFishing();
	}

	/// <summary>
	/// The scene collider is turned off and the scene marked pressed at once, while the rod itself
	/// is armed by Update on a later frame.
	/// </summary>
	public void StartFishing()
	{
		bSetCastTrue = true;

		BattleUI.Instance().BattleSceneCollder.SetActive(false);
		BattleUI.Instance().OnPress_BattleScene();
	}
	
	#region 장비 체크
	/// <summary>
	/// Checks the rod, then the line, then the lures, stops at the first problem, and returns true
	/// only when all pass. Without Support.B_GLU, the rod and line cases offer a repair at cost 5
	/// as nPopupState 1 or 2. With it, a general popup is shown instead, and since bPopup stays
	/// false, Update does not poll.
	/// </summary>
	private bool CheckEquipment()
	{
		Player	player	= Player.Instance();
		
		BattleUI.Instance().BackClick = false;
		
		if( player.GetSelectRodData().CurDuration == 0 )
		{
			if (!Support.B_GLU)
			{
				PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_LONG,PopupWindowUI.ButtonType.PB_YESNO , 9 , 5.ToString());
				nPopupState = 1;
				bPopup		= true;
			}
			else
			{
				BattleUI.Instance().OnRelease_BattleScene();
				RF2UI_Control.instance().popup_control.ShowGeneralPopup( 9, RF2UI_Popup_Control.PopupType.PB_YESNO );
			}
			
			return false;
		}
		else if( player.GetSelectLineData().CurDuration == 0 )
		{
			if (!Support.B_GLU)
			{
				PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_LONG,PopupWindowUI.ButtonType.PB_YESNO , 28 , 5.ToString());
				nPopupState = 2;
				bPopup		= true;
			}
			else
			{
				BattleUI.Instance().OnRelease_BattleScene();
				RF2UI_Control.instance().popup_control.ShowGeneralPopup( 28, RF2UI_Popup_Control.PopupType.PB_YESNO );
			}
			
			return false;
		}
		else if( player.Inventory.GetLureCount() > 0 )
		{
			// With lures owned, having none selected or a selected lure with no quantity left is
			// refused as popup state 6. Owning no lures at all shows a plain OK popup with no
			// popup state.
			if ( player.SelectedLureIndex < 0 || player.GetSelectLureData().Quantity <= 0 )
			{
				if (!Support.B_GLU)
				{
					nPopupState = 6;
					PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK ,38);
					bPopup = true;
				}
				else
				{
					RF2UI_Control.instance().popup_control.ShowGeneralPopup( 38, RF2UI_Popup_Control.PopupType.PB_OK );
				}
				
				return false;
			}
		}
		else	// 보유 루어 갯수가 0일때
		{
			RF2UI_Control.instance().popup_control.ShowGeneralPopup( 38, RF2UI_Popup_Control.PopupType.PB_OK );
			return false;
		}
	
		return true;
	}
	
	private enum eBucksUse
	{
		none = 0,
		instanceRepaierRod,
		instanceRepaierLine,
	};

	/// <summary>
	/// Restores the selected rod or line to full by setting both its current and current-max
	/// durability to its base duration. It then shows confirmation state 4, clears the pending
	/// choice and saves. With nothing pending, it only logs.
	/// </summary>
	private void BucksUseProc()
	{
		Debug.Log("BucksUseProc " + bucksUse );
		if ( bucksUse == eBucksUse.none )
			return;
			
		Player	player		= Player.Instance();
		
		if( bucksUse == eBucksUse.instanceRepaierRod )
		{
			RodData rodData = player.GetSelectRodData();
			rodData.CurDuration = rodData.CurMaxDuration = rodData.duration;

			BattleUI.Instance().BackClick = false;
			nPopupState = 4;
			PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK ,12);

			bPopup		= true;
		}
		else if( bucksUse == eBucksUse.instanceRepaierLine )
		{
			LineData lineData = player.GetSelectLineData();
			lineData.CurDuration = lineData.CurMaxDuration = lineData.duration;

			BattleUI.Instance().BackClick = false;
			nPopupState = 4;
			 PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK ,12);

			bPopup		= true;
		}
		
		bucksUse	= eBucksUse.none;
		
		FileIO.Instance().DataSave();
		
	}
	
	/// <summary>
	/// Polls the popup every frame; any result other than 1 or 2 changes nothing, so polling
	/// continues.
	/// </summary>
	void CheckPopupProcess()
	{
		Player	player		= Player.Instance();
		int Result = PopupManager.Instance().CheckResult();
		
		if ( Result == 2 ) // 아니요
		{
			// Declining a repair offer (states 1 and 2) shows a follow-up OK popup as state 3;
			// declining anything else closes the popup.
			if ( nPopupState == 1 || nPopupState == 2)
			{
				BattleUI.Instance().BackClick = false;
				
				nPopupState = 3;
				PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK ,11);
			}
			else
			{
				BattleUI.Instance().BackClick = true;
				bPopup = false;
			}
		}
		else if( Result == 1 ) // 예
		{
			if( nPopupState == 1 )
			{
				// A repair needs at least 5 Bucks. With fewer, state 5 offers the shop instead,
				// and accepting that offer opens it.
				if( player.Bucks >= 5 )
				{
					// Records the choice; BucksUseProc does the repair.
					bucksUse = eBucksUse.instanceRepaierRod;
					
					bPopup = false;
					BucksUseProc();
				}
				else
				{
					BattleUI.Instance().BackClick = false;
					nPopupState = 5;
					PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_YESNO , 10 , 5.ToString());
				}
			}
			else if( nPopupState == 2 )
			{
				if( player.Bucks >= 5 )
				{
					bucksUse = eBucksUse.instanceRepaierLine;
					
					bPopup = false;
					BucksUseProc();
				}
				else
				{
					BattleUI.Instance().BackClick = false;
					nPopupState = 5;
					PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_YESNO , 10 , 5.ToString());
				}
			}
			else if( nPopupState == 5 )
			{
				BattleUI.Instance().BackClick = true;
				bPopup = false;

				BattleUI.Instance().GoToBucksShop();
			}
			else if ( nPopupState == 6)
			{
				BattleUI.Instance().BackToHarbo();
				BattleUI.Instance().BackClick = true;
				bPopup = false;
			}
			else
			{
				// The OK follow-ups of states 3 and 4 end up here, so accepting only closes the
				// popup and re-enables back clicks.
				BattleUI.Instance().BackClick = true;
				bPopup = false;
			}
		}
	}

	#endregion
}
