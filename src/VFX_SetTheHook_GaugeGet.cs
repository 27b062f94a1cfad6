/*
 * Animates one point pickup into the set-the-hook gauge and then adds its value to the player's
 * bar. A ShowGetPointEffect overload activates the object, resets it through Awake, picks the
 * start position, and works out fGetPointValue and the label text. Update then runs a timed
 * sequence on _FTime: a pop at the start, a squared-progress move toward _EndPos between
 * _TargetMoveTime and _GetTime, a flare and label reveal after _GetTime, and after _EndTime the
 * bar update and destruction of the object. _isPop, _isMov and _isGet make each stage start once.
 */
using UnityEngine;

public class VFX_SetTheHook_GaugeGet : MonoBehaviour {

    public Transform[] _StartPos;
    public Transform _EndPos;

    Vector3 mStartPos;

    public float _TargetMoveTime = 0.2f;
    public float _GetTime = 0.4f;
    public float _EndTime = 1.0f;

    public TweenPosition _GetPoint_Label_Position;
    public TweenAlpha _GetPoint_Label_Alpha;
    public TweenScale _GetPoint_Label_Scale;
    public TweenColor _LightFlare_Sprite;
    public TweenScale _Point_Sprite;

    public TweenPosition _EndPos_Position;

    public GameObject _Point_Sprite_GO;

    private float _SFXvol;
    public AudioSource _SoundGO_pointPop;   // Point_Sprite 사라진 이후 음원.
    public AudioSource _SoundGO_pointGet; // getPoint_Label 나타나는 시간에 사용할 음원.

    private float _FTime;
    private float _MoveValue;

    private float _BetweenTime;

    private bool _isPop;
    private bool _isMov;
    private bool _isGet;


    public bool _isGetPoint;    // true이면 이펙트 재생.

    private float fGetPointValue;   // 점수를 받아서 얻는 눈금 수치.

    public GameObject GetPointGauge;    // Get Point만큼 보여줄 게이지.

	// Use this for initialization
	void Awake () {
        // Hides the sprites, disables every tween and stops both sounds; setting _isPop re-arms
        // the first stage of Update. ShowGetPointEffect calls this again, so each use starts from
        // the same state.
        _Point_Sprite.gameObject.SetActive(false);

        _LightFlare_Sprite.gameObject.SetActive(false);

        _GetPoint_Label_Position.gameObject.SetActive(false);

        _GetPoint_Label_Position.enabled = false;
        _GetPoint_Label_Alpha.enabled = false;
        _GetPoint_Label_Scale.enabled = false;

        _LightFlare_Sprite.enabled = false;

        _Point_Sprite.enabled = false;

        _EndPos_Position.enabled = false;

        _SoundGO_pointPop.Stop();
        _SoundGO_pointPop.playOnAwake = false;
        _SoundGO_pointPop.loop = false;

        _SoundGO_pointGet.Stop();
        _SoundGO_pointGet.playOnAwake = false;
        _SoundGO_pointGet.loop = false;

        _isPop = true;
	}
	

    public void ShowGetPointEffect(int kind)
    {
        gameObject.SetActive(true);

        Awake();

        _isGetPoint = true;

        // 1, 2, 3, 5
        mStartPos = _StartPos[kind].position;
        int SlotSpinPoint = 1;

        // kind 0 to 3 maps to a gauge fraction of 0.01, 0.02, 0.03 or 0.05 and a label base of 1,
        // 2, 3 or 5. kind also indexes _StartPos above, so it must be within that array. For any
        // other kind the label base stays 1 and fGetPointValue keeps the value it already held.
        switch(kind)
        {
            case 0:
                fGetPointValue = 0.01f;
                SlotSpinPoint = 1;
                break;
            case 1:
                fGetPointValue = 0.02f;
                SlotSpinPoint = 2;
                break;
            case 2:
                fGetPointValue = 0.03f;
                SlotSpinPoint = 3;
                break;
            case 3:
                fGetPointValue = 0.05f;
                SlotSpinPoint = 5;
                break;
        }

        // The lure's flickActionPlus plus GetReelPlus(2) is added as a percentage to the gauge
        // fraction and, truncated, to the label. Example: kind 1 with a bonus of 3.5 gives 0.02 +
        // 0.035 = 0.055 and the label +5.
        float fValue = LureManager.Instance().lureData.flickActionPlus + RF2UI_Control.instance().GetReelPlus(2);
        fGetPointValue += fValue / 100.0f;
        SlotSpinPoint += (int)fValue;

        transform.FindChild("GetPoint_Label_pos").FindChild("GetPoint_Label").gameObject.GetComponent<UILabel>().text = "+" + SlotSpinPoint;
    }

    public void ShowGetPointEffect(int getPoint, Transform startTrans)
    {
        gameObject.SetActive(true);

        Awake();

        _isGetPoint = true;
        mStartPos = startTrans.position;
        // One point is 0.01 of the bar, so getPoint 4 adds 0.04; this overload also places
        // GetPointGauge at the start position with the same +getPoint text.
        fGetPointValue = getPoint * 0.01f;
        transform.FindChild("GetPoint_Label_pos").FindChild("GetPoint_Label").gameObject.GetComponent<UILabel>().text = "+" + getPoint;

        GetPointGauge.transform.position = mStartPos;
        GetPointGauge.transform.FindChild("GetPoint_Gauge_Label").gameObject.GetComponent<UILabel>().text = "+" + getPoint;
        GetPointGauge.SetActive(true);
    }

	// Update is called once per frame
	void Update () {

        if(_isGetPoint == true)
        {
            _FTime += Time.deltaTime;
            if(_isPop == true)
            {
                _isPop = false;
                _Point_Sprite.transform.position = mStartPos;
                _Point_Sprite.gameObject.SetActive(true);
                _Point_Sprite.ResetToBeginning();

                _Point_Sprite.enabled = true;
                _Point_Sprite.PlayForward();

                _SFXvol = SettingData.Instance().soundVolume;
                _SoundGO_pointPop.volume = _SFXvol;
                _SoundGO_pointPop.Stop();
                _SoundGO_pointPop.Play();

                // With the default times of 0.4 and 0.2, the move lasts 0.2 s, and the
                // end-position tween is given that same duration.
                _BetweenTime = _GetTime - _TargetMoveTime;
                _EndPos_Position.duration = _BetweenTime;

                _isMov = true;
            }

            // 포인트 스프라이트 타겟으로 이동.
            if(_FTime > _TargetMoveTime && _FTime < _GetTime)
            {
                if(_isMov == true)
                {
                    _isMov = false;
                    _EndPos_Position.ResetToBeginning();

                    _EndPos_Position.enabled = true;
                    _EndPos_Position.PlayForward();
                }
                // Progress runs from 0 to 1 across the move window. _isGet is set only on frames
                // inside the window, so if one frame jumps from before _TargetMoveTime to past
                // _GetTime, the flare stage does not run.
                _MoveValue = (_FTime - _TargetMoveTime) / _BetweenTime;
                TargetMov(_Point_Sprite_GO, _MoveValue);

                _isGet = true;
            }

            if(_FTime > _GetTime)
            {
                if (_isGet == true)
                {
                    _isGet = false;

                    _Point_Sprite.gameObject.SetActive(false);

                    _LightFlare_Sprite.gameObject.SetActive(true);
                    _LightFlare_Sprite.ResetToBeginning();

                    _LightFlare_Sprite.enabled = true;
                    _LightFlare_Sprite.PlayForward();

                    _GetPoint_Label_Position.gameObject.SetActive(true);
                    _GetPoint_Label_Position.ResetToBeginning();

                    _GetPoint_Label_Position.enabled = true;
                    _GetPoint_Label_Position.PlayForward();

                    _GetPoint_Label_Alpha.ResetToBeginning();
                    _GetPoint_Label_Alpha.enabled = true;
                    _GetPoint_Label_Alpha.PlayForward();

                    _GetPoint_Label_Scale.ResetToBeginning();
                    _GetPoint_Label_Scale.enabled = true;
                    _GetPoint_Label_Scale.PlayForward();

                    _SFXvol = SettingData.Instance().soundVolume;
                    _SoundGO_pointGet.volume = _SFXvol;
                    _SoundGO_pointGet.Stop();
                    _SoundGO_pointGet.Play();
                }
            }

            if(_FTime > _EndTime)
            {
                _isGetPoint = false;
                _FTime = 0f;
                _MoveValue = 0f;
                _isPop = true;

                _Point_Sprite_GO.transform.position = mStartPos;
                _Point_Sprite.gameObject.SetActive(false);

                _LightFlare_Sprite.gameObject.SetActive(false);
                _GetPoint_Label_Position.gameObject.SetActive(false);

                _GetPoint_Label_Position.enabled = false;
                _GetPoint_Label_Alpha.enabled = false;
                _GetPoint_Label_Scale.enabled = false;
                _LightFlare_Sprite.enabled = false;

                _Point_Sprite.enabled = false;
                _EndPos_Position.enabled = false;

                // The point value is added only while the bar is below 1, and the gauge fillAmount
                // is refreshed only inside this branch.
                if (Player.Instance().SetTheHookBarValue < 1f) 
                {
                        Player.Instance().SetTheHookBarValue += fGetPointValue;

                        // Overshoot is clamped: a bar at 0.97 plus 0.05 becomes 1, and the full
                        // effect is triggered unless it is already running.
                        if (Player.Instance().SetTheHookBarValue >= 1f)
                        {
                            Player.Instance().SetTheHookBarValue = 1f;

                            if (RF2UI_Control.instance().Root_grp[1].transform.FindChild("020_SetTheHooK_bar").FindChild("VFX_SetTheHook_GauageFull_grp").gameObject.GetComponent<VFX_SetTheHook_GaugeFull>()._isFull == false)
                            {
                                RF2UI_Control.instance().Root_grp[1].transform.FindChild("020_SetTheHooK_bar").FindChild("VFX_SetTheHook_GauageFull_grp").gameObject.GetComponent<VFX_SetTheHook_GaugeFull>()._isFull = true;
                            }
                        }

                    RF2UI_Control.instance().Root_grp[1].transform.FindChild("020_SetTheHooK_bar").FindChild("021_SetTheHooK_gauge").gameObject.GetComponent<UISprite>().fillAmount = Player.Instance().SetTheHookBarValue;
                }
                
                // The object is destroyed after one run, so each pickup needs its own instance.
                Destroy(gameObject);
            }
        }

	}

    // Point_Sprite_GO / Lerp하여 도착포지션으로 다가가는 함수.
    void TargetMov(GameObject _Point_Sprite_GO, float _MoveValue)
    {
        // Squaring the progress makes the move start slowly and then speed up: at half the window
        // the sprite is a quarter of the way from mStartPos to _EndPos. z is kept from the current
        // position.
        _Point_Sprite_GO.transform.position = new Vector3(Mathf.Lerp(mStartPos.x, _EndPos.position.x, _MoveValue * _MoveValue), Mathf.Lerp(mStartPos.y, _EndPos.position.y, _MoveValue * _MoveValue), _Point_Sprite_GO.transform.position.z);
    }

}
