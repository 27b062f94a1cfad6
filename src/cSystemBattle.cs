/*
 * Runs the fish fight as a game state with Start, Update and End hooks. Start spends booster and
 * coating items, loads reel-item charges and resets the UI and guard cycle. Each Update turns the
 * change in the reel's rotate angle into turns. It then ends in a catch at zero distance or a
 * failure past the map's snap distance. Otherwise it runs CheckGuard, CheckDistance, CheckTension
 * and CheckFishHP in that order, then the flick or set-the-hook check. These share GameData's
 * distance, tension and fish data with this class's guard, flick, power-mode and reel-chance
 * fields, which End clears.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class cSystemBattle : GameSystem
{
    /// <summary>
    /// Counts up in guard state 0 until crazyCheckTime is reached; in state 2 it holds the
    /// remaining guard duration and counts down.
    /// </summary>
    private float guardTimer;
    /// <summary>
    /// Seconds to wait in guard state 0 before the gauge check starts, drawn per fish level in
    /// ResetCrazy.
    /// </summary>
    private float crazyCheckTime;
    /// <summary>
    /// Guard cycle step: 0 waiting, 1 gauge check, 2 guard active. ResetCrazy sets 99 for
    /// aggressive fish, which matches no branch in CheckGuard, so their cycle never advances.
    /// </summary>
    private int guardState;
    /// <summary>
    /// How many gauge results of 1 the fish may produce in one cycle before ResetCrazy starts a new
    /// wait.
    /// </summary>
    private int crazyComboCount;
    /// <summary>
    /// Last seen reel RotateAngle in degrees, used to turn each frame's rotation into a roll.
    /// </summary>
    private float prevRollCnt;
    private int guardCount;
    /// <summary>
    /// Consecutive frames with tension above the player's maximum. It is reset to 0 on any unReel
    /// or reeling frame that is not above the maximum.
    /// </summary>
    private int maxTensionCnt;
    /// <summary>
    /// Lateral lure direction passed to SetLurePosition, always 1 or 2.
    /// </summary>
    private int fishDir;
    /// <summary>
    /// Frames left before CheckDistance picks a new lure direction.
    /// </summary>
    private int dirChangeCnt;
    /// <summary>
    /// True while the fish guard is active; doubles drift-away distance and reeling tension gain.
    /// </summary>
    private bool guardEnable;
    /// <summary>
    /// True while the flick gauge is on screen; End uses it to decide whether flick UI must be torn
    /// down.
    /// </summary>
    private bool flickEnable;
    /// <summary>
    /// Set after a successful flick or set-the-hook vignette. It zeroes fHP and fREG in
    /// SetFishStatus and cuts unReel tension gain.
    /// </summary>
    private bool powerMode;
    /// <summary>
    /// True during the 1.2 second automatic tension drop paid for with a reel-chance item.
    /// </summary>
    private bool reelChance;
    private int reelChanceFrame;
    private float reelChanceFrameTime;
    /// <summary>
    /// Remaining reel-chance charges, loaded from the inventory quantity in Start and decremented
    /// each time CheckTension spends one.
    /// </summary>
    private int reelChanceCnt;
    private int autoReelCount;
    /// <summary>
    /// Latch so the device vibrates once per entry into the dangerous fish state; it re-arms when
    /// the state value falls to 70 or below.
    /// </summary>
    private bool vibrate;
    private float tutorialReelCount;

    /// <summary>
    /// Set when VIP auto mode pushes tension to 90% of the maximum. It forces the release branch
    /// until tension drops to 30% of the maximum.
    /// </summary>
    private bool vipChance;
    private float vipChanceTime;
    private float vipTension;

    public override void Start()
    {
        Player player = Player.Instance();
        BattleUI battleUI = BattleUI.Instance();

        FishStateManager.Instance().StartState();

        // Flick ratio and maximum flick time each add the lure's bonus to a reel bonus read from
        // the UI controller under indices 2 and 3.
        FlickActionManager.Instance().ExFlickRatio = (float)LureManager.Instance().lureData.flickActionPlus + RF2UI_Control.instance().GetReelPlus(2);
        FlickActionManager.Instance().ExMaxFlickTime = (float)LureManager.Instance().lureData.flickTimePlus + RF2UI_Control.instance().GetReelPlus(3);

        RodManager.Instance().SetRodAnimLevel(1);

        BattleUI.Instance().SetMsgManager(2, true);

        ParticleManager.Instance().fishBite.Show();

        // 릴감아주기 아이템 사용 여부 체크
        if (player.UseReelItem)
        {
            // The whole inventory quantity becomes the charge count; CheckTension spends one per
            // trigger and switches UseReelItem off when the count reaches zero.
            ItemData item = player.Inventory.GetItemDataFromID((int)MasterDataTable.item_effect_category_data.ReelChance);
            reelChanceCnt = item.Quantity;
        }

        // 라인 코팅 아이템 사용 여부 체크
        if (player.UseLineCoating)
        {
            ItemData item = player.Inventory.GetItemDataFromID((int)MasterDataTable.item_battle_category_data.LineCoating);
            // The coating is consumed only when the hook bar is below full, so a full bar keeps
            // the item; after use the bar is set to full.
            if (item != null && item.Quantity > 0 && player.SetTheHookBarValue < 1f)
            {
                player.RemoveItemFromID((int)MasterDataTable.item_battle_category_data.LineCoating, 1);
		
                player.SetTheHookBarValue = 1f;
            }
        }

        // 파워부스터 아이템 체크        
        player.StrengthBooster = false;
        // The flag was cleared just before, so a booster from an earlier battle stays off when the
        // item is absent or its quantity is zero.
        if (player.UseStrengthBooster)
        {
            ItemData item = player.Inventory.GetItemDataFromID((int)MasterDataTable.item_battle_category_data.StrengthBooster);
            if (item != null && item.Quantity > 0)
            {
                player.RemoveItemFromID((int)MasterDataTable.item_battle_category_data.StrengthBooster, 1);
                player.StrengthBooster = true;
            }
        }

        // 텐션부스터 아이템 체크
        player.TensionBooster = false;
        if (player.UseTensionBooster)
        {
            ItemData item = player.Inventory.GetItemDataFromID((int)MasterDataTable.item_effect_category_data.TensionBooster);
            if (item != null && item.Quantity > 0)
            {
                player.RemoveItemFromID((int)MasterDataTable.item_effect_category_data.TensionBooster, 1);
                player.TensionBooster = true;
            }
        }

        autoReelCount = 0;

        // Seeding with the current angle keeps the first Update from counting rotation made before
        // the battle as reeling.
        prevRollCnt = battleUI.reelControl.RotateAngle;

        vibrate = false;

        RF2UI_Control.instance().ShowBattleGauge();
        RF2UI_Control.instance().SetTensionValue(0, false);
        RF2UI_Control.instance().popup_control.m_iPopupState_Battle = 0;

        BattleUI.Instance().PlaySoundBattle();

        SetTheHookMgr.Instance().ResetHook();

        // ResetCrazy reads the fish id and level from GameData, so the fish data must already be
        // set when the battle starts.
        ResetCrazy();
        RF2UI_Control.instance().facebook_json.InitBattleLog();

        // 대어 상태
        vipChance = false;
        vipChanceTime = 0f;
        vipTension = player.Tension * 0.98f;

        // 튜토리얼 하는 중이라면 릴 감게 처리
        if (HelpMgr.Instance().CheckPlayingTalk((int)MasterDataTable.helpTextID.REELING))
        {
            // While the reeling tutorial talk plays, it is advanced and the reel touch is ended.
            // Otherwise the battle talk starts only once the reeling help is complete.
            HelpMgr.Instance().NextTalk();
            BattleUI.Instance().reelControl.TouchEndReel();
        }
        else
        {
            if (HelpMgr.Instance().isCompleteHelp[(int)MasterDataTable.helpTextID.REELING])
            {
                HelpMgr.Instance().StartTalk((int)MasterDataTable.helpTextID.BATTLE);
            }
        }
        powerMode = false;
    }

    public override void Update()
    {
        ReelControl reelControl = BattleUI.Instance().reelControl;
        int reelState = reelControl.ReelState;
        float currRollCnt = reelControl.RotateAngle;
        float roll = 0f;

        // 릴 감은게 끝나면 강제로 unreel 시킴
        if (reelState == 0)
        {
            // A reel state of 0 forces a release every frame, and the same state sends
            // CheckDistance into the drift-away branch.
            reelControl.ReleaseReel();
        }

        // 이전에 저장해둔 prevRollCnt에서 릴이 어느정도 회전했는지 수치를 구함
        if (currRollCnt != prevRollCnt)
        {
            // Example: angle 100 to 280 gives 180 degrees, so roll is 0.5 turns. An unchanged
            // angle leaves roll at 0.
            roll = currRollCnt - prevRollCnt;
            prevRollCnt = currRollCnt;
            roll /= 360f;
        }

        // A negative roll skips the whole frame: no catch or failure check, no distance, tension
        // or HP update, and no flick check.
        if (roll < 0f)
        {
            return;
        }

        RF2UI_Control.instance().facebook_json.BattleLogReeling(roll);

        GameData gameData = GameData.Instance();

        // Reaching zero distance ends the fight as a catch, swaps the bite particle for the catch
        // particle and starts the lift animation.
        if(gameData.Distance <= 0f)
        {
            gameData.Distance = 0f;
            gameData.Tension = 0f;
            StateManager.Instance().ChangeState(eState.state_Catch);

            ParticleManager.Instance().fishBite.DestroyParticle();
            ParticleManager.Instance().catchFish.Show();
            ParticleManager.Instance().catchFish.particleScale(1f);

            LiftAniManager.Instance().ShowFishLift();
            RF2UI_Control.instance().Root_Btn_grp[5].SetActive(false);
        }
        // 머니 - 일정 거리이상이면 라인이 끊어짐
        else if (gameData.Distance > MapManager.Instance().mapSetting.lineSnapDistance)
        {
            // Popup state 1 is the line-cut failure; CheckTension uses state 2 for a rupture.
            RF2UI_Control.instance().popup_control.m_iPopupState_Battle = 1;
            gameData.Tension = 0f;
            RF2UI_Control.instance().facebook_json.BattleLogFailCause((int)MasterDataTable.basis_log_fail_data.LINE_CUT);
            StateManager.Instance().ChangeState(eState.state_Failed);
        }
        else
        {
            // 70m 입질
            if (gameData.Distance > (gameData.BiteDistance + 10f))
            {
                // BiteDistance is moved just past the snap distance, so this branch cannot fire
                // again: any larger distance hits the snap check first.
                RF2UI_Control.instance().TensionGague_grp.QuickItemSlot.TurnOn();
                gameData.BiteDistance = MapManager.Instance().mapSetting.lineSnapDistance + 1f;

                HelpMgr.Instance().StartTalk((int)MasterDataTable.helpTextID.ITEM_CATEGORY_USESLOT);
            }
	
            // CheckGuard may set guardEnable, which the next two checks read this frame.
            // CheckDistance also calls SetFishStatus, refreshing the fish strength, speed and
            // recover values used by CheckTension and CheckFishHP.
            CheckGuard();				// 가디언 체크
            CheckDistance(roll, reelState);		// 거리 체크
            CheckTension(roll, reelState);		// 텐션 체크
            CheckFishHP(roll, reelState);		// 물고기 HP 체크
        }
	
        // SetTheHookSetting picks between gesture-based flick detection and the vignette-driven
        // set-the-hook power mode. This runs even on the frame a catch or failure was triggered
        // above.
        if( !RF2UI_Control.instance().SetTheHookSetting ) CheckFlickAction();			// 플릭액션 체크
        else CheckSetTheHookAction();

        // Line point 2 tracks the lure position every frame.
        FishLineManager.Instance().SetLinePoint(2, LureManager.Instance().transform.position);
    }

    public override void End(eState nextState)
    {
        RF2UI_Control.instance().SetTensionValue(0, false);

        SetTheHookMgr.Instance().EndBattle();
        RF2UI_Control.instance().RestoreSetTheHook();
        // The slider is found by name under the reel UI root, hidden, and then told to switch its
        // set-the-hook display off.
        BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").gameObject.SetActive(false);
        BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").gameObject.GetComponent<BattleSliderEvent>().ShowOFFSetTheHook();
        BattleUI.Instance().ShowUIReel(false);

        BattleUI.Instance().ShowReelIcon(false);

        ParticleManager.Instance().DestoryAllParticle();

        // Flick UI is torn down only when a flick was active, restoring the normal reel colour.
        if (flickEnable)
        {
            if(RF2UI_Control.instance().SetTheHookSetting) RF2UI_Control.instance().ShowOFF_FlickAction();

            FlickAction flickAction = BattleUI.Instance().flickActionUI;

            flickAction.EndFlickAnim();
            flickAction.EndFlickGuage();

            BattleUI.Instance().reelControl.ReelChangeColor((int)MasterDataTable.reelColorType.normal);
        }

        FlickActionManager.Instance().FlickActionReset();

        // Battle-local counters and modes go back to their defaults so the next Start begins from
        // a clean cycle.
        prevRollCnt = 0f;
        guardCount = 0;
        ResetCrazy();

        flickEnable = false;
        powerMode = false;

        // Bug :: 정상치가 3.0일 경우 4.8인 상태에 배틀 -> 폭파 -> 업그레이드 -> 물고기 상세정보 -> 배틀 출격 진입시 방치어업 때로 돌아가도 4.8이 유지됨
        GameData.Instance().Tension = (0);

        // 실패시에 루어와 루어 라인 활성화화지 못해서 로비로 가는 버그 - 거리값이 0이면 즉시 state_Catch로 넘어감.
        if (nextState == eState.state_Failed)
        {
            // On failure the lure, line, fish object and rod animation are restored and the reel
            // wind sound stops; a catch leaves these to the catch state.
            LureManager.Instance().EnableObject();
            FishLineManager.Instance().ResetLinePoint();
            FishManager.Instance().RestFishObject();
            RodManager.Instance().SetRodAnimLevel(2);

            Debug.Log("GameBattle End");

            SoundManager.Instance().StopSnd_ReelWind();
        }

        // Booster flags are cleared here because Start sets them only when an item was actually
        // consumed.
        RF2UI_Control.instance().SetBuffIcon(-1, false);
        Player.Instance().StrengthBooster = false;
        Player.Instance().TensionBooster = false;

        RF2UI_Control.instance().TensionGague_grp.QuickItemSlot.TurnOff();
    }

///////////////////////////////////////
    private float GetCCStr(GameData gameData)
    {
        // Ratio of player power to the fish's recommended strength. Example: power 50 against
        // ccStr 100 gives 0.5, which scales reeling distance and HP damage. Fish ids at or above
        // AGGRESSIVE_FISH always get 1.
        float ratio = Player.Instance().Power / (float)gameData.fishData.ccStr;

        if((int)gameData.fishData.id >= (int)MasterDataTable.fishID.AGGRESSIVE_FISH)
        {
            ratio = 1f; // 공격적인 물고기는 CC를 무시하고 최대 텐션 만큼 올라간다.
        }

        // 추천 파워에 보다 현재 유지력이 낮다면
        if (ratio == 0.0f)
        {
            // When the ratio is exactly 0 it becomes a 0.16 penalty. The not-enough label's text,
            // with ccStr in place of '#', is built only when the label first becomes active.
            if(!RF2UI_Control.instance().TensionGague_grp.Label_NotEnough.gameObject.activeSelf)
            {
                RF2UI_Control.instance().TensionGague_grp.Label_NotEnough.gameObject.SetActive(true);

                string str = RF2UI_Control.instance().m_SourceTextData.Get_RecommendStr();
                str = str.Replace("#", gameData.fishData.ccStr.ToString());

                RF2UI_Control.instance().TensionGague_grp.Label_NotEnough.text = str;
            }
            // 늘어나는 수치에 페널티
            ratio = 0.16f;
        }
        // 추천 파워에 도달했을 때
        else
        {
            // Any nonzero ratio hides the not-enough label and clears its text.
            if(RF2UI_Control.instance().TensionGague_grp.Label_NotEnough.gameObject.activeSelf)
            {
                RF2UI_Control.instance().TensionGague_grp.Label_NotEnough.gameObject.SetActive(false);
                RF2UI_Control.instance().TensionGague_grp.Label_NotEnough.text = string.Empty;
            }
        }

        return ratio;
    }

    private float GetCCStrRelease(GameData gameData)
    {
        // The inverse ratio, used for the fish pulling line out. Example: ccStr 100 against power
        // 50 gives 2, so a weaker player loses line twice as fast. A zero result becomes 0.5.
        float ratio = (float)gameData.fishData.ccStr / Player.Instance().Power;

        if((int)gameData.fishData.id >= (int)MasterDataTable.fishID.AGGRESSIVE_FISH)
        {
            ratio = 1f; // 공격적인 물고기는 CC를 무시하고 최대 텐션 만큼 올라간다.
        }

        if (ratio == 0.0f)
        {
            ratio = 0.5f;
        }

        return ratio;
    }

    private void CheckDistance(float cnt, int state)
    {
        GameData gameData = GameData.Instance();
        LureData lureData = LureManager.Instance().lureData;
        MapSetting mapSetting = MapManager.Instance().mapSetting;

        // Fish status is refreshed first so the speed used in the drift branch matches this
        // frame's fish state.
        SetFishStatus();	// 물고기 상태에 따른 물고기 데이터 변경

        // VIP chance and a zero or negative roll both force the drift-away branch, even while the
        // player holds the reel.
        if (vipChance)
        {
            state = 0;
        }

        if (cnt <= 0f)
        {
            state = 0;
        }

        if (state > 0)
        {
            // Example: roll 0.5 times gearRatio 4 is 2, times a CC ratio of 0.5 gives 1. At half
            // HP, n = 1.5 gives 1.5, and bonuses summing to 0.2 give 1.8. n runs from 1 at full HP
            // to 2 at zero HP.
            float tmpRoll = cnt * mapSetting.gearRatio;
            float exReel = RF2UI_Control.instance().GetReelPlus(4);
            float calcRoll = tmpRoll *  GetCCStr(gameData);

            float n = 2f - (gameData.fishData.hp / (float)(FishManager.Instance().FishData.hp));
            calcRoll *= n;
            calcRoll *= 1f + (float)lureData.reelPerfPlus + exReel;

            // Outside the set-the-hook vignette, a tension gauge below 0.4 halves reeling. Within
            // a tenth of the snap distance, reeling is tripled.
            if (!BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("Reel_Panel").gameObject.GetComponent<VFX_ReelFlickAction>()._isFlickVignette)
            {
                if (RF2UI_Control.instance().TensionGague_grp.Tension_gauge.fillAmount < 0.4f)
                {
                    calcRoll = calcRoll / 2;
                }
            }

            if (gameData.Distance < MapManager.Instance().mapSetting.lineSnapDistance / 10)
            {
                calcRoll *= 3;
            }

            gameData.Distance -= calcRoll;

        }
        // 거리 변화
        else
        {
            // Drift per frame is speed × 0.02 × release ratio. Example: speed 10 with ratio 2
            // gives 0.4.
            float calcRoll = ((float)gameData.fishData.speed * 0.02f) * GetCCStrRelease(gameData);

            if (guardEnable)
            {
                // 가디언 상태면 꾸준하게 가까워짐.
                calcRoll *= 2;
            }

            // While PowerUpDistanceKeepTime is positive, drift is zero and the timer counts down
            // by frame time.
            if (Player.Instance().PowerUpDistanceKeepTime > 0f) {
                calcRoll = 0;
                Player.Instance().PowerUpDistanceKeepTime -= Time.deltaTime;
            }

            // During a reel chance, drift is cut to 30%, and it is not applied at all when
            // Support.B_GLU is set.
            if (reelChance)
            {
                calcRoll *= 0.3f;
                if (!Support.B_GLU) gameData.Distance += (calcRoll);
            }
            else
            {
                // A battle help talk freezes drift. During the reeling or battle tutorial talk,
                // distance is capped at the snap distance, so the line-cut failure cannot trigger.
                if (HelpMgr.Instance().IsTalkInBattle())
                {
                    calcRoll = 0;
                }
                gameData.Distance += (calcRoll);

                //릴감기 도움말 나왔을때
                if (HelpMgr.Instance().CheckPlayingTalk((int)MasterDataTable.helpTextID.REELING) ||
                    HelpMgr.Instance().CheckPlayingTalk((int)MasterDataTable.helpTextID.BATTLE))
                {
                    if(gameData.Distance > MapManager.Instance().mapSetting.lineSnapDistance)
                    {
                        gameData.Distance = MapManager.Instance().mapSetting.lineSnapDistance;
                    }
                }
            }
        }

        // 루어 좌우 이동 수정
        FishStateManager fishStateManager = FishStateManager.Instance();
        // When the counter runs out, a lure collision flips the direction and clears the collision
        // flag. Otherwise a random 1 or 2 is picked. The counter then restarts at 15 to 45 frames.
        if (dirChangeCnt == 0)
        {
            if (LureManager.Instance().lureCon.LureCollision)
            {
                if(fishDir == 1)
                {
                    fishDir = 2;
                }
                else
                {
                    fishDir = 1;
                }
                LureManager.Instance().lureCon.LureCollision = false;
            }
            else
            {
                fishDir = 1 + Mathf.RoundToInt(UnityEngine.Random.value * 100) % 2;
            }

            dirChangeCnt = 15 + (int)(UnityEngine.Random.value * 30);
        }
        else
        {
            --dirChangeCnt;
        }

        float value;

        // Lateral lure speed grows with the fish state value. After the ×1.5 below, it is 0.03
        // above 80, 0.0225 above 60, 0.015 above 30, and 0 otherwise.
        if (fishStateManager.StateValue > 80)
        {
            value = 0.02f;
        }
        else if (fishStateManager.StateValue > 60)
        {
            value = 0.015f;
        }
        else if (fishStateManager.StateValue > 30)
        {
            value = 0.01f;
        }
        else
        {
            value = 0f;
        }
        value *= 1.5f;

        LureManager.Instance().lureCon.SetLurePosition(fishDir, value);

        // Distance is clamped and tension zeroed at the catch point; the line display truncates
        // distance to an integer.
        if (gameData.Distance <= 0f)
        {
            gameData.Distance = 0f;
            gameData.Tension = 0f;
        }

        RF2UI_Control.instance().SetLineFeet((int)GameData.Instance().Distance);
    }

    private void CheckTension(float cnt, int state)
    {
        GameData gameData = GameData.Instance();
        Player player = Player.Instance();
        bool shakeEffect = false;

        // VIP chance overrides the state with 0. It is cleared, with auto-release switched off,
        // once tension falls to 30% of the player's maximum.
        if (vipChance)
        {
            state = 0;
            if (gameData.Tension <= player.Tension * 0.3f)
            {
                vipChance = false;
                BattleUI.Instance().reelControl.SetAutoRelease(false);
            }
        }

        // 릴감기 아이템을 사용해 텐션을 낮출때
        if (reelChance)
        {
            // The reel chance ends after 1.2 seconds of frame time. Frames 1 to 3 each remove 20%
            // of the maximum tension and later frames 5%. Example: with a maximum of 10, three
            // frames take tension down by 6, then by 0.5 per frame.
            ++reelChanceFrame;
            reelChanceFrameTime += Time.deltaTime;

            if (reelChanceFrameTime >= 1.2f)
            {
                reelChance = false;
                reelChanceFrame = 0;       // 푸는 모션은 계산식이 일정하지 않으므로 프레임을 이용해서 푸는 계산식 컨트롤
                reelChanceFrameTime = 0f;

                BattleUI.Instance().ShowReelIcon(false);
            }
            else
            {
                float calc = 0f;

                if (reelChanceFrame < 4)
                {
                    calc = 0.2f;
                }
                else if (reelChanceFrame < 6)
                {
                    calc = 0.05f;
                }
                else
                {
                    calc = 0.05f;
                }

                if (gameData.Tension < 0f)
                {
                    gameData.Tension = 0f;
                }
                else
                {
                    gameData.Tension -= Player.Instance().Tension * calc;
                }
            }
        }
        // 물고기가 텐션을 올리는 상태
        else if (state == (int)MasterDataTable.reelState.unReel)
        {
            // Gain per frame is str/24 × 0.5. Example: str 10 gives about 0.208. Power mode
            // removes 95% of it when ActionValue exceeds 25, otherwise 50%.
            float Tension_Value = 0.041666668f * (float)gameData.fishData.str * 0.5f; // 24프레임에서 0.20f가 올라가도록 설정함.
            if (powerMode)
            {
                if (FlickActionManager.Instance().ActionValue > 25f)
	            {
                    Tension_Value -= Tension_Value * 0.95f;
	            }
                else
                {
                    Tension_Value -= Tension_Value * 0.5f;
                }
            }
            gameData.Tension += Tension_Value;

            // In VIP auto mode, reaching 90% of the maximum starts the VIP release. Otherwise,
            // more than 6 consecutive frames over the maximum either spend a reel-chance charge or
            // fail the battle with a line rupture.
            if (BattleUI.Instance().reelControl.GetVipAuto() && gameData.Tension >= player.Tension * 0.9)
            {
                vipChance = true;
                BattleUI.Instance().reelControl.SetAutoRelease(true);
                SetTheHookMgr.Instance().VipBrokenHook();
            }
            else if (gameData.Tension > player.Tension)
            {
                // Until the base tutorial ends, tension over the maximum is reduced by 1 and the
                // tension help talk starts instead of counting toward failure.
                if (HelpMgr.Instance().IsEndBaseTutorial())
                {
                    maxTensionCnt++;
                    if (maxTensionCnt > 6)
                    {
                        if (player.UseReelItem && autoReelCount < 3) // 릴감기 아이템
                        {
                            reelChance = true;
                            reelChanceFrame = 0;
                            reelChanceFrameTime = 0f;

                            // 아이템 사용
                            player.RemoveItemFromID((int)MasterDataTable.item_effect_category_data.ReelChance, 1);
                            reelChanceCnt -= 1;
                            autoReelCount = 0;

                            // 슬림
                            BattleUI.Instance().ShowReelIcon(true);

                            // 남은 수가 0보다 작거나 같다면 초기화
                            if (reelChanceCnt <= 0)
                            {
                                player.UseReelItem = (false);
                            }

                            RF2UI_Control.instance().facebook_json.BattleLogUseItem408();
                            RF2UI_Control.instance().facebook_json.Game_UseItem_408();
                        }
                        else
                        {
                            RF2UI_Control.instance().popup_control.m_iPopupState_Battle = 2;
                            RF2UI_Control.instance().facebook_json.BattleLogFailCause((int)MasterDataTable.basis_log_fail_data.LINE_RUPTURE);
                            StateManager.Instance().ChangeState(eState.state_Failed);
                            Debug.Log("Failed");
                        }
                    }
                }
                else
                {
                    gameData.Tension--;;
                    HelpMgr.Instance().StartTalk((int)MasterDataTable.helpTextID.TENSION_INIT);
                }
            }
            else
            {
                maxTensionCnt = 0;
            }
        }
        // 유저가 감아들이고 있는 상태
        else if (state == (int)MasterDataTable.reelState.reeling)
        {
            // Reeling gain is str × roll. Example: str 10 and roll 0.05 give 0.5, reduced to 0.4
            // for level 0 or an unfinished tutorial, or to 0.45 for level 1. A zero result falls
            // back to the unReel per-frame rate.
            float Tension_Value = (float)gameData.fishData.str * cnt;

            if ((int)gameData.fishData.level == 0 || HelpMgr.Instance().IsEndBaseTutorial() == false)
            {
                Tension_Value *= 0.8f;
            }
            else if ((int)gameData.fishData.level == 1)
            {
                Tension_Value *= 0.9f;
            }

            if (Tension_Value == 0f) Tension_Value = 0.041666668f * (float)gameData.fishData.str * 0.5f; // 24프레임에서 0.20f가 올라가도록

            if (guardEnable)
            {
                // 가디언 상태면 꾸준하게 물고기 히트
                Tension_Value *= 2;
            }

            gameData.Tension += Tension_Value;

            if (BattleUI.Instance().reelControl.GetVipAuto() && gameData.Tension >= player.Tension * 0.9)
            {
                vipChance = true;
                BattleUI.Instance().reelControl.SetAutoRelease(true);
                SetTheHookMgr.Instance().VipBrokenHook();
            }
            else if (gameData.Tension > player.Tension)
            {
                if (HelpMgr.Instance().IsEndBaseTutorial())
                {
                    maxTensionCnt++;
                    // While reeling, the failure or reel-chance step comes sooner: on the fourth
                    // consecutive frame over the maximum instead of the seventh.
                    if (maxTensionCnt > 3)
                    {
                        if (player.UseReelItem && autoReelCount < 3) // 릴감기 아이템
                        {
                            reelChance = true;
                            reelChanceFrame = 0;
                            reelChanceFrameTime = 0f;

                            // 아이템 사용
                            player.RemoveItemFromID((int)MasterDataTable.item_effect_category_data.ReelChance, 1);
                            reelChanceCnt -= 1;
                            autoReelCount = 0;

                            // 슬림
                            BattleUI.Instance().ShowReelIcon(true);

                            // 남은 수가 0보다 작거나 같다면 초기화
                            if (reelChanceCnt <= 0)
                            {
                                player.UseReelItem = (false);
                            }

                            RF2UI_Control.instance().facebook_json.BattleLogUseItem408();
                            RF2UI_Control.instance().facebook_json.Game_UseItem_408();
                        }
                        else
                        {
                            RF2UI_Control.instance().popup_control.m_iPopupState_Battle = 2;
                            RF2UI_Control.instance().facebook_json.BattleLogFailCause((int)MasterDataTable.basis_log_fail_data.LINE_RUPTURE);
                            StateManager.Instance().ChangeState(eState.state_Failed);
                            Debug.Log("Failed");
                        }
                    }
                }
                else
                {
                    gameData.Tension--;
                    HelpMgr.Instance().StartTalk((int)MasterDataTable.helpTextID.TENSION_INIT);
                }
            }
            else
            {
                maxTensionCnt = 0;
            }

            // The gauge shakes when this frame's roll is at least 0.015 turns, about 5.4 degrees.
            if (cnt >= 0.015f) shakeEffect = true;
        }
        // 기본 텐션 감소
        else
        {

            // Passive decay removes a random fraction of the maximum tension between
            // reduceTensonStart and reduceTensonEnd, raised by 10% during VIP chance, and is
            // floored at 0.
            float calcTensionValue = player.Tension * (gameData.reduceTensonStart + (UnityEngine.Random.value * (gameData.reduceTensonEnd - gameData.reduceTensonStart)));
            if (vipChance)
            {
                calcTensionValue *= 1.1f;
            }

            gameData.Tension -= calcTensionValue;

            if (gameData.Tension <= 0f)
            {
                gameData.Tension = 0f;
            }
        }

        // 텐션조절
        float tempValue = gameData.Tension / player.Tension;
        // tempValue is tension as a fraction of the maximum; both the gauge and the drag-weight UI
        // take it.
        RF2UI_Control.instance().SetTensionValue((tempValue), (shakeEffect));

        // 드래그무게 조절 UI 갱신
        SetTheHookMgr.Instance().checkTention(tempValue);

        // Rod and line lose durability every frame by tension band: none below 0.4, then 0.001,
        // 0.002, 0.003, and 0.005 at 0.9 and above. This is multiplied by level × 2.5, or by 1 for
        // level 0.
        float reduceAmount = 0f;
        float onDamageDivision = (int)gameData.fishData.level * 2.5f;
        if (onDamageDivision == 0)
        {
            onDamageDivision = 1f;
        }
        // 텐션에 따른 장비 감소 수치 UI 갱신

        if (tempValue < 0.4f)
        {
        }
        else if (tempValue < 0.6f)
        {
            reduceAmount = 0.001f;
        }
        else if (tempValue < 0.8f)
        {
            reduceAmount = 0.002f;
        }
        else if (tempValue < 0.9f)
        {
            reduceAmount = 0.003f;
        }
        else
        {
            reduceAmount = 0.005f;
        }

        // Example: level 2 at fraction 0.85 gives 0.003 × 5 = 0.015 off both rod and line this
        // frame.
        reduceAmount = reduceAmount * onDamageDivision;
        player.GetSelectRodData().CurDuration -= reduceAmount;
        player.GetSelectLineData().CurDuration -= reduceAmount;

        // Durability below 1 snaps to 0.
        if (player.GetSelectRodData().CurDuration < 1)
        {
            player.GetSelectRodData().CurDuration = 0;
        }

        if (player.GetSelectLineData().CurDuration < 1)
        {
            player.GetSelectLineData().CurDuration = 0;
        }
    }

    private void CheckFishHP(float cnt, int state)
    {
        GameData gameData = GameData.Instance();
        Player player = Player.Instance();
        // The master fish data supplies the maximum HP used for the clamp at the end.
        FishData fishMasterData = FishManager.Instance().FishData;

        // 물고기 회복 중..
        float calcHp = 0f;

        // 물고기 회복
        if (state == (int)MasterDataTable.reelState.unReel)
        {
            if (ExtRandom<float>.Chance(1, 1000))
            {
                calcHp = 0f * (float)gameData.fishData.recover;
            }

            gameData.fishData.hp += calcHp;
        }
        else if (state == (int)MasterDataTable.reelState.reeling)
        {
            // Damage is power × roll × CC ratio. A 1-in-1000 chance subtracts recover first.
            // Example: power 100, roll 0.5 and ratio 0.5 give 25, and a common fish takes 2/3 of
            // it, about 16.7.
            float cc = GetCCStr(gameData);
            calcHp = player.Power * cnt * cc;

            if (ExtRandom<float>.Chance(1, 1000))
            {
                calcHp -= (float)gameData.fishData.recover;
            }

            float mod = calcHp;
            int level = (int)gameData.fishData.level;
            // Higher levels take smaller shares: 2/3, 3/5, 4/7, 5/9 and 7/13. Levels not listed
            // take the full amount.
            if (level == (int)MasterDataTable.fishLevel.COMMON)
            {
                mod = calcHp * (2f / 3f);
            }
            else if (level == (int)MasterDataTable.fishLevel.UNCOMMON || level == (int)MasterDataTable.fishLevel.RARE)
            {
                mod = calcHp * (3f / 5f);
            }
            else if (level == (int)MasterDataTable.fishLevel.UNIQUE)
            {
                mod = calcHp * (4f / 7f);
            }
            else if (level == (int)MasterDataTable.fishLevel.LEGEND)
            {
                mod = calcHp * (5f / 9f);
            }
            else if (level == (int)MasterDataTable.fishLevel.MYTHIC || level == (int)MasterDataTable.fishLevel.FABLE)
            {
                mod = calcHp * (7f / 13f);
            }

            gameData.fishData.hp -= mod;
        }
        else
        {
            calcHp = 0f * (float)gameData.fishData.recover;

            gameData.fishData.hp += calcHp;
        }

        // HP stays between 0 and the master maximum.
        if (gameData.fishData.hp < 0f)
        {
            gameData.fishData.hp = 0f;
        }
        else if (gameData.fishData.hp > fishMasterData.hp)
        {
            gameData.fishData.hp = fishMasterData.hp;
        }
    }

    ///////////////
    // 물고기 상태에 따른 처리 의존성 코드 정리
    ///////////////
    private void SetFishStatus()
    {
        GameData gameData = GameData.Instance();
        FishData fishMasterData = FishManager.Instance().FishData;
        FishStateManager fishStateManager = FishStateManager.Instance();

        // Lost HP is scaled down for rarer fish, so their strength and speed fall more slowly.
        // Example: max 100 at 40 HP loses 60; a legend counts 36, giving value 0.64, and value
        // never drops below 0.3.
        float minusHP = fishMasterData.hp - gameData.fishData.hp;

        int fishLevel = (int)gameData.fishData.level;

        if (fishLevel == (int)MasterDataTable.fishLevel.FABLE) minusHP *= 0.5f;
        else if (fishLevel == (int)MasterDataTable.fishLevel.MYTHIC) minusHP *= 0.55f;
        else if (fishLevel == (int)MasterDataTable.fishLevel.LEGEND) minusHP *= 0.6f;
        else if (fishLevel == (int)MasterDataTable.fishLevel.UNIQUE) minusHP *= 0.7f;
        else if (fishLevel == (int)MasterDataTable.fishLevel.RARE) minusHP *= 0.8f;
        else if (fishLevel == (int)MasterDataTable.fishLevel.UNCOMMON) minusHP *= 0.9f;

        // 힘 속도 조절
        float value = 1 - (minusHP / fishMasterData.hp);
        if (value < 0.3f) value = 0.3f;
        gameData.fishData.str = (fishMasterData.str * value);
        gameData.fishData.speed = (fishMasterData.speed * value);

        // HP소진상태
        float fHP = (float)((0.001 * fishStateManager.StateValue) * fishStateManager.StateValue - (0.001 * fishStateManager.StateValue) + 1);
        // HP회복상태
        float fREG = (float)((0.0005 * fishStateManager.StateValue) * fishStateManager.StateValue - (0.0005 * fishStateManager.StateValue) + 1);

        // With state value s, fHP = 0.001·s² − 0.001·s + 1 and fREG uses 0.0005; at s = 50 they
        // are 3.45 and 2.225. Power mode zeroes both, so strength, recover and speed all become 0.
        if (powerMode)
        {
            fHP = 0;
            fREG = 0;
        }

        // These assignments replace the str and speed set a few lines above: value is combined
        // with fHP or fREG and with GameData's status multipliers. Speed here uses statusHP.
        gameData.fishData.str = ((fishMasterData.str * value * fHP) * gameData.statusSTR);  // d * (함수) - 힘 계산
        gameData.fishData.recover = (fREG * gameData.statusREG);  // d * (함수 반대) - 회복 계산
        gameData.fishData.speed = ((fishMasterData.speed * value * fREG) * gameData.statusHP);


        // 공격적인 물고기인지 체크
        if ((int)gameData.fishData.id >= (int)MasterDataTable.fishID.AGGRESSIVE_FISH)
        {
            // Aggressive fish ignore the status curves: their strength is 5% of player power, or 0
            // in power mode.
            if (powerMode)
            {
                gameData.fishData.str = 0f;
            }
            else
            {
                gameData.fishData.str = Player.Instance().Power * 0.05f;
            }
        }

        // 상태별 처리 
        if (fishStateManager.StateValue > 70)
        {
            // 70에서 100로 넘어갈 때 
            RF2UI_Control.instance().SetFishStateBlueRed((int)MasterDataTable.FishStatus.Dangerousness);
            // The device vibrates at most once per entry into the state above 70, and only when no
            // sound is playing and vibration is switched on.
            if (!SoundManager.Instance().IsPlaySnd() && SettingData.Instance().vibration == (int)MasterDataTable.vibrationmode.ON && !vibrate)
            {
                Handheld.Vibrate();
                vibrate = true;
            }
        }
        else if (fishStateManager.StateValue > 40)
        {
            // 40에서 70 사이 
            RF2UI_Control.instance().SetFishStateBlueRed((int)MasterDataTable.FishStatus.Aggressive);
            vibrate = false;
        }
        else
        {
            // 0에서 40 사이 
            RF2UI_Control.instance().SetFishStateBlueRed((int)MasterDataTable.FishStatus.Default);
            vibrate = false;
        }

        // The state value, its maximum and both curve factors go to the UI for display.
        RF2UI_Control.instance().SetS1S2(fishStateManager.StateValue, fishStateManager.GetMaxStatus(), fHP, fREG);
    }

    public void ResetCrazy()
    {
        // Returns the guard cycle to waiting and updates the tension bar to match before the
        // fish-specific setup below.
        guardEnable = false;
        guardTimer = 0f;
        guardState = 0;

        RF2UI_Control.instance().SetTensionBarGuard(guardState);

        GameData userData = GameData.Instance();

        // 공격적인 물고기인지 체크
        if ((int)userData.fishData.id >= (int)MasterDataTable.fishID.AGGRESSIVE_FISH)
        {
            // Aggressive fish are parked at 99, which CheckGuard never handles, so they never
            // guard.
            guardState = 99;
        }
        else
        {
            int fishLevel = (int)userData.fishData.level; // 물고기 레벨에 따라서 가디언 확률을 다르게 함.

            crazyComboCount = 1;
            if (fishLevel <= (int)MasterDataTable.fishLevel.UNCOMMON)
            {
                // Range with integer bounds excludes the upper bound. Waits are 3 to 5 seconds up
                // to uncommon, 3 to 4 for rare, 2 to 4 for unique, and 2 to 3 above unique, in 0.2
                // steps.
                crazyCheckTime = 3f + (UnityEngine.Random.Range(0, 11) * 0.2f);
            }
            else if (fishLevel == (int)MasterDataTable.fishLevel.RARE)
            {
                crazyCheckTime = 3f + (UnityEngine.Random.Range(0, 6) * 0.2f);
            }
            else if (fishLevel == (int)MasterDataTable.fishLevel.UNIQUE)
            {
                crazyCheckTime = 2f + (UnityEngine.Random.Range(0, 11) * 0.2f);
            }
            else if (fishLevel > (int)MasterDataTable.fishLevel.UNIQUE)
            {
                crazyCheckTime = 2f + (UnityEngine.Random.Range(0, 6) * 0.2f);
                int rnum = UnityEngine.Random.Range(0, 100);

                // Combo counts above unique: legend has a 50% chance of 2, mythic 60% of 2. Higher
                // levels have 20% of 3 and 50% of 2; the rest stay at 1.
                if (fishLevel == (int)MasterDataTable.fishLevel.LEGEND)
                {
                    if (rnum < 50)
                    {
                        crazyComboCount = 2;
                    }
                }
                else if (fishLevel == (int)MasterDataTable.fishLevel.MYTHIC)
                {
                    if (rnum < 60)
                    {
                        crazyComboCount = 2;
                    }
                }
                else
                {
                    if (rnum < 20)
                    {
                        crazyComboCount = 3;
                    }
                    else if (rnum < 70)
                    {
                        crazyComboCount = 2;
                    }
                }
            }
        }
        // Re-enables button 5, which CheckGuard disables while the gauge check runs.
        RF2UI_Control.instance().Root_Btn_grp[5].collider.enabled = true;
    }

    private void CheckGuard()
    {
        // While the set-the-hook vignette is active, any guard in progress is reset and the cycle
        // is paused. It is also paused until the base tutorial ends.
        if (BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("Reel_Panel").gameObject.GetComponent<VFX_ReelFlickAction>()._isFlickVignette)
        {
            if (guardState > 0)
            {
                ResetCrazy();
            }
            return;
        }
        if (!HelpMgr.Instance().IsEndBaseTutorial()) return;

        if (guardState == 0)
        {
            guardTimer += Time.deltaTime;

            if (guardTimer >= crazyCheckTime)
            {
                // Entering the gauge check disables button 5 and restarts the timer.
                RF2UI_Control.instance().Root_Btn_grp[5].collider.enabled = false;
                FishData fishData = GameData.Instance().fishData;

                guardState = 1;
                RF2UI_Control.instance().SetTensionBarGuard(guardState);
                guardTimer = 0f;
            }
        }
        else if (guardState == 1)       // 게이지 체크 단계
        {
            // Result 2 starts the guard, result 1 spends a combo, and any other result keeps
            // waiting in state 1.
            int guardResult = RF2UI_Control.instance().TensionGague_grp.crazyIndicator.GetState();

            if (guardResult == 2) // 가디언 상태
            {
                // Unless VIP auto is on, the guarding fish regains 20% of its maximum HP, capped
                // at the maximum. The guard then lasts 2 to 3.5 seconds.
                if (!BattleUI.Instance().reelControl.GetVipAuto())
                {
                    float maxHP = FishManager.Instance().FishData.hp;
                    float margin = maxHP * 0.2f;

                    GameData gameData = GameData.Instance();

                    gameData.fishData.hp += margin;
                    if (gameData.fishData.hp >= maxHP) gameData.fishData.hp = maxHP;
                }

                guardTimer = UnityEngine.Random.Range(2f, 3.5f);


                SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.FishGuard);
                guardEnable = true;

                guardState = 2;
                RF2UI_Control.instance().SetTensionBarGuard(guardState);
                RF2UI_Control.instance().Root_Btn_grp[5].collider.enabled = true;
                HelpMgr.Instance().StartTalk((int)MasterDataTable.helpTextID.SPECIALHUNTER);
            }
            else if (guardResult == 1)
            {
                // Once the combo count reaches zero a fresh cycle begins; otherwise the gauge
                // check repeats with a reset timer.
                crazyComboCount -= 1;

                if (crazyComboCount <= 0)
                {
                    ResetCrazy();
                }
                else
                {
                    FishData fishData = GameData.Instance().fishData;

                    guardState = 1;
                    RF2UI_Control.instance().SetTensionBarGuard(guardState);
                    guardTimer = 0f;
                }
            }
        }
        else if (guardState == 2)       // 발동 단계
        {
            // When the guard duration runs out, ResetCrazy clears guardEnable and draws a new
            // wait.
            guardTimer -= Time.deltaTime;

            if (guardTimer <= 0f)
            {
                ResetCrazy();
            }
        }
    }

    private void CheckFlickAction()
    {
        FlickAction flickAction = BattleUI.Instance().flickActionUI;
        FlickActionManager flickActionManager = FlickActionManager.Instance();

        if (flickEnable)
        {
            // Power mode can start only once per active flick. Success switches the reel colour,
            // shows the success effect and counts toward the daily and now-play flick missions.
            if (!powerMode && flickActionManager.CheckFlickMotion()) // 특정 주기로 원형 모션 체크
            {
                flickAction.EndFlickAnim();
                flickActionManager.FlickActionStart();
                powerMode = true;

                BattleUI.Instance().reelControl.ReelChangeColor((int)MasterDataTable.reelColorType.flick);
				BattleUI.Instance().SetMsgManager(1, true);
	
                flickAction.prf_fickchange.gameObject.SetActive(false);
                flickAction.prf_ficksuccess.gameObject.SetActive(true);
                flickAction.prf_ficksuccess.SetFlickSucceEnable();

                RF2UI_Control.instance().mDailyMissionEvent.CheckDailyMission((int)MasterDataTable.missionType.FLICK);
                MonoSingleton<NowPlay>.Instance.ChangeNowPlayMission((int)MasterDataTable.missionWork.FLICK_SUCCESS);
                
                SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.ReelChance);
            }

            // When the manager disables the flick, the gauge and power mode end together.
            // Otherwise the gauge shows ActionValue scaled by 0.01.
            if (!flickActionManager.FlickActionEnable)
            {
                flickAction.EndFlickAnim();
                flickAction.EndFlickGuage();
                flickEnable = false;
                powerMode = false;

                BattleUI.Instance().reelControl.ReelChangeColor((int)MasterDataTable.reelColorType.normal);
            }
            else
            {
                flickAction.SetFlickGaugeValue(flickActionManager.ActionValue * 0.01f);
            }
        }
        else // 비활성
        {
            // No new flick can begin within 30 units of distance.
            if (GameData.Instance().Distance < 30f)
            {
                return;
            }

            if (flickActionManager.CheckFlickAction())
            {
                flickAction.StartFlickAnim();
                flickAction.SetFlickGaugeValue(flickActionManager.ActionValue * 0.01f);
                flickEnable = true;
            }
        }
    }

    private void CheckSetTheHookAction()
    {
        FlickAction flickAction = BattleUI.Instance().flickActionUI;
        FlickActionManager flickActionManager = FlickActionManager.Instance();

        // Nothing happens here unless the vignette is active. Its first active frame enters power
        // mode, advances help talk 14 if it is playing, and resets the hook.
        if (BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("Reel_Panel").gameObject.GetComponent<VFX_ReelFlickAction>()._isFlickVignette)
        {
            if (!powerMode)
            {
                flickEnable = true;
                powerMode = true;

                BattleUI.Instance().reelControl.ReelChangeColor((int)MasterDataTable.reelColorType.flick);

                flickAction.prf_ficksuccess.gameObject.SetActive(true);
                flickAction.prf_ficksuccess.SetFlickSucceEnable();

                RF2UI_Control.instance().mDailyMissionEvent.CheckDailyMission((int)MasterDataTable.missionType.FLICK);
                MonoSingleton<NowPlay>.Instance.ChangeNowPlayMission((int)MasterDataTable.missionWork.FLICK_SUCCESS);
                BattleUI.Instance().PlaySetTheHookExplosion();

                if (HelpMgr.Instance().CheckPlayingTalk(14))
                {
                    HelpMgr.Instance().NextTalk();
                }
                SetTheHookMgr.Instance().ResetHook();
            }
            else
            {
                // Power mode lasts until the manager disables the flick action; the set-the-hook
                // UI is then restored.
                if (!flickActionManager.FlickActionEnable)
                {
                    RF2UI_Control.instance().ShowOFF_FlickAction();

                    flickAction.EndFlickAnim();
                    flickAction.EndFlickGuage();
                    flickEnable = false;
                    powerMode = false;

                    BattleUI.Instance().reelControl.ReelChangeColor((int)MasterDataTable.reelColorType.normal);
                    RF2UI_Control.instance().RestoreSetTheHook();
                }
                else
                {
                    flickAction.SetFlickGaugeValue(flickActionManager.ActionValue * 0.01f);
                }
            }
        }
    }
}
