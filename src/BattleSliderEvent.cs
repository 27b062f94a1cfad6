/*
 * Runs the set-the-hook slider. A press starts tracking the first touch's horizontal movement each
 * frame and adds up the leftward distance. Passing 75 units to the left, either during the drag or
 * at release, swaps the charge graphic for the drag graphic; a release before that point snaps it
 * back. After the swap, isUse latches, so movement and resets are ignored until the component is
 * enabled again. ShowSetTheHookBtn brings up the slider UI, FinishDrag starts fever and hides
 * everything, and ShowOFFSetTheHook hides the slider and recenters it.
 */
using UnityEngine;

public class BattleSliderEvent : MonoBehaviour {

    public GameObject go_charge;
    public TweenAlpha twa_Blink_00;
    public TweenPosition twp_Blink_00;
    public TweenAlpha twa_Blink_01;
    public TweenPosition twp_Blink_01;
    public TweenPosition twp_SetTheHook_Slider_new;
    public TweenAlpha twa_SetTheHook_Slider_White;
    public GameObject go_setTheHook_drag;
    public TweenPosition twp_SetTheHook_drag;
    public TweenAlpha twa_SetTheHook_drag;
    public TweenPosition twp_Flush_00;
    public TweenPosition twp_Flush_01;
    public TweenPosition twp_Flush_02;
    public TweenScale tws_Flush_00;
    public TweenScale tws_Flush_01;
    public TweenScale tws_Flush_02;

    /// <summary>
    /// True from OnPressSlider until release or until the threshold is crossed; Update samples
    /// touches only while it is set.
    /// </summary>
    private bool isPress = false;
    /// <summary>
    /// -9999999 is a sentinel for "no sample yet", so the first sample of a press only records a
    /// position and adds no distance.
    /// </summary>
    private float beforeX = -9999999.0f;
    /// <summary>
    /// Running horizontal offset, clamped to [-300, 0], so only net leftward movement counts.
    /// </summary>
    private float mx = 0f;
    private float nowX;
    /// <summary>
    /// Latched by ShowDrag; while true, CheckMoveDistance and ResetDistance return at once.
    /// </summary>
    private bool isUse = false;

	// Use this for initialization
	void Start () {
	    
	}

    /// <summary>
    /// FinishDrag deactivates this object, so the next activation starts unlocked and at zero
    /// distance.
    /// </summary>
    void OnEnable()
    {
        isUse = false;
        mx = 0.0f;
    }

	// Update is called once per frame
	void Update () {

        if (isPress == true)
        {
            // Only the first touch is read; a frame with no touches is skipped and keeps beforeX.
            if (Input.touchCount > 0)
            {
                if (beforeX == -9999999.0f)
                {
                    beforeX = nowX = Input.touches[0].position.x;
                }
                else
                {
                    nowX = Input.touches[0].position.x;

                    // Only changes are forwarded, so mx is the sum of per-frame deltas. Example:
                    // samples 500, 460, 420 give offsets -40 and -40, so mx is -80.
                    if (beforeX != nowX)
                    {
                        CheckMoveDistance(nowX - beforeX);
                        beforeX = nowX;
                    }
                }
            }
        }
	}

    public void ResetDistance()
    {
        // Once the drag graphic has been shown, a reset must not pull the slider back.
        if (isUse == true) return;

        mx = 0.0f;
        RF2UI_Control.instance().TensionGague_grp.go_fever_charge.transform.localPosition = new Vector3(mx, 0, 0);
    }

    public void CheckMoveDistance(float offset)
    {
        if (isUse == true) return;

        mx += offset;
        // Example: mx 0 with offset +30 clamps to 0; mx -280 with offset -50 clamps to -300.
        if (mx > 0f) mx = 0f;
        else if (mx < -300.0f) mx = -300.0f;

        // Crossing -75 mid-drag swaps at once and clears isPress, so Update stops sampling and the
        // later release skips its own check. Example: mx -80 calls ShowDrag.
        if (mx < -75.0f)
        {
            isPress = false;
            ShowDrag();
        }
    }

    /// <summary>
    /// Also called by cSystemFailed.Start; both charge graphics go back to the origin so the next
    /// showing starts from zero.
    /// </summary>
    public void ShowOFFSetTheHook()
    {
        BattleUI.Instance().Fever_indicator.SetActive(false);
        RF2UI_Control.instance().TensionGague_grp.go_fever_charge.SetActive(false);
        RF2UI_Control.instance().TensionGague_grp.go_fever_drag.SetActive(false);
        RF2UI_Control.instance().TensionGague_grp.go_fever_charge.transform.localPosition = Vector3.zero;

        RF2UI_Control.instance().TensionGague_grp.FeverSlider.SetActive(false);

        go_charge.SetActive(false);
        go_setTheHook_drag.SetActive(false);

        go_charge.transform.localPosition = Vector3.zero;
    }

    public void ShowSetTheHookBtn(bool bFirst)
    {
        BattleUI.Instance().Fever_indicator.SetActive(true);
        RF2UI_Control.instance().TensionGague_grp.FeverSlider.SetActive(true);

        RF2UI_Control.instance().TensionGague_grp.go_fever_charge.transform.localPosition = Vector3.zero;
        RF2UI_Control.instance().TensionGague_grp.go_fever_charge.SetActive(true);
        RF2UI_Control.instance().TensionGague_grp.go_fever_drag.SetActive(false);

        // NGUI's resetOnEnable makes the drag tween start over each time the drag graphic is
        // activated.
        RF2UI_Control.instance().TensionGague_grp.twp_SetTheHook_drag.resetOnEnable = true;

        // Help talk 14 is started only during the battle state.
        if (StateManager.Instance().gameState == eState.state_Battle)
        { 
            HelpMgr.Instance().StartTalk(14);
        }
    }

    public void ShowDrag()
    {
        // Latched before the UI swap, so later moves or releases cannot reset the slider.
        isUse = true;
        BattleUI.Instance().Fever_indicator.SetActive(false);
        RF2UI_Control.instance().TensionGague_grp.go_fever_charge.SetActive(false);
        RF2UI_Control.instance().TensionGague_grp.go_fever_drag.SetActive(true);
    }

    public void FinishDrag()
    {
        // Fever is shown first, then the slider UI is hidden; deactivating this object lets
        // OnEnable clear isUse and mx before the next use.
        RF2UI_Control.instance().ShowFever();
        ShowOFFSetTheHook();

        gameObject.SetActive(false);

        // If help talk 14 is still playing, its fever check is ended.
        if (HelpMgr.Instance().CheckPlayingTalk(14))
        { 
            HelpMgr.Instance().EndCheckFever();
        }
    }

    public void OnPressSlider(GameObject go)
    {
        // Each press measures from its own first touch sample, with distance back at zero.
        isPress = true;
        mx     = 0.0f;
        beforeX = -9999999.0f;
    }

    public void OnReleaseSlider(GameObject go)
    {
        // Skipped when no press is active, including when the threshold already fired mid-drag and
        // cleared isPress.
        if (isPress == true)
        {
            isPress = false;
            if (mx < -75.0f)
            {
                ShowDrag();
            }
            else
            {
                ResetDistance();
            }
        }
    }
}
