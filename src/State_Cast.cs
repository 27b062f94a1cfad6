/*
 * Runs two fishing states as GameSystem subclasses: the cast flight (cSystemCast) and the reel-in
 * that follows (cSystemLure). cSystemCast.Start sets GameData.Distance from the selected line,
 * launches the lure and shows any casting-spot bonus. Its Update then animates the line out at a
 * rate derived from that distance. cSystemLure reads the reel control's rotation each frame and
 * shortens Distance by reel turns times GearRatio. It rolls for bites along the way, and
 * FishSelect decides what is hooked before the state changes to state_Battle; reeling Distance to
 * zero goes to state_Idle instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class cSystemCast : GameSystem
{
    /// <summary>
    /// Time.time when the cast began; Update uses it to switch line point index after 1.5 seconds,
    /// and End zeroes it.
    /// </summary>
    float startTime;
    /// <summary>
    /// Feet shown as the line pays out; grows from 0 in Update and is only displayed, never
    /// compared against Distance.
    /// </summary>
    float castfeet;
    /// <summary>
    /// Set once the lure-shot sound has started so it is not queued again; End clears it for the
    /// next cast.
    /// </summary>
    bool sndPlay = false;

    /// <summary>
    /// Label text indexed by castBonusType, so a spot kind must lie in 0..7 to be shown; entries go
    /// in pairs matching the sprite switch in Start.
    /// </summary>
    string[] castBonusStr = new string[] { "+ 10%", "+ 25%", "+ 20%", "+ 50%", "+ 5%", "+ 15%", "+ 5%", "+ 15%" };
    /// <summary>
    /// Order matters here: CastDistance030 must run before anything reads GameData.Distance, which
    /// Update divides to animate payout and cSystemLure then reels down.
    /// </summary>
    public override void Start()
    {
        var g = GameData.Instance();
        var pl = Player.Instance();

        g.CastDistance030(pl.GetSelectLineData());

        LureManager.Instance().LureShot();
        CameraManager.Instance().TrackingStart();
        BattleUI.Instance().ShowCastPanel(true);

        RF2UI_Control.instance().facebook_json.Game_Start();


        // With the hook-setting option on, the spinning cast-spot marker is frozen and whichever
        // spot kind it rests on becomes the bonus; with it off, the bonus is cleared to -1.
        if (RF2UI_Control.instance().SetTheHookSetting)
        {
            BattleUI.Instance().castSpot.transform.GetChild(0).gameObject.GetComponent<VFX_CastingSpotMgr>().setRotation(false);
            BattleUI.Instance().castBonusType =
                BattleUI.Instance().castSpot.transform.GetChild(0).gameObject.GetComponent<VFX_CastingSpotMgr>().getSelectSpotKind();
            // A kind of -1 means no bonus spot was hit, so no bonus label appears.
            if (BattleUI.Instance().castBonusType > -1)
            {
                Transform tr = BattleUI.Instance().iTween_TXT_Bonus.transform.GetChild(0).GetChild(0);
                tr.FindChild("Bonus_Number").gameObject.GetComponent<UILabel>().text = castBonusStr[BattleUI.Instance().castBonusType];
                // Kinds pair up on one icon each: 0/1 BigFish, 2/3 EXP, 4/5 STR, 6/7 TEN, the
                // second of each pair carrying the larger percentage in castBonusStr.
                switch (BattleUI.Instance().castBonusType) { 
                    case 0:
                    case 1:
                        tr.FindChild("BigFish_sprite").gameObject.SetActive(true);
                        break;
                    case 2:
                    case 3:
                        tr.FindChild("EXP_sprite").gameObject.SetActive(true);
                        break;
                    case 4:
                    case 5:
                        tr.FindChild("STR_sprite").gameObject.SetActive(true);
                        break;
                    case 6:
                    case 7:
                        tr.FindChild("TEN_sprite").gameObject.SetActive(true);
                        break;
                }
                BattleUI.Instance().iTween_TXT_Bonus.SetActive(true);
            }
            BattleUI.Instance().castSpot.transform.GetChild(0).gameObject.GetComponent<VFX_CastingSpotMgr>().IsAllPoint = false;
        }
        else { 
         BattleUI.Instance().castBonusType = -1;
        }

        // Pheromone use turns on buff slot 5 and a fixed +50% popup, independent of the spot bonus
        // above.
        if (pl.UsePeromon)
        {
            RF2UI_Control.instance().Buff_Middle_grp[5].SetActive(true);
            Transform tr = BattleUI.Instance().iTween_TXT_PermonBonus.transform.GetChild(0).GetChild(0);
            tr.FindChild("Bonus_Number").gameObject.GetComponent<UILabel>().text = "+50%";
            BattleUI.Instance().iTween_TXT_PermonBonus.SetActive(true);
        }

        castfeet = 0;
        startTime = Time.time;

        // Counts casts made while a named fish is present; only incremented here.
        if (g.NamedFishAppeared)
        {
            g.NamedFishCount++;
        }

        GameCenterData.fishingCount++; // 내가 낚시한 총 수
        
        GameCenterData.CheckAchievement(); // GameCenter Achievement Check!

        RF2UI_Control.instance().ShowBattleCast();

        // Each cast costs one point of rod and line durability, clamped so a worn item stays at 0
        // rather than going negative.
        pl.GetSelectRodData().CurDuration--;
        pl.GetSelectLineData().CurDuration--;

        if (pl.GetSelectRodData().CurDuration < 1)
            pl.GetSelectRodData().CurDuration = 0;

        if (pl.GetSelectLineData().CurDuration < 1)
            pl.GetSelectLineData().CurDuration = 0;

        NowPlay.Instance.HideFloatiingUI();
    }

    public override void Update()
    {
        // Waits until no other sound is playing before starting the lure-shot sound, then latches
        // sndPlay so it fires once per cast.
        if (!sndPlay)
        {
            if(!SoundManager.Instance().IsPlaySnd())
            {
                SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.LureShot, false);
                sndPlay = true;
            }
        }

        var v = CameraManager.Instance().transform.position;

        // For the first 1.5 seconds the camera position drives line point 2; afterwards it drives
        // point 3.
        if (Time.time - startTime < 1.5f)
        {
            FishLineManager.Instance().SetLinePoint(2, v);
        }
        else
        {
            FishLineManager.Instance().SetLinePoint(3, v);
        }

        // Pays out Distance/2.2 feet per second, so the counter reaches the full distance after
        // about 2.2 seconds: with Distance 44 it climbs 20 per second. Nothing stops it there, so
        // it keeps climbing if the state lasts longer.
        castfeet += Time.deltaTime * GameData.Instance().Distance/2.2f;

        RF2UI_Control.instance().SetLineFeetMeter((int)(castfeet));
        RF2UI_Control.instance().SetLineFeet((int)(GameData.Instance().Distance));
    }

    /// <summary>
    /// Restores the camera, hides the flying lure and clears the per-cast flags so a later Start
    /// begins fresh.
    /// </summary>
    public override void End(eState nextState)
    {
        CameraManager.Instance().CameraReset();
        LureManager.Instance().DisableObject();
        this.sndPlay = false;
        this.startTime = 0;
        RF2UI_Control.instance().ShowBattleCast();
    }
}

public class cSystemLure : GameSystem
{
    /// <summary>
    /// Reel rotation in whole turns (RotateAngle / 360) at the last counted step; Update compares
    /// against it to measure how far the player reeled.
    /// </summary>
    float prevRollCnt;
    /// <summary>
    /// Frames spent without reeling since the last idle bite roll; rolls happen only when it
    /// reaches 5.
    /// </summary>
    int checkFrame = 0;
    /// <summary>
    /// Accumulates frame time until one second passes, then the landing splash is swapped for the
    /// basic particle.
    /// </summary>
    float particleTimer;
    bool particleStart;
    float tutorialTimer;

    /// <summary>
    /// Hides the cast lure, places the lure at the cast distance and syncs the distance readouts.
    /// prevRollCnt is seeded from the current reel angle so rotation from before this state is not
    /// counted as reeling.
    /// </summary>
    public override void Start()
    {
        LureManager.Instance().DisableObject();
        LureManager.Instance().lureCon.SetCastDistance();

        HelpMgr.Instance().StartTalk(HelpMgr.AI_Type.HELP_SHORTCAST);
        
        var ui = BattleUI.Instance();

        ui.ShowUIReel(true);

        RF2UI_Control.instance().SetLineFeetMeter((int)(GameData.Instance().Distance));

        particleTimer = 0;
        particleStart = false;

        prevRollCnt = ui.reelControl.RotateAngle / 360;

        RF2UI_Control.instance().SetLineFeet((int)(GameData.Instance().Distance));
        RF2UI_Control.instance().SetTensionValue(0.0f, false);
        RF2UI_Control.instance().ShowBattleLure();

        // Hides the casting-spot marker that cSystemCast froze, since the cast is over.
        if (RF2UI_Control.instance().SetTheHookSetting)
        {
            BattleUI.Instance().castSpot.transform.GetChild(0).gameObject.SetActive(false);
        }

        RF2UI_Control.instance().SetBuffIcon(-1, true);

        CameraManager.Instance().LookAtLure();
        ui.SetVipAuto();
    }

    /// <summary>
    /// Each frame eases the line point toward the lure and checks the reel. Reeling of at least a
    /// quarter turn shortens Distance and may trigger a bite; sitting still past 20 feet gets a
    /// small periodic bite roll. The early returns also skip the line readout and lure position
    /// updates at the bottom for that frame.
    /// </summary>
    public override void Update()
    {
        if (particleStart == false)
        {
            if (particleTimer < 1)
            {
                particleTimer += Time.deltaTime;
            }
            else
            {
                particleStart = true;
                ParticleManager.Instance().lureFalll.DestroyParticle();
                ParticleManager.Instance().basic.Show();
            }
            
        }

        var ui = BattleUI.Instance().reelControl;
        var g = GameData.Instance();

        var curRollCnt = ui.RotateAngle / 360;

        // Target is the midpoint between lure and rod tip, dropped 0.2 to sag the line; moving 10%
        // of the gap per frame makes it trail smoothly.
        var targetPos = (LureManager.Instance().lureObject.transform.position + RodManager.Instance().rodEdge.position) / 2;
        targetPos.y -= 0.2f;
        FishLineManager.Instance().linePoint.position 
            = Vector3.Lerp(FishLineManager.Instance().linePoint.position, targetPos, 0.1f);

        if (curRollCnt != prevRollCnt)
        {
            checkFrame = 0;

            var angle = curRollCnt - prevRollCnt;

            // Backward rotation is not counted: the baseline is reset so a later forward turn is
            // measured from the new angle.
            if (angle < 0) { prevRollCnt = curRollCnt; return; }
            // Steps under a quarter turn return without moving the baseline, so small deltas
            // accumulate until the total reaches 0.25.
            if (angle < 0.25f) { return; }

            var d = g.Distance;

            // Each turn removes twice the gear ratio: 0.5 turns at GearRatio 5 takes 2 × 0.5 × 5 =
            // 5 off Distance.
            g.Distance = d - 2.0f * angle * g.GearRatio;

            prevRollCnt = curRollCnt;

            // Reaching zero ends the cast with no fish. The bite checks below are skipped this
            // frame.
            if (g.Distance <= 0)
            {
                g.Distance = 0;
                StateManager.Instance().ChangeState(eState.state_Idle);
                return;
            }

            // During the short-cast tutorial a bite only happens once inside ForceCatchDistance,
            // and then every counted reel step tries FishSelect.
            if (HelpMgr.Instance().CheckPlayingTalk(HelpMgr.AI_Type.HELP_SHORTCAST))
            {
                if (g.Distance <= g.ForceCatchDistance)
                {
                    if (FishSelect())
                    {
                        StateManager.Instance().ChangeState(eState.state_Battle);

                        SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.Bite, false);

                        g.BiteDistance = g.Distance;
                    }
                }
            }
            else
            {
                // Outside the tutorial, far from the angler each counted reel step has a
                // 250-in-1000 chance to try for a bite, while inside ForceCatchDistance every step
                // tries.
                if (g.Distance > g.ForceCatchDistance)
                {
                    if (ExtRandom<int>.Chance(250, 1000) == true)
                    {
                        if (FishSelect())
                        {
                            StateManager.Instance().ChangeState(eState.state_Battle);
                            SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.Bite, false);
                            g.BiteDistance = g.Distance;
                        }
                    }
                }
                else
                {
                    if (FishSelect())
                    {
                        StateManager.Instance().ChangeState(eState.state_Battle);
                        SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.Bite, false);
                        g.BiteDistance = g.Distance;
                    }
                }
            }
        }
        else
        {
            // Without reeling, bites are only rolled beyond 20 feet: five frames return early, the
            // sixth rolls a 2-in-1000 chance and resets the counter.
            if (g.Distance > 20)
            {
                if (checkFrame < 5)
                {
                    checkFrame++;
                    return;
                }

                checkFrame = 0;
                if (ExtRandom<int>.Chance(2, 1000) == true)
                {
                    if (FishSelect())
                    {
                        StateManager.Instance().ChangeState(eState.state_Battle);

                        SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.Bite, false);

                        g.BiteDistance = g.Distance;
                    }
                }
            }
        }


        
        

        RF2UI_Control.instance().SetLineFeet((int)(GameData.Instance().Distance));
        RF2UI_Control.instance().SetLineFeetMeter((int)(GameData.Instance().Distance));

        LureManager.Instance().lureCon.SetLurePosition(0, 0f);
    }

    /// <summary>
    /// Going back to casting re-enables the lure and line, and going into battle vibrates when
    /// vibration is set to 1. Every exit hides the cast panel, removes the basic particle and
    /// zeroes prevRollCnt.
    /// </summary>
    public override void End(eState nextState)
    {
        if (nextState == eState.state_Cast)
        {
            LureManager.Instance().EnableObject();
            FishLineManager.Instance().ResetLinePoint();
        }

        if (nextState == eState.state_Battle)
        {
            if(SettingData.Instance().vibration == 1)
                Handheld.Vibrate();
        }
        var ui = BattleUI.Instance();
        
        ui.ShowCastPanel(false);

        ParticleManager.Instance().basic.DestroyParticle();

        prevRollCnt = 0;
    }

    /// <summary>
    /// Picks and spawns what was hooked, returning true when something was chosen. A 0-99 roll
    /// picks a category: items below 5, a boss attempt at 5, a named-fish attempt below 6 + rare
    /// ratio, otherwise a rank from the lure's targetPercentNew table. Boss, named and item picks
    /// return true directly, while rank picks fetch a map fish list and return false when it is
    /// empty or lookup throws.
    /// </summary>
    bool FishSelect()
    {
        var l = Player.Instance().GetSelectLureData();
        var fdm = GlobalData.Instance();
        var map = MapManager.Instance().mapSetting;
        var g = GameData.Instance();

        FishData f = null;

        int kind = 0;

        // Tutorial catch: fish 56's data with fish 0's stats scaled to 60% and level fixed at 3,
        // so the first fight is easy.
        if (HelpMgr.Instance().CheckPlayingTalk(HelpMgr.AI_Type.HELP_SHORTCAST)) 

        {

            FishData TestFish = GlobalData.Instance().GetFishDataFromID(0);
            f = fdm.GetFishDataOriginal(56);
            g.SetFishData(f);

            g.fishData.str = TestFish.str * 0.6f;
            g.fishData.ccStr = TestFish.ccStr * 0.6f;
            g.fishData.hp = TestFish.hp * 0.6f;
            g.fishData.recover = TestFish.recover * 0.6f;
            g.fishData.speed = TestFish.speed * 0.6f;
            g.fishData.guard = TestFish.guard * 0.6f;
            g.fishData.level = 3;
            //물고기 spawn
            FishManager.Instance().StartPos = LureManager.Instance().transform.position;

            FishManager.Instance().SelectFish(g.fishData, LureManager.Instance().transform);
            return true;
        }
        kind = (int)WellRandom.Well512.Next(0, 100);

        var spe = 0;
        var ratio = 0;

        // In battle mode every call counts toward a pity counter; after more than 50 calls the
        // roll is forced to 9, which only reaches the named branch when p exceeds 9.
        if (g.mapMode == RF2Global.GAME_MODE.BATTLE)
        {
            g.NamedFishCheckCount++;
            if (g.NamedFishCheckCount > 50)
            {
                kind = 9;
                g.NamedFishCheckCount = 0;
            }
        }

        var p = 6 + Player.Instance().GetRareRatio();

        if (kind < 5)
        {
            spe = 0;
        }
        else if(kind < 6)
        {
            spe = 1;
        }
        else if(kind < p)
        {
            spe = 2;
        }
        else
        {
            // Scanning from 9 down and overwriting leaves spe at the lowest index whose threshold
            // exceeds kind; if none does, spe stays 0 and is raised to 3, the lowest fish rank.
            for (int i = 9; i >= 0; i--)
		    {
                if(kind < (int)l.targetPercentNew[i])
                {
                    spe = i;
                }
		    }

            if (spe < 3)
            {
                spe = 3;
            }
        }

        switch (spe)
        {
            case 0:
                ItemSelect(0);
                break;

            case 1:
                bool bIsBoss = false;
                // A boss is tried only when entry 8 is below 100. The boss rank is the count of
                // entries below 100 minus 3: six such entries give rank 3.
                if ((int)l.targetPercentNew[8] < 100)
                {
                    int bossRank = 0;
                    for (int i = 0; i < l.targetPercentNew.Length; i++)
                    {
                        if ((int)l.targetPercentNew[i] < 100)
                        {
                            bossRank++;
                        }
                    }
                    bossRank -= 3;

                    var bossList = map.GetBossFishList(bossRank, g.mapIndex, g.mapMode);

                    if (bossList.Count > 0)
                    {
                        bIsBoss = true;

                        int[] bossArr = new int[bossList.Count];

                        bossList.CopyTo(bossArr);

                        int iBossIndex = ExtRandom<int>.Choice(bossArr);
                        f = fdm.GetFishDataOriginal(iBossIndex);
                        g.SetFishData(f);

                        //물고기 spawn
                        FishManager.Instance().StartPos = LureManager.Instance().transform.position;

                        FishManager.Instance().SelectFish(g.fishData, LureManager.Instance().transform);
                    }
                }

                // No boss found: fall back to the first rank whose threshold is exactly 100, so
                // entries 0-5 below 100 give spe 6 and ratio 3. If no entry equals 100, spe stays
                // 1 and the call returns true below.
                if (!bIsBoss)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        if ((int)l.targetPercentNew[i] == 100)
                        {
                            spe = i;
                            break;
                        }
                    }
                    ratio = spe - 3;
                }
                break;

            case 2:
                bool bIsNamed = false;
                // Named fish need battle mode and entry 5 below 100; the rank is derived the same
                // way as the boss rank.
                if (g.mapMode == RF2Global.GAME_MODE.BATTLE && (int)l.targetPercentNew[5] < 100)
                {
                    int namedRank = 0;
                    for (int i = 0; i < l.targetPercentNew.Length; i++)
                    {
                        if ((int)l.targetPercentNew[i] < 100)
                        {
                            namedRank++;
                        }
                    }
                    namedRank -= 3;

                    var namedList = map.GetNamedFishListGlu(namedRank, g.mapIndex);

                    if (namedList.Count > 0)
                    {
                        bIsNamed = true;

                        int[] namedArr = new int[namedList.Count];

                        namedList.CopyTo(namedArr);

                        int iNamedIndex = ExtRandom<int>.Choice(namedArr);
                        f = fdm.GetFishDataOriginal(iNamedIndex);
                        g.SetFishData(f);

                        //물고기 spawn
                        FishManager.Instance().StartPos = LureManager.Instance().transform.position;

                        FishManager.Instance().SelectFish(g.fishData, LureManager.Instance().transform);

                        // A named catch clears the pity counter that can force kind 9.
                        g.NamedFishCheckCount = 0;
                    }
                }

                if (!bIsNamed)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        if ((int)l.targetPercentNew[i] == 100)
                        {
                            spe = i;
                            break;
                        }
                    }
                    ratio = spe - 3;
                }
                break;

            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            
            ratio = spe - 3;
            break;
                
            
        }

        // Categories 0-2 either spawned something above or fell through without reaching the rank
        // lookup, and they return true here.
        if (spe < 3)
        {
            return true;
        }

        try
        {
            var list = map.GetFishListwithRankGlu(ratio, g.mapIndex, g.mapMode);

            if (list != null && list.Count > 0)
            {
                    int[] nArr = new int[list.Count];

                    list.CopyTo(nArr);

                    int iIndex2 = 0;

                    bool bIsMine = false;
                    // In a tournament, 15% of picks become the tournament fish, but only if it
                    // appears in this rank's list.
                    if (RF2UI_Control.instance().m_bIsTournament && WellRandom.Well512.Next(0, 100) < 15)
                    {
                        for (int i = 0; i < nArr.Length; i++)
                        {
                            if (nArr[i] == RF2UI_Control.instance().CurrentTournament.tFIsh)
                            {
                                iIndex2 = RF2UI_Control.instance().CurrentTournament.tFIsh;
                                bIsMine = true;
                                break;
                            }
                        }
                    }

                    if (!bIsMine)
                    {
                        // With a main quest of type 4 active, 20% of picks take the quest's target
                        // fish when the map has one (id 0 or more) and it is in this list;
                        // otherwise a random entry is used.
                        if (RF2UI_Control.instance().rankQuest_Mamanger.GetCurrentMainQuestType() == 4)
                        {
                            int iTargetFish = RF2UI_Control.instance().rankQuest_Mamanger.
                                GetTargetBigFish(GlobalData.Instance().GetMapID(RF2UI_Control.instance().selectMapControl.MapIndex, RF2UI_Control.instance().selectMapControl.CURR_MODE));
                            int iRand = (int)WellRandom.Well512.Next(0, 100);
                            const int iTargetVal = 20;

                            if (iTargetFish >= 0 && iRand < iTargetVal)
                            {
                                bool bSuccess = false;

                                for (int i = 0; i < nArr.Length; i++)
                                {
                                    if (nArr[i] == iTargetFish)
                                        bSuccess = true;
                                }

                                if (bSuccess)
                                    iIndex2 = iTargetFish;
                                else
                                    iIndex2 = ExtRandom<int>.Choice(nArr);
                            }
                            else
                            {
                                iIndex2 = ExtRandom<int>.Choice(nArr);
                            }
                        }
                        else
                        {
                            iIndex2 = ExtRandom<int>.Choice(nArr);
                        }
                    }

                    f = fdm.GetFishDataOriginal(iIndex2);
                    // Unlike the boss and named paths, the rank is passed to SetFishData here.
                    g.SetFishData(f, ratio);

                    //물고기 spawn
                    FishManager.Instance().StartPos = LureManager.Instance().transform.position;

                    FishManager.Instance().SelectFish(g.fishData, LureManager.Instance().transform);

                return true;

            }
        }
        catch 
        {
            Debug.Log("Not FIsh!!!");
        }

        return false;
    }

    /// <summary>
    /// Spawns a non-fish catch. Kind 0 picks an index from C_list with ExtRandom.Choice, and any
    /// other kind uses index 3; this file calls it only with 0.
    /// </summary>
    void ItemSelect(int kind)
    {
        var g = GameData.Instance();
        var fdm = GlobalData.Instance();
        int kname = 0;

        if (kind == 0)
        {



            int[] C_list =
			{
				2,  0,  2,  1,  2,  2,  0,  2,  2,  1,

				0,  2,  0,  1,  0,  2,  1,  2,  0,  1,

				2,  0,  0,  2,  0,  1,  0,  0,  2,  2,

				1,  0,  1,  1,  0,  2,  1,  1,  0,  2,

				2,  0,  0,  0,  0,  0,  2,  0,  2,  0, 

				0,  1,  0,  1,  0,  2,  2,  1,  0,  2,
				
				1
			};

            kname = ExtRandom<int>.Choice(C_list);
        }
        else
        {
           kname = 3;
        }

        FishData f = fdm.GetCatchItemFromIndex(kname);
        int iMapIndex = g.mapIndex;
        // Strength and HP come from the current map's catch item entry, overwriting the item's own
        // values before it is stored and spawned, with level forced to 0.
        RawFishData r = fdm.GetCatchItemDataFromIndex(iMapIndex);

        f.level = 0;
        f.str = r.str;
        f.hp = r.hp;
        g.SetFishData(f);

        //물고기 spawn
        FishManager.Instance().StartPos = LureManager.Instance().transform.position;

        // Items spawn through SelectItem rather than SelectFish.
        FishManager.Instance().SelectItem(f, LureManager.Instance().transform);
    }
}
