/*
 * Runs the UI layer of the fishing battle screen. For the first 0.3 seconds Update only counts
 * time. It then registers the object with TouchManager. After that, each frame pulses the
 * reel-chance icon alpha and shows or hides the swipe hint according to game state. Other code
 * calls the public methods to show message groups, play or stop battle and result music, hide and
 * restore the scene around the Gotcha screen, and set up the VIP auto-reel buttons. The pause flag
 * is shared state: Pause and OpenGotcha set it, Resume and CloseGotcha clear it, and while it is
 * set Update does nothing once startup has finished.
 */
using UnityEngine;
using System.Collections.Generic;


public class BattleUI : MonoBehaviour, TouchObject {

	public ReelControl reelControl;
	public FlickAction flickActionUI;
	public GameObject mainUI;
	
	public GameObject CameraPivot;
	public GameObject Swpie_prf;
	public GameObject SetTheHook_grp;
	public GameObject Sucess_grp;
	public GameObject iTween_TXT_FishOn;
	public GameObject iTween_TXT_LineSnapped;
	public GameObject iTween_TXT_MissionStart;
	public GameObject goWarningBoss;
	
	public AudioSource BGM_Battle;
	public AudioSource BGM_Result;
	public AudioSource EFFECT_Explosion;
	
	public GameObject iTween_TXT_Bonus;
	public GameObject iTween_TXT_PermonBonus;

	public QuestPreView Quest_window_grp;
	
	public EquipmentWindow EquipmentWindow_grp;
	public ItemWindow ItemWindow_grp;
	public GameObject View_Grp;
	public GameObject BattleSceneCollder;
	public GameObject[] Vip_Auto;
	
	public InfoEnergyBar EnergyBarInfo;
	
	public GameObject Fever_indicator;
	public GameObject BlockCrazy_indicator;
	public GameObject Touch_indicator;
	
	public GameObject BlockPanel;

	public GameObject castSpot;
	public int castBonusType;
	private VFX_CastingSpotMgr spotMgr;
	private static Dictionary<string, int> adm;
	
	private static BattleUI inst = null;
	
	/// <summary>
	/// Finds the scene's BattleUI on first use and caches it in a static field. If none exists, the
	/// cache stays null and every call searches again.
	/// </summary>
	public static BattleUI Instance(){
		if(inst == null){
			inst = (BattleUI)FindObjectOfType(typeof(BattleUI));
		}
		return inst;
	}
	
	private bool newQuest = false;
	public bool NewQuest {
		get {
			return newQuest;
		}
	}
	
	public bool BattleCheck {
		set { battleCheck = value; }
		get { return battleCheck; }
	}
	
	public bool JustSellFish {
		set;
		get;
	}

	private float startTimer = 0f;
	private bool exMissionSelect = false;
	
	private bool pause = false;
	public bool BackClick {
		get { return bBackClick;}
		set { bBackClick = value;}
	}
	private bool bBackClick = true;
	
	private bool battleStart = false;
	/// <summary>
	/// True only after the 0.3 second start delay has passed and neither the new-quest flag nor the
	/// extra-mission-selection flag is set.
	/// </summary>
	public bool IsBattleStart {
		get {
			return battleStart && !newQuest && !exMissionSelect;
		}
	}
	
	public bool QuickItemOpen {
		get { return bQuickItemOpen;}
	}
	private bool bQuickItemOpen = true;
	
	// start : release effect related code
	private float reelIconAlpha;
	/// <summary>
	/// Set through ShowReelIcon. While it is true, Update swings reelIconAlpha between 0 and 1, and
	/// vel carries the SmoothDamp velocity from frame to frame.
	/// </summary>
	private bool reelChance = false;
	private bool reelIconAniUp = false;
	private float vel = 0.0f;
	// end : release effect related code
	private float asRatio;
	private Vector3 pos, scale;
	
	float 		fPopTime;
	float 		fTime;
	bool		bCanTouch;
	private bool battleCheck = true;
	
	private bool VipAutoDefaultOn = false;

	void Start(){
		SetMsgManager(1, false);
		bCanTouch = false;
		
		// Generation-3 devices other than model 3 raise the main UI by 90 units. On model 2 with
		// the exception flag and an aspect ratio under 1.15, the UI is scaled by that ratio; for
		// example, ratio 1.1 turns a scale of 1.0 into 1.1 on x and y. Every other model-2 case
		// keeps the ratio at 1.0.
		if (GlobalData.Instance().DeviceModel != 3 && (int)GlobalData.Instance().Generation == 3)
		{
			pos = mainUI.transform.position;
			pos.y += 90.0f;
			mainUI.transform.position = pos;
		}
		else if (GlobalData.Instance().DeviceModel == 2)
		{
			asRatio = GlobalData.Instance().AsRatio;
			if (asRatio < 1.15f && GlobalData.Instance().Excetion)
			{
				scale = mainUI.transform.localScale;
				scale.x *= asRatio;
				scale.y *= asRatio;
				mainUI.transform.localScale = scale;
			}
			else
			{
				asRatio = 1.0f;
			}
		}
		reelControl.ReelEnable(false, true);
		
		battleStart = false;

		// 이미 튜토리얼 엔딩을 봤다면 리뷰 카운트 시작
		if(HelpMgr.Instance().IsEndBaseTutorial())
		{
			// Counts battle-scene starts once the base tutorial is finished. At 5 or more, unless
			// the review state is 1, the state is checked and the count goes back to 0, so the
			// check repeats every fifth start.
			GlobalData.Instance().ReViewCount++;

			// 리뷰 활성화 : 적당히 낚시를 한 유저
			if(GlobalData.Instance().ReViewCount >= 5 && GlobalData.Instance().ReViewState != 1)
			{
				GlobalData.Instance().CheckReviewState();
				GlobalData.Instance().ReViewCount = 0;
			}
		}
	}

	void Update(){
		// The startup branch runs before the pause check and returns on every frame, so touches
		// are registered exactly once, on the first frame after 0.3 seconds.
		if(!battleStart){
			startTimer += Time.deltaTime;
			if(startTimer > 0.3f){
				battleStart = true;
				BattleStart();
			}
			return;
		}
		if(pause){ return; }
		// While a Gotcha UI exists, the icon pulse, touch enabling and swipe-hint update are all
		// skipped.
		if(GotchaUI.Instance != null){ return; }
		
		// Ping-pong: SmoothDamp eases toward 1 until above 0.99, then toward 0 until below 0.01.
		// Velocity resets at each turn so the reversal starts from rest.
		if(reelChance){
			if(reelIconAniUp){
				reelIconAlpha = Mathf.SmoothDamp(reelIconAlpha, 1.0f, ref vel, 0.2f);
				if(reelIconAlpha > 0.99f)
				{
					reelIconAniUp = false;
					vel = 0.0f;
				}
			}else{
				reelIconAlpha = Mathf.SmoothDamp(reelIconAlpha, 0.0f, ref vel, 0.2f);
				if(reelIconAlpha < 0.01f)
				{
					reelIconAniUp = true;
					vel = 0.0f;
				}
			}
		}
		
		// The touch handlers ignore input until the first unpaused frame after startup.
		bCanTouch = true;
		
		CheckPivotCamera();
	}
	
	/// <summary>
	/// Swipe prefab (the cast hint cSystemIdle waits for) is shown only in the idle state with touch
	/// events enabled and the setting menu closed; activeSelf checks avoid redundant SetActive calls.
	/// </summary>
	private void CheckPivotCamera(){
		
		if(StateManager.Instance().gameState != eState.state_Idle){			 // 필드상태가 아기면 끄기
			if(Swpie_prf.activeSelf){Swpie_prf.SetActive(false);}
		}else if(!RF2UI_Control.instance().IsEnableEzguiTouchEvent()){		// TIP,몬스터 상점 ,버즈 샾,옵션메뉴 
			if(Swpie_prf.activeSelf){Swpie_prf.SetActive(false);}		
		}else if(RF2UI_Control.instance().IsSetting){						// 메뉴 세팅상태
			if(Swpie_prf.activeSelf){Swpie_prf.SetActive(false);} 
		}else{
			if(!Swpie_prf.activeSelf){Swpie_prf.SetActive(true);}
		}		
	}	

	void BattleStart(){
		TouchManager.AddObject(this , "BattleUI-Start");
	}

	public void BackToHarbo(){		// Go To Harbo Event  
		RF2UI_Control.instance().popup_control.ShowSellFish(enGAME_SEGMENT_TYPE.GST_HARBOR);		
	}
	
	public void GoToBucksShop(){
		// Touches are unregistered before the shop flag is set. The shown code registers them
		// again only in Resume and in the return from settings.
		TouchManager.DeleteObject(this, "BattleUI-GoToBucksShop");	
		
		GameMain.Instance().EnterBucksShop = true;
	}
	
	public void ShowUIReel(bool bShow){
		reelControl.ReelEnable(bShow, true);
	}
	public void ShowCastPanel(bool bShow){ 
		RF2UI_Control.instance().ShowMeterFt(bShow); 
	}
	
	public void ShowReelIcon(bool bShow){
		// With Support.B_ZENMETOR set, the request goes to the auto-release hook effect and the
		// icon pulse is always turned off.
		if(Support.B_ZENMETOR)
		{
			RF2UI_Control.instance().SetAutoReleaseHookEffect(bShow);
			bShow = false;
		}

		if(bShow){
			// Showing the icon restarts the pulse from alpha 0, rising.
			reelChance = true;
			reelIconAniUp = true;
			reelIconAlpha = 0.0f;
			vel = 0.0f;
		}else{
			reelChance = false;
		}
	}
	
	public void TouchBegin(Touch touch){
		if(!bCanTouch){return;}	
	}
	
	public void TouchMoved(Touch touch){
		if(!bCanTouch){return;}										// TIP,몬스터 상점 ,버즈 샾,옵션메뉴 
		
		TouchEnded(touch);
	}
	
	public void TouchEnded(Touch touch){
		if(!bCanTouch){return;}
	}
	
	public void Pause(bool isHelp){
		pause = true;
		
		// ReelEnable receives the negation of isHelp, so a help pause passes false twice. Resume
		// always passes true, true.
		reelControl.ReelEnable(false, !isHelp);
		TouchManager.DeleteObject(this, "BattleUI-Pause");
		
		SoundManager.Instance().StopSnd();
	}
	
	public void OpenGotcha(){
		// Besides hiding the scene, this also hides the swipe hint. CloseGotcha does not restore
		// the hint; CheckPivotCamera brings it back on a later Update, once no Gotcha UI exists.
		pause = true;
		setOffBattleScene();
		Swpie_prf.SetActive(false);
		BattleSceneCollder.SetActive(false);
	}
	
	public void CloseGotcha(){
		pause = false;
		setOnBattleScene();
		BattleSceneCollder.SetActive(true);
	}
	
	public void Resume(bool isHelp){
		pause = false;
		reelControl.ReelEnable(true, true);
		TouchManager.AddObject(this , "BattleUI-Resume");
	}	
	
	public void BattleUI_BackBTN(){ //Back To Harbor 
		// With an empty fish tank the game goes straight to map selection. Otherwise it asks with
		// yes/no popup 20 and clears JustSellFish first.
		if(Player.Instance().FishTanks.GetFishCount() == 0)
		{
			GameMain.Instance().ChangeScene(GameMain.SceneNum.MapSelect);
		}else{
			JustSellFish = false;
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(20, RF2UI_Popup_Control.PopupType.PB_YESNO);	
		}
	}
	
	public void BattleUI_PauseBTN(){
		// 줄끊김 or 게임오버 상황에서 일시정지버튼이 눌리지 않아야 한다.------------------------------------------
		if(StateManager.Instance().gameState == eState.state_Failed){ return; }
		if(StateManager.Instance().gameState == eState.state_Battle)
		{			
			// Pause is refused in battle once the distance is within 1 unit of the line-snap
			// distance; for example, with a snap distance of 100 it is blocked from 99 upward.
			if(GameData.Instance().Distance >= MapManager.Instance().mapSetting.lineSnapDistance -1f){ return; }
		}
		//---------------------------------------------------------------------------------------------------------

		RF2UI_Control.instance().popup_control.pause_show_state = 0;
		
		StateManager.Instance().SavedChangeState(eState.state_Pause);
	}

public void BattleUI_showOFF_Setting(){
	// Returning from settings moves this object back to its local origin and registers touches
	// again.
	transform.localPosition = new Vector3(0, 0f, 0f);
	TouchManager.AddObject(this, "BattleUI-Setting->BattleUI");
}
	public void SetMsgManager(int kind, bool bShow){
		// kind selects the message group, and other values do nothing. Kind 1 always hides the
		// set-the-hook group, whatever bShow is.
		switch (kind){
			case 0:				// Set the hook?
				SetTheHook_grp.SetActive(bShow);
			break;
			
			case 1:				// Good Shot!
				Sucess_grp.SetActive(bShow);
				SetTheHook_grp.SetActive(false);
			break;
			
			case 2:				// Got a Fish On
				iTween_TXT_FishOn.SetActive(bShow);
				if(!bShow){
					goWarningBoss.SetActive(bShow);
				}else{
					GameData data = GameData.Instance();
					// The boss warning appears only for fish ids from 700 up to 899; for example,
					// id 750 shows it and id 900 does not. Hiding message 2 always hides the
					// warning.
					if ((int)data.fishData.id >= 700 && (int)data.fishData.id < 900){
						goWarningBoss.SetActive(true);
					}
				}
			break;
			
			case 3:				// Line Snapped!
				iTween_TXT_LineSnapped.SetActive(bShow);
			break;
			
			case 4:				// Mision Start!
				iTween_TXT_MissionStart.SetActive(bShow);
			break;
		}
	}

	// EFFECT SOUND----------------------------------------
	public void PlaySetTheHookExplosion(){
		// Every sound method except StopBGMSoundAll returns at once when SetTheHookSetting is off.
		// Volume is read from SettingData on each play.
		if(!RF2UI_Control.instance().SetTheHookSetting){ return; }
		
		EFFECT_Explosion.volume = SettingData.Instance().soundVolume;
		EFFECT_Explosion.Play();
	}
	public void PlaySoundBattleSetVolume(float mValue) {
		if(!RF2UI_Control.instance().SetTheHookSetting){ return; }
		
		if(BGM_Battle.isPlaying)
		{
			// Volume is the music setting times mValue; for example, 0.8 × 0.5 gives 0.4. Nothing
			// changes if battle music is not playing.
			BGM_Battle.volume = SettingData.Instance().musicVolume * mValue;
		}
	}
	// BGM SOUND-------------------------------------------
	public void PlaySoundBattle(){
		if(!RF2UI_Control.instance().SetTheHookSetting){ return; }
		BGM_Battle.volume = SettingData.Instance().musicVolume;
		BGM_Battle.Play();
		// Starting battle music stops the result music, but PlaySoundResult leaves battle music
		// running.
		BGM_Result.Stop();
	}
	
	public void PlaySoundResult(){
		if(!RF2UI_Control.instance().SetTheHookSetting){ return; }
		BGM_Result.volume = SettingData.Instance().musicVolume;
		BGM_Result.Play();		
	}
	
	public void StopBGMSoundAll(){
		// No setting check here, so both tracks stop regardless of SetTheHookSetting.
		if(BGM_Battle.isPlaying)
		{
			BGM_Battle.Stop();
		}
		if(BGM_Result.isPlaying)
		{
			BGM_Result.Stop();
		}
	}
	
	public void StopBGMBattle(){
		if(!RF2UI_Control.instance().SetTheHookSetting){ return; }
				
		BGM_Battle.Stop();
	}

	public void setOffBattleScene(){
		// This and setOnBattleScene do nothing while m_bRechargeFromFail is set. Otherwise this
		// hides the camera pivot, map, quest, equipment and item windows, the energy bar and the
		// first three buff icon groups.
		if(RF2UI_Control.instance().m_bRechargeFromFail){return;}
		
		Debug.Log("setOffBattleScene");
 
		CameraPivot.SetActive(false);
		MapManager.Instance().gameObject.SetActive(false);
		Quest_window_grp.gameObject.SetActive(false);
		
		EquipmentWindow_grp.gameObject.SetActive(false);
		ItemWindow_grp.gameObject.SetActive(false);
		
		EnergyBarInfo.Show(false);
		RF2UI_Control.instance().BuffIconView_Grp[0].Show(false, false);
		RF2UI_Control.instance().BuffIconView_Grp[1].Show(false, false);
		RF2UI_Control.instance().BuffIconView_Grp[2].Show(false, false);
	}
	
	public void setOnBattleScene(){
		if(RF2UI_Control.instance().m_bRechargeFromFail){return;}
		
		CameraPivot.SetActive(true);
		MapManager.Instance().gameObject.SetActive(true);
		
		// Quest, equipment and energy panels return only in the idle state (cSystemIdle shows them);
		// the item window stays hidden.
		if(StateManager.Instance().gameState == eState.state_Idle){  
			Quest_window_grp.gameObject.SetActive(true);
			EquipmentWindow_grp.gameObject.SetActive(true);
			EnergyBarInfo.Show(true);
		}
		
		// Brings back the view group in case OnPress_BattleScene left it hidden.
		if(!View_Grp.activeSelf){
			View_Grp.SetActive(true);
		}
		
		// The lure's linear and angular velocity are both cleared when the scene comes back.
		LureManager.Instance().gameObject.rigidbody.velocity = Vector3.zero;
		LureManager.Instance().gameObject.rigidbody.angularVelocity = Vector3.zero;

		RF2UI_Control.instance().SetBuffIcon(-1, true);
	}
	
	public void OnPress_BattleScene(){
		// Pairs with OnRelease_BattleScene: pressing hides the view group and quest window, and
		// releasing shows them again.
		View_Grp.SetActive(false);
		Quest_window_grp.gameObject.SetActive(false);
	}
	
	public void OnRelease_BattleScene(){
		View_Grp.SetActive(true);
		Quest_window_grp.gameObject.SetActive(true);
	}
	//////////////////////////////////
	// set Vip Auto Button UI for Battle
	public void ResetVipAuto(){
		// Vip_Auto needs at least three entries: [0] is the group, [1] is shown while auto is off,
		// and [2] while it is on.
		Vip_Auto[0].SetActive(false);
		reelControl.VipAutoOnOff(false);
	}
	
	public void SetVipAuto(){
		// Reads the saved preference. Non-VIP players get the group hidden and reel auto off, and
		// the saved preference is left unchanged.
		VipAutoDefaultOn = RF2UI_Control.instance().MemberShipGrp.SetAutoOn;
		if(Player.Instance().IsTotalVIP){
			Vip_Auto[0].SetActive(true);
			Vip_Auto[1].SetActive(!VipAutoDefaultOn);
			Vip_Auto[2].SetActive(VipAutoDefaultOn);
			reelControl.VipAutoOnOff(VipAutoDefaultOn);
		}else{
			Vip_Auto[0].SetActive(false);
			reelControl.VipAutoOnOff(false);
		}
	}
	
	public void OnClickVipAuto(GameObject go){
		// Chooses by the clicked object's name, and unknown names are ignored. Each case swaps the
		// visible button, sets reel auto and saves the choice.
		switch(go.name){
		case "102_Auto_Off":
			Vip_Auto[1].SetActive(false);
			Vip_Auto[2].SetActive(true);
			reelControl.VipAutoOnOff(true);
			RF2UI_Control.instance().MemberShipGrp.SetAutoOn = true;
			break;
		case "102_Auto_On":
			Vip_Auto[1].SetActive(true);
			Vip_Auto[2].SetActive(false);
			reelControl.VipAutoOnOff(false);
			RF2UI_Control.instance().MemberShipGrp.SetAutoOn = false;
			break;
		}
	}
	
	public void FinishBossWarning(){
		goWarningBoss.SetActive(false);
	}
}
