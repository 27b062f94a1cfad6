/*
 * Runs the successful-catch state. Start closes a running help talk, restores the lure and line,
 * and passes the fish size times 100 to the high-score records. It then prepares the item result
 * panel for fish ids of 900 or more, otherwise the fish panel. Update shows the success screen and
 * result sound once after 0.2 seconds and removes the catch particle after one second; End clears
 * the timer and references.
 */
using UnityEngine;

public class cSystemCatch : GameSystem
{
    GameObject fishObject;
    GameObject lureNode;
    float timer;
    bool isAni = false;

    public override void Start()
    {
        if(HelpMgr.Instance().CheckPlayingTalk(14))
        {
            HelpMgr.Instance().CloseHelp();
        }

        RF2UI_Control.instance().SetTensionValue(0, false);

        LureManager.Instance().EnableLureBody();
        lureNode = LureManager.Instance().lureObject;
        LureManager.Instance().EnableObject();
        FishLineManager.Instance().ResetLinePoint();

        timer = 0f;

        // Example: FishSize 0.35 gives 35, which is added to the stored overall total. The per-map
        // entry, keyed by mapIndex + 1, receives only this fish's value.
        float fishSize = GameData.Instance().FishSize * 100f;
        double totalSize = Support.GetHighScore(((int)DataIndex.PLAYER_HIGH_SCORE));
        totalSize += fishSize;

        Support.UpdateHighScore(((int)DataIndex.PLAYER_HIGH_SCORE), totalSize);
        Support.UpdateHighScore((GameData.Instance().mapIndex + 1), fishSize);

        int fishID = FishManager.Instance().fishId;

        // 보스어종 및 아이템
        if (fishID >= 900)
        {
            RF2UI_Control.instance().CheckNextExp_Item(fishID);
            RF2UI_Control.instance().CreateItemResultPanel();
            RF2UI_Control.instance().RemoveITWeen(RF2UI_Control.instance().BattleResult_grp.Result_Panel_grp[1]);
        }
        else
        {
            RF2UI_Control.instance().CheckNextExp_Fish();
            RF2UI_Control.instance().RemoveITWeen(RF2UI_Control.instance().BattleResult_grp.Result_Panel_grp[0]);
        }

        isAni = false;

        BattleUI.Instance().StopBGMBattle();
        RF2UI_Control.instance().ShowOffSetTheHookSlider();
    }

    public override void Update()
    {
        timer += Time.deltaTime;

        if (timer > 1f)
        {
            ParticleManager.Instance().catchFish.DestroyParticle();            
        }

        // isAni makes the success screen and result sound fire once, on the first frame past 0.2
        // seconds.
        if (timer > 0.2f && !isAni)
        {
            isAni = true;
            RF2UI_Control.instance().ShowSuccessNew();
            BattleUI.Instance().PlaySoundResult();
        }
    }

    public override void End(eState nextState)
    {
        timer = 0;

        if(fishObject != null)
        {
            fishObject = null;
        }

        if (lureNode != null)
        {
            lureNode = null;
        }
    }

    public override void TouchEnded(Touch touch)
    {
    }
}
