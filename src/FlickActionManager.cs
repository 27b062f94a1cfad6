using System;
using UnityEngine;

/// <summary>
/// Runs the random shake-charge window, its cooldown and per-round limit, the power mode and the
/// gauge value (0 to 100) that the UI reads.
/// </summary>
public class FlickActionManager : MonoBehaviour
{

    private static FlickActionManager inst = null;

    public float flickRatio = 0.01f; // 차지 될 확률 1%
    float exFlickRatio;				// 확률 증가치, 미슐랭아이템에서 사용
    public float maxFlickTime = 1.0f;	// 차지 되는 시간
    float flickTimer;       	// 실제 차지 될 시간
    float flickTimerPowerMode;		// 차지 되는 시간 (파워모드)
    float flickTimerUpdate;			// 실제 차지 될 시간 계산용
    float exMaxFlickTime;			// 차지 되는 시간 플러스, 미슐랭아이템에서 사용

    public int flickCoolTime = 300; // 5초 쿨타임
    int curCoolTime;		// 5초 에서 감소해감

    public int maxFlickCount = 3; // 최대 3번 차지 가능
    int curFlickCount;

    float timer;        // 흐르는 시간 카운터

    float actionValue;      // 0 ~ 100에 달할때까지 타이머 진행

    float actionDelta;
    float helpAddTime;
    Vector3 lastAcceleration = Vector3.zero; // 최근 입력값과의 차이로 "shake" 감지

    bool bFlickAction;		// 플리킹 시작
    [NonSerialized]
    public bool bFlickAction_Before;// 미리보기체크용

    bool bPowerMode;        // 파워 모드에 관한 기능 실행
    bool bGauageUp;			// 올라가는 게이지
    bool pause;

    #region [ 인스턴스 ]

    /// <summary>
    /// Looks the component up once and caches it; returns null if none exists in the scene.
    /// </summary>
    public static FlickActionManager Instance()
    {
        if (inst == null)
        {
            inst = FindObjectOfType(typeof(FlickActionManager)) as FlickActionManager;
        }

        return inst;
    }
    #endregion [ 인스턴스 ]

    #region [ 등록정보 ]

    public float FlickRatio
    {
        get { return flickRatio; }
        set { flickRatio = value; }
    }

    public float ExFlickRatio
    {
        set { exFlickRatio = value; }
    }

    public float ExMaxFlickTime
    {
        set { exMaxFlickTime = value; }
    }

    public float FlickTimer
    {
        get { return flickTimer; }
        set { flickTimer = value; }
    }

    public float MaxFlickTime
    {
        get { return maxFlickTime; }
        set { maxFlickTime = value; }
    }

    public float ActionValue
    {
        get { return actionValue; }
    }

    public bool FlickActionEnable
    {
        get { return bFlickAction; }
    }

    public int FlickCoolTime
    {
        get { return curCoolTime; }
    }

    public int FlickCount
    {
        get { return curFlickCount; }
    }

    public bool PowerMode
    {
        get { return bPowerMode; }
    }
    #endregion [ 등록정보 ]

    #region [ 모노 ]
    void Start()
    {

    }

    void Update()
    {

        // While paused, updates still run when talk 14 is playing, so the gauge keeps moving
        // during that help talk.
        if(pause == true)
        {
                if (HelpMgr.Instance().CheckPlayingTalk(14) == false)
                {
                    return;
                }
        }

        if (bFlickAction_Before == true)
        {
            return;
        }

        // The cooldown counts frames, not seconds: 300 is 5 seconds only at 60 fps.
        if (curCoolTime > 0) // 쿨타임 감소
        {
            curCoolTime--;
            return;
        }

        if (bFlickAction)
        {
            if (bPowerMode)
            {
                flickTimerUpdate = flickTimerPowerMode;
            }
            else
            {
                flickTimerUpdate = flickTimer;
            }

                // Time freezes while talk 14 plays. Any helpAddTime is used up before the timer
                // moves again.
                if (HelpMgr.Instance().CheckPlayingTalk(14) == false)
                {
                    float deltaTime = Time.deltaTime;	// 초당 증가되지 않고 실제 시간만큼만 증가

                    if (helpAddTime > 0)
                        helpAddTime -= deltaTime;
                    else
                        timer += deltaTime;         // 타이머를 시간에 따라증가
                }
            // Percent of the window elapsed, e.g. timer 0.5 of a 2 second window gives 25.
            actionDelta = 100.0f * timer / flickTimerUpdate;

            // When the window ends, state clears and the cooldown restarts. The gauge below still
            // uses this frame's actionDelta.
            if (timer >= flickTimerUpdate)
            {
                bFlickAction = false;
                bPowerMode = false;

                timer = 0;
                flickTimerUpdate = 0f;
                flickTimerPowerMode = 0f;
                flickTimer = 0;
                curCoolTime = flickCoolTime;

                Player.Instance().UseOneLuckyItem = false;				// 미슐랭 사용 제한 풀기

                RF2UI_Control.instance().SetBuffIcon(1, true);		// 게이지 게두리 다시 뛰우기
                RF2UI_Control.instance().Buff_Middle_grp[6].SetActive(false);	// 미슐랭 상자 이미지 끄기
            }

            // 파워모드 사용하면 게이지 상승
            if (bGauageUp)
            {
                // Rising gauge: it stops at 100 and then switches to draining.
                actionValue = actionDelta;
                if (actionValue > 100)
                {
                    actionValue = 100;
                    bGauageUp = false;
                }
            }
            // 파워모드 지속됨
            else
            {
                // Draining gauge, e.g. actionDelta 25 leaves 75.
                actionValue = 100.0f - actionDelta;
                if (actionValue < 0)
                    actionValue = 0;
            }
        }
    }
    #endregion [ 모노 ]

    public float GetPowerModeTime() { // 파워모드 진행 시간 반환
        // Reaches 1 after a third of the window, e.g. timer 1 of 3 seconds.
        float t = timer * 3.0f / flickTimerUpdate;
        if (t >= 1.0f)
            t = 1.0f;

        return t;
    }

    public bool CheckFlickAction()      // 플리킹 차지 시작할지 락을걸줍니다
    {
        Player player = Player.Instance();

        // Overwritten on every call, so the inspector value of maxFlickCount has no effect here.
        if(player.UseOneLuckyItem == true)	// 미슐랭 아이템 사용시 증가
        {
            maxFlickCount = 5;
        }
        else
        {
            maxFlickCount = 3;
        }
        
        if(bFlickAction || curCoolTime > 0 || curFlickCount >= maxFlickCount)
        {
            return false;
        }

        // e.g. flickRatio 0.01 and exFlickRatio 0.5 give 0.015; the lucky item adds 0.005 for
        // 0.02.
        float refRate = flickRatio + flickRatio * exFlickRatio;

        if (player.UseOneLuckyItem == true)		// 미슐랭 아이템 사용시 증가
            refRate += flickRatio * 0.5f;

        if (UnityEngine.Random.value < refRate)
        {
            bFlickAction = true;
            flickTimer = maxFlickTime;

            if(player.UseOneLuckyItem == true)	// 미슐랭 아이템 사용시 증가
                flickTimer *= 2.0f;

            flickTimer += exMaxFlickTime + RF2UI_Control.instance().GetReelPlus(3);

            // Truncated to whole seconds, e.g. 2.5 * 1.5 = 3.75 becomes 3.
            flickTimerPowerMode = (float)Math.Truncate(flickTimer * 1.5f);// 파워모드 범위는 약간 넓게 잡기

            timer = 0f;
            actionValue = 100f; // 100에서부터 감소

            bGauageUp = false;

            lastAcceleration = Input.acceleration; // shake를 감지하기 위해 최신값으로 갱신            

            curFlickCount++;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Preview stops Update at its early return, so the gauge stays at 100. Here exMaxFlickTime is
    /// added after truncation and no reel bonus applies.
    /// </summary>
    public void SetFlickActionNew()     // 미리보기용 플리킹 차지 시작
    {
        Player player = Player.Instance();
        bFlickAction_Before = true;
        bFlickAction = true;
        flickTimer = maxFlickTime;
        if (player.UseOneLuckyItem == true)
            flickTimer *= 2.0f;

        flickTimerPowerMode = (float)Math.Truncate(flickTimer * 1.5f);// 파워모드 범위는 약간 넓게 잡기
        flickTimerPowerMode += exMaxFlickTime;

        timer = 0f;
        actionValue = 100f; // 100에서부터 감소

        bGauageUp = false;

        lastAcceleration = Input.acceleration; // shake를 감지하기 위해 최신값으로 갱신   
    }

    public bool CheckFlickMotion()  //입력
    {
        Vector3 curAccel = Input.acceleration;
        float   deltaTime = Time.deltaTime;

        // The change since the last sample divided by frame time gives a rate per second. Every
        // start refreshes lastAcceleration so a stale sample cannot look like a shake.
        float xDelta = (lastAcceleration.x - curAccel.x) / deltaTime;
        float yDelta = (lastAcceleration.y - curAccel.y) / deltaTime;
        float zDelta = (lastAcceleration.z - curAccel.z) / deltaTime;

        // Stored before the early return so the next frame always compares against this one.
        lastAcceleration = curAccel;

        Vector3 actionDir = new Vector3(xDelta, yDelta, zDelta);
        float mg = actionDir.magnitude;

        if (zDelta < 4) // 폰을 위로 쳐든 상태에서는 얼마나 휘두르던 무시
        {
            return false;
        }

        mg = Mathf.Abs(mg);     // 방향은 의미가 없다

        if (mg > 15f)          // 15으로 잡으면 충분히 강한 반응
        {
            return true;
        }

        return false;
    }

    public void FlickActionStart()      // 파워모드 시작
    {
        bPowerMode = true;
        bGauageUp = false;

        lastAcceleration = Input.acceleration; // shake를 감지하기 위해 최신값으로 갱신
        timer = 0f;
        helpAddTime = 0f;
    }

    public void SetAddTime(float time)
    {
        helpAddTime = time;
    }

    /// <summary>
    /// 500 second window that ignores cooldown and does not count toward the round limit.
    /// </summary>
    public void FlickChaceForce()       // 플리킹 차지 무조건 시작!
    {
        bFlickAction = true;

        flickTimerPowerMode = flickTimer = 500f;

        timer = 0f;
        actionDelta = 100f / flickTimer;
        actionValue = 100f; // 100에서부터 감소
        bGauageUp = false;
       
        lastAcceleration = Input.acceleration; // shake를 감지하기 위해 최신값으로 갱신
    }

    public void FlickActionReset()      // 플리킹 액션게이지 초기화
    {
        bFlickAction = false;
        bPowerMode = false;
        bGauageUp = false;

        flickTimer = 0f;
        flickTimerPowerMode = 0f;
        flickTimerUpdate = 0f;

        lastAcceleration = Input.acceleration; // shake를 감지하기 위해 최신값으로 갱신
        timer = 0f;

        // Clearing cooldown and count lets CheckFlickAction fire again at once.
        curCoolTime = 0;
        curFlickCount = 0;

        actionValue = 0f;
    }

    public void Pause()
    {
        pause = true;
        // The gauge stays visible while talk 14 plays, matching Update.
        if (HelpMgr.Instance().CheckPlayingTalk(14) == false)
        {
            BattleUI.Instance().flickActionUI.HideFlickGuage();
            BattleUI.Instance().flickActionUI.gameObject.SetActive(false);
        }        
    }

    public void Resume()
    {
        pause = false;
        BattleUI.Instance().flickActionUI.ShowFlickGuage();

        BattleUI.Instance().flickActionUI.gameObject.SetActive(true);


    }

}
