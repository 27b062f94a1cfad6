/*
 * Turns touches on a reel widget into a wind angle and a state (0 released, 1 held, 2 winding),
 * read through RotateAngle and ReelState; ReelSkin draws the reel and handle. ReelEnable registers
 * it with TouchManager, and TouchBegin grabs the reel when a touch lands in a 360 x 360 box around
 * its position. While held, Update winds it automatically each frame (one-touch casting or VIP
 * auto), or in chance power mode TouchMoved winds it from finger motion. Update also runs
 * CheckSlide, which feeds vertical finger travel to the hook slider and the crazy indicator.
 */
using UnityEngine;
public class ReelControl : MonoBehaviour, TouchObject
{
	public ReelSkin reelSkin;
    Vector2 pivot;
    Vector3 reelPos;

    private int sndChannel;
    /// <summary>
    /// Finger that grabbed the reel; moves and ends from other fingers are ignored.
    /// </summary>
    private int fingerId;
    private bool touchBegin = false;            // 터치 시작 유무
    private Vector2 touchPosition;             // 손가락 위치
    private Vector2 curtouchPosition;          // 현재 손가락 위치
    private bool bEnable = false;              // 사용유무
    float width = 360.0f;
    float height = 360.0f;

    /// <summary>
    /// Running total of wind in degrees, signed by direction; it is cleared only when the reel is
    /// disabled.
    /// </summary>
    float rotateAngle = 0f;
    int reelState = 0;                          // 0:포기, 1:다시 잡음, 2:돌림
    bool releaseSnd = false;

    float reelScale = 1f;                       // 릴 스케일 (질럴 크기) 조절값은 0.8 ~ 1.5
    bool bAutoReel = true;                      // 원터치 캐스팅 활성 유무
    bool bAutoReelTouch = false;                // 원터치 캐스팅 시작
    float fAutoReelTime = 0f;                   // 원터치 캐스팅 핸들 도는 간격 시간
    /// <summary>
    /// Seconds per full handle turn when auto winding starts; AutoWindReel shortens it during
    /// battle.
    /// </summary>
    float autoStartSpeed = 0.5f;
    bool bPowerMode = false;                    // 찬스 파워 게이지
    bool bVipAuto = false;                      // VIP 오토
    bool bAutoRelease = false;                  //자동으로 놓기
    public float RotateAngle
    {
        get { return rotateAngle; }
    }
    public int ReelState
    {
        get { return reelState; }
    }
    /// <summary>
    /// ReelState values: LEVERSHAKE is the released reel whose handle spins back (ReleaseReel).
    /// </summary>
    public static class REELSTATE
    {
        public const int LEVERSHAKE = 0;
    }
    void Awake()
    {
        reelPos = transform.position;
    }
    // Use this for initialization
    void Start()
    {
        // Position and scale come from the player's settings, and the position is kept in reelPos
        // so ShowReel can restore it after HideReel shifts the reel.
        SettingData data = SettingData.Instance();

        SetReelPos(data.reelPosX, data.reelPosY);
        reelScale = data.reelScale;
        transform.localScale = Vector3.one * reelScale;

        BattleUI.Instance().Touch_indicator.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        // Auto winding runs only outside chance power mode, while a finger holds the reel or VIP
        // auto is on.
        if (bAutoReel)                          // 원터치 캐스팅 활성화
        {
            if (bPowerMode == false)            // 파워게이지 아닐때
            {
                if (bAutoReelTouch || bVipAuto)    // 원터치 캐스팅 시작유무
                    AutoWindReel();
            }
        }

        CheckSlide();
    }

    public void ReelEnable(bool enable, bool isHide)
    {
        // Enabling registers with TouchManager so the Touch callbacks fire, and resets to
        // released. Disabling unregisters, zeroes rotateAngle and hides the reel only when isHide
        // is set. bEnable is set first, and the helpers here return early while it is false.
        bEnable = enable;

        if (bEnable)
        {
            TouchManager.AddObject(this, "ReelControl-ReelEnable");
            ShowReel();
            touchBegin = false;
            reelState = 0;
        }
        else
        {
            TouchManager.DeleteObject(this, "ReelControl-ReelEnable");
            RotateReset();
            rotateAngle = 0f;
            if (isHide) HideReel();
            touchBegin = false;
        }
    }

    public void SetReelPos(float x, float y)
    {
        reelPos.x = x;
        reelPos.y = y;
        transform.position = reelPos;
    }

    private void ShowReel()
    {
        transform.position = reelPos;
        SetAlpha(0.3f);
        reelSkin.SetReelEnable(true);
    }

    private void HideReel()
    {
        SetAlpha(0.3f);
        // ShowReel puts the reel back at reelPos, undoing this 650-unit shift along local x.
        transform.Translate(650.0f, 0f, 0.0f);
        reelSkin.SetReelEnable(false);

        BattleUI.Instance().Touch_indicator.SetActive(false);
    }

    public void SetAlpha(float alpha)
    {
        if (bEnable == false)
            return;

        reelSkin.SetReelAlpha(alpha);

        // An alpha of exactly 1 marks a held reel and enlarges it to 1.2, while any other alpha
        // restores scale 1. When HelpMgr uses the touch indicator, it is hidden for a held reel
        // and shown otherwise.
        if (alpha == 1.0f)
        {
            reelSkin.SetReelScale(Vector3.one * 1.2f);

            if (HelpMgr.Instance().IsShowTouchIndicator())
            {
                BattleUI.Instance().Touch_indicator.SetActive(false);
            }
            
        }
        else
        {
            reelSkin.SetReelScale(Vector3.one);
            if (HelpMgr.Instance().IsShowTouchIndicator())
            {
                BattleUI.Instance().Touch_indicator.SetActive(true);
            }
        }
    }

    // 0 일 반 //1: 찬스
    public void ReelChangeColor(int mode)
    {
        // Mode 1 switches to the chance skin and power mode, which pauses auto winding and cancels
        // auto release. Any other mode restores the normal skin and, if a finger still holds the
        // reel, restarts auto winding at the start speed.
        if (mode == 1)
        {
            reelSkin.SetChanceSkin();
            bPowerMode = true;

            if (bAutoRelease)
            {
                bAutoRelease = false;
            }
        }
        else
        {
            reelSkin.SetNomalSkin();
            bPowerMode = false;

            if (bAutoReel)                      // 원터치 캐스팅 활성화
            {
                if (touchBegin)                 // 원터치 캐스팅 시작유무
                {
                    bAutoReelTouch = true;
                    fAutoReelTime = autoStartSpeed;
                }
            }
        }
    }


    public void RotateReset()
    {
        if (bEnable == false)
            return;
        reelSkin.SetReelEulerAngles(Vector3.zero);
    }

    public void RotateReel(float angle)
    {
        if (bEnable == false)
            return;

        reelSkin.SetReelEulerAngles(-Vector3.forward * angle);
    }

    private bool CheckTouch(Vector2 touchPos)
    {
        Vector3 pos = transform.position;
        float halfWidth = width * 0.5f;
        float halfHeight = height * 0.5f;

        // Strict comparisons, so a touch exactly on the box edge misses.
        if (touchPos.x > pos.x - halfWidth && touchPos.x < pos.x + halfWidth)
        {
            if (touchPos.y > pos.y - halfHeight && touchPos.y < pos.y + halfHeight)
            {                
                return true;
            }
        }

        return false;
    }


    public void TouchBegin(Touch touch)
    {
        // A second touch is ignored while a finger already holds the reel, and HelpMgr can block
        // pressing altogether.
        if (bEnable == false || touchBegin == true)
            return;

        if (!HelpMgr.Instance().IsPossReelPress())
            return;

        Vector3 touchPos = touch.position;
        TouchManager.TouchPoint(ref touchPos.x, ref touchPos.y, true);

        if (CheckTouch(touchPos))
        {
            SetAlpha(1f);
            this.fingerId = touch.fingerId;
            this.touchBegin = true;
            Vector2 mPos = transform.position;
            Vector2 aPos = touchPos;

            Vector2 bPos = new Vector2(mPos.x - width * 0.5f, mPos.y) - mPos;
            Vector2 cPos = aPos - mPos;

            // Vector2.Angle is unsigned and measured from the reel's left side: a touch straight
            // above the centre gives 90, and one straight below gives -90 after the flip, so the
            // handle jumps to the finger.
            float angle = Vector2.Angle(bPos, cPos);
            if (aPos.y < mPos.y)
                angle *= -1;

            RotateReel(angle);

            touchPosition = touchPos;
            reelState = 1;
            // Grabbing the reel again stops the looping release sound started by ReleaseReel.
            if (releaseSnd)
            {
                SoundManager.Instance().StopSnd();
                releaseSnd = false;
            }

            if (bAutoReel)                      // 원터치 캐스팅 활성화
            {
                if (bPowerMode == false)            // 파워게이지 아닐때   
                {
                    bAutoReelTouch = true;
                    fAutoReelTime = autoStartSpeed;
                }
            }

            SliderTouchPos = touchPos;
            CrazyTouchPos = touchPos;
        }
    }
    public void TouchMoved(Touch touch)
    {
        if (bEnable == false || touchBegin == false)
            return;

        if (fingerId != touch.fingerId)
            return;



        Vector3 touchPos = touch.position;
        TouchManager.TouchPoint(ref touchPos.x, ref touchPos.y, true);
        SliderTouchPos = touchPos;
        CrazyTouchPos = touchPos;

        // With one-touch casting on and no power mode, a move only checks whether the finger left
        // the box, which drops the reel to released and stops auto winding. The angle maths below
        // runs only otherwise.
        if (bAutoReel)                          // 원터치 캐스팅 활성화
        {
            if (bPowerMode == false)            // 파워게이지 아닐때
            {
                if (!CheckTouch(touchPos))
                {
                    reelState = 0;
                    if (!bVipAuto)
                        SetAlpha(0.3f);
                    bAutoReelTouch = false;
                }
                return;
            }
        }

        Vector2 mPos = transform.position;
        Vector2 aPos = touchPos;

        Vector2 bPos = touchPosition - mPos;
        Vector2 cPos = aPos - mPos;

        // Vector2.Angle has no sign, so direction is inferred from the quadrant of the previous
        // touch and which way the finger moved, mirrored when handleWay is 1. A previous touch
        // exactly on the centre's x or y line matches no branch, leaving the sign 0 so the step
        // counts as no movement.
        float fSignCross = 0.0f;

        // 각을 계산하여 회전 방향을 계산함
        if (touchPosition.x > mPos.x && touchPosition.y > mPos.y)
        {
            if (SettingData.Instance().handleWay == 1)
            {
                if (aPos.x > touchPosition.x || aPos.y < touchPosition.y)
                {
                    fSignCross = 1f;
                }
                else
                {
                    fSignCross = -1f;                    
                }
            }
            else
            {
                if (aPos.x < touchPosition.x || aPos.y > touchPosition.y)
                {
                    fSignCross = 1f;
                }
                else
                {
                    fSignCross = -1f;                    
                }
            }

            
        }
        else if (touchPosition.x > mPos.x && touchPosition.y < mPos.y)
        {
            if (SettingData.Instance().handleWay == 1)
            {
                if (aPos.x < touchPosition.x || aPos.y < touchPosition.y)
                {
                    fSignCross = 1f;
                }
                else
                {
                    fSignCross = -1f;
                }
            }
            else
            {
                if (aPos.x > touchPosition.x || aPos.y > touchPosition.y)
                {
                    fSignCross = 1f;
                }
                else
                {
                    fSignCross = -1f;
                }
            }
        }
        else if (touchPosition.x < mPos.x && touchPosition.y < mPos.y)
        {
            if (SettingData.Instance().handleWay == 1)
            {
                if (aPos.x < touchPosition.x || aPos.y > touchPosition.y)
                {
                    fSignCross = 1f;
                }
                else
                {
                    fSignCross = -1f;
                }
            }
            else
            {
                if (aPos.x > touchPosition.x || aPos.y < touchPosition.y)
                {
                    fSignCross = 1f;
                }
                else
                {
                    fSignCross = -1f;
                }
            }
        }
        else if (touchPosition.x < mPos.x && touchPosition.y > mPos.y)
        {
            if (SettingData.Instance().handleWay == 1)
            {
                if (aPos.x > touchPosition.x || aPos.y > touchPosition.y)
                {
                    fSignCross = 1f;
                }
                else
                {
                    fSignCross = -1f;
                }
            }
            else
            {
                if (aPos.x < touchPosition.x || aPos.y < touchPosition.y)
                {
                    fSignCross = 1f;
                }
                else
                {
                    fSignCross = -1f;
                }
            }
        }
        // The baseline advances on every move, so each angle is the step since the previous move,
        // not since the grab.
        touchPosition = aPos;

        float angle =  Vector2.Angle(bPos, cPos) * fSignCross;
        // Steps under 0.01 degrees keep the reel held (state 1) without winding.
        if (Mathf.Abs(angle) < 0.01f)
        {
            reelState = 1;
            return;
        }

        rotateAngle += angle;

        // Small steps keep the looping audio source playing at the settings volume; a jump of 30
        // degrees or more plays a single ReelWind sound instead.
        if (Mathf.Abs(angle) < 30.0f)
        {
            if (audio.isPlaying == false)
            {
                audio.volume = SettingData.Instance().soundVolume;
                audio.Play();
            }
        }
        else
        {
            SoundManager.Instance().PlaySndOne(SoundManager.eSoundIndex.ReelWind);
        }

        // 회전된 릴의 각을 다시 구한다.
        bPos = new Vector2(mPos.x - width, mPos.y) - mPos;
        cPos = aPos - mPos;

        // The handle angle is measured from a point a full width to the left, offset 10 degrees
        // toward the winding side and negated below the centre.
        angle = Vector2.Angle(bPos, cPos);

        if (SettingData.Instance().handleWay == 1)
        {
            angle = angle + 10;
        }
        else
        {
            angle = angle - 10;
        }

        if (aPos.y < mPos.y)
            angle *= -1;

        RotateReel(angle);

        reelState = 2;
    }
    public void TouchEnded(Touch touch)
    {
        if (fingerId != touch.fingerId)
            return;

        TouchEndReel();
    }


    public void TouchEndReel()
    {
        if (bEnable == false || touchBegin == false)
            return;

        touchBegin = false;
        reelState = 0;
        // Under VIP auto the reel stays at full alpha, since auto winding goes on without a
        // finger.
        if (!bVipAuto)
            SetAlpha(0.3f);
        bAutoReelTouch = false;
    }

    public void ReleaseReel()
    {
        if (bEnable == false)
            return;

        float angle = 0f;
        if (SettingData.Instance().handleWay == 1)
        {
            // SetRotateReel rotates relative to the current angle, so each call turns the handle a
            // further 8.5 degrees, mirrored by handleWay.
            angle = 8.5f;
        }
        else
        {
            angle = -8.5f;
        }

        reelSkin.SetRotateReel(Vector3.forward * angle);

		// The release loop starts once and is stopped by the next TouchBegin.
		if(releaseSnd == false)
		{
			SoundManager.Instance().PlaySnd (SoundManager.eSoundIndex.ReelRelease, true);
            releaseSnd = true;
		}

    }

    public void SetAutoRelease(bool isRelease)
    {
        // Auto release only takes effect under VIP auto; turning it off restarts winding at the
        // start speed.
        if(bVipAuto)
        {
            bAutoRelease = isRelease;
            if (!bAutoRelease)
            {
                fAutoReelTime = autoStartSpeed;
            }
        }
    }

    public void AutoWindReel()
    {
        if (bEnable == false || (touchBegin == false && bVipAuto == false))
            return;

        // While auto release is on, the reel reports released and does not wind.
        if(bAutoRelease)
        {
            reelState = 0;
            return;
        }

        if (bPowerMode == true)     // 찬스 파워게이지
            return;

        float autoAngle = 0f;
        float autoSignCross = 0.0f; 

        // One full turn every fAutoReelTime seconds: at 0.5 s and a 0.016 s frame the step is
        // 0.016 * 360 / 0.5 = 11.52 degrees.
        autoAngle = (Time.deltaTime * 360) / fAutoReelTime;

        if (SettingData.Instance().handleWay == 1)
        {
            autoSignCross = 1f;
        }
        else
        {
            autoSignCross = -1f;
        }

        rotateAngle += autoAngle * autoSignCross;

        if (Mathf.Abs(autoAngle) < 30.0f)
        {
            if (audio.isPlaying == false)
            {
                audio.volume = SettingData.Instance().soundVolume;
                audio.Play();
            }
        }
        else
        {
            SoundManager.Instance().PlaySndOne(SoundManager.eSoundIndex.ReelWind);
        }


        // The handle turns 0.7 of the step, relative to its current angle.
        reelSkin.SetRotateReel(Vector3.forward * -autoAngle * 0.7f);
        if(StateManager.Instance().gameState == eState.state_Battle)
        {
            // The decrease is per frame, not per second: from 0.5 it reaches the 0.2 floor after
            // 30 battle frames, where a 0.016 s frame gives 28.8 degrees.
            fAutoReelTime -= 0.01f;                             // 원터치 캐스팅 핸들 회전 속도 점점 빨라짐
            if (fAutoReelTime < 0.2f)
                fAutoReelTime = 0.2f;
        }

        reelState = 2;
    }

    BattleSliderEvent battleSliderEvent;
    Vector3 SliderTouchPos;
    bool isPressSlide = false;
    /// <summary>
    /// -9999999 is a sentinel meaning no baseline yet, so the first frame of a press only records
    /// the finger's y.
    /// </summary>
    float beforeY = -9999999f;
    float nowY;
    void CheckSlide()
    {
        if (battleSliderEvent == null)
            battleSliderEvent = BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").GetComponent<BattleSliderEvent>();

        // Tracking runs while the hook slider is visible, outside power mode and with the reel
        // held; the slider's distance is reset when tracking starts and again when it stops.
        if (battleSliderEvent.gameObject.activeSelf && !bPowerMode && touchBegin)
        {
            if (!isPressSlide)
            {
                isPressSlide = true;
                beforeY = -9999999f;
                battleSliderEvent.ResetDistance();
            }
        }
        else
        {
            if(isPressSlide)
            {
                battleSliderEvent.ResetDistance();
            }

            isPressSlide = false;
        }

        if (isPressSlide)
        {
            if (beforeY == -9999999f)
                beforeY = nowY = SliderTouchPos.y;
            else
            {
                nowY = SliderTouchPos.y;
                // Only the change since the last sent y is passed, so the slider receives
                // per-frame deltas.
                if(beforeY != nowY)
                {
                    float moveDist = nowY - beforeY;
                    battleSliderEvent.CheckMoveDistance(moveDist);
                    beforeY = nowY;
                }
                
            }
        }

        if (RF2UI_Control.instance().TensionGague_grp.crazyIndicator.IsWaitBlockInput() && !bPowerMode && touchBegin)
        {
            if (!isPressCrazy)
            {
                isPressCrazy = true;
                CrazybeforeY = -9999999f;
            }
        }
        else
        {
            isPressCrazy = false;
        }

        if (isPressCrazy)
        {
            // Unlike the slider, this baseline stays at the first recorded y, so the distance is
            // total travel since the press began. Pressing at y 100 and dragging up to 185 gives
            // 85, which reaches 80 and cancels the crazy state.
            if (CrazybeforeY == -9999999f)
                CrazybeforeY = CrazyNowY = CrazyTouchPos.y;
            else
            {
                CrazyNowY = CrazyTouchPos.y;
                if (CrazybeforeY != CrazyNowY)
                {
                    float moveDist = CrazyNowY - CrazybeforeY;
                    if (moveDist >= 80f)
                    {
                        RF2UI_Control.instance().TensionGague_grp.crazyIndicator.CancelCrazy();
                    }
                }

            }
        }


    }

    public void VipAutoOnOff(bool isOn)
    {
        // Turning VIP auto on shows the reel as held and resets the auto speed; turning it off
        // clears auto release and returns to released.
        if(isOn)
        {
            SetAlpha(1);
            fAutoReelTime = autoStartSpeed;
        }
        else
        {
            bAutoRelease = false;
            reelState = 0;
            SetAlpha(0.3f);
        }

        bVipAuto = isOn;
    }

    public bool GetVipAuto()
    {
        return bVipAuto;
    }

    bool isPressCrazy = false;
    float CrazybeforeY = -9999999f;
    float CrazyNowY;
    Vector3 CrazyTouchPos;
}
