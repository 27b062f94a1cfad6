/*
 * Plays a spending effect. A set of target objects fade out one after another while spinning; the
 * first rises and then falls, the others trail it, and an optional value label follows along. A
 * ShowSpendEneryg call disables and re-enables the component, so OnDisable and OnEnable put every
 * target back at _SetPos, and then sets _isOnEnable. The next Update starts one iTween ValueTo per
 * target plus a delayed sound whose completion calls DeactiveFinished, which disables the
 * component again and ends the motion.
 */
using UnityEngine;

public class VFX_Spend : MonoBehaviour {

    public GameObject[] _Target;
    public Transform _SetPos;
    public UILabel _ValueLabel;

    public float _Time = 0.4f;
    public float _Delay;
    public float _EchoDelay = 0.05f;
    public float _SoundDelay = 0.1f;

    private bool _isOnEnable;

    private float _SFXvol;
    public AudioClip[] _SFXclip;

    // Use this for initialization
    void Start()
    {
        // The component starts disabled and only runs after a ShowSpendEneryg call or the test
        // button re-enables it.
        gameObject.GetComponent<VFX_Spend>().enabled = false;
    }

    private float _PosAccel;
    public float _PosAccelInit = -300;
    public float _PosAccelOffset = -500;
    public float _PosOffset = 0.15f;

    public float _CenterOffset;
    public float _Jitter = 50;
    public Vector3 _RotationInitV3 = Vector3.zero;
    public Vector3 _RotationOffsetV3;
    public Vector3 _RotValueV3 = new Vector3(360f, 720f, 0f);

    public float _ScaleInit = 40f;

    private Vector3 _PositionV3;
    private Vector3 _RotationV3;  // 회전

    private bool _isMove;

    // Update is called once per frame
    void Update()
    {
        if (_isOnEnable == true)
        {
            _isOnEnable = false;
            TargetAlpha(_Target, _Time, _Delay, _EchoDelay);

            _SFXvol = SettingData.Instance().soundVolume;
            iTween.Stab(gameObject, iTween.Hash(
                "delay", _SoundDelay,
                "audioclip", _SFXclip[0],
                "pitch", 1f,
                "volume", _SFXvol,
                "oncomplete", "DeactiveFinished"));
        }

        if (_isMove == true)
        {
            for (int i = 0; i < _Target.Length; i++)//Rotation
            {
                _RotationV3 = _RotValueV3 * Time.deltaTime;
                _Target[i].transform.Rotate(_RotationV3);

                if (i == 0)  //_Spend_GO_0
                {
                    _PositionV3 = _Target[i].transform.localPosition;
                    _PositionV3.x -= _Jitter * Time.deltaTime;
                    // _PosAccel is a vertical speed scaled by 1 / _Time that grows by
                    // _PosAccelOffset / _Time each second. With the defaults (-300, -500, _Time
                    // 0.4), the first target moves up at 750 units per second, its speed reaches
                    // zero after 0.24 s, and then it falls ever faster.
                    _PositionV3.y -= _PosAccel * Time.deltaTime / _Time;
                    _PosAccel -= _PosAccelOffset * Time.deltaTime / _Time;

                    _Target[i].transform.localPosition = _PositionV3;
                }
                else
                {
                    _PositionV3 = _Target[i].transform.localPosition;
                    // Each later target drifts right at 0.4 * _Jitter * i per second (target 2
                    // with the default _Jitter 50 moves 40 per second). Its y closes _PosOffset of
                    // the gap to the previous target's y each frame, so the targets form a trail.
                    _PositionV3.x += _Jitter * 0.4f * i * Time.deltaTime;
                    _PositionV3.y = Mathf.Lerp(_PositionV3.y, _Target[i - 1].transform.localPosition.y, _PosOffset);

                    _Target[i].transform.localPosition = _PositionV3;
                }
            }

            if (_ValueLabel != null)
            {
                // The label sits at _SetPos shifted by +_CenterOffset, the opposite side from the
                // targets, at the first target's height.
                _PositionV3 = _SetPos.transform.localPosition;
                _PositionV3.x += _CenterOffset;
                _PositionV3.y = _Target[0].transform.localPosition.y;
                _ValueLabel.transform.localPosition = _PositionV3;
            }
        }
    }

    void OnEnable()
    {
        _isMove = true;
        TargetInitialization(_Target, _SetPos);
        _PosAccel = _PosAccelInit;
    }

    void OnDisable()
    {
        _isMove = false;
        iTweenTargetStop(_Target); 
        iTween.Stop(gameObject);
        TargetInitialization(_Target, _SetPos);

        if ((gameObject.GetComponent<AudioSource>() != null))
        {
            Destroy(gameObject.GetComponent<AudioSource>());
        }

        _PosAccel = _PosAccelInit;
    }

    void OnClickBTN(GameObject _Go)
    {
        switch(_Go.name)
        {
            case "5_1_GO_btn":  // Test_Spend버튼
                gameObject.GetComponent<VFX_Spend>().enabled = false;
                gameObject.GetComponent<VFX_Spend>().enabled = true;
                _isOnEnable = true;
                break;
        }
    }

    public void ShowSpendEneryg()
    {
        gameObject.GetComponent<VFX_Spend>().enabled = false;
        gameObject.GetComponent<VFX_Spend>().enabled = true;
        _isOnEnable = true;
    }

    public void ShowSpendEneryg(Vector3 pos)
    {
        _SetPos.position = pos;

        gameObject.GetComponent<VFX_Spend>().enabled = false;
        gameObject.GetComponent<VFX_Spend>().enabled = true;
        _isOnEnable = true;
    }

    private void TargetAlpha(GameObject[] _Target, float _Time, float _Delay, float _EchoDelay)
    {
        for (int i = 0; i < _Target.Length; i++)
        {
            // The x component carries the target index unchanged, so ChangeAlpha knows which
            // target to fade, while y runs from 1 to 0. Each fade lasts _Time + 0.1 and starts
            // _EchoDelay after the previous one: with the defaults and no _Delay, target 2 starts
            // at 0.1 s and fades over 0.5 s.
            iTween.ValueTo(gameObject, iTween.Hash(
                    "from", new Vector2(i, 1f),         // 알파값 반대로 하면서 사라짐.
                    "to", new Vector2(i, 0f),
                    "time", _Time + 0.1f,
                    "delay", _Delay + _EchoDelay * i,

                    "easetype", "easeInCubic",
                    "onstart", "TargetOnstart",
                    "onstartparams", _Target[i],
                    "onupdate", "ChangeAlpha",
                    "oncomplete", "TargetOncomplete",        // 파라메터 GameObject
                    "oncompleteparams", _Target[i])); 
        }
    }

    void TargetOnstart(GameObject _Target)
    {
        _Target.SetActive(true);
    }

    void TargetOncomplete(GameObject _Target)
    {
        _Target.SetActive(false);
    }

    void ChangeAlpha(Vector2 _AlphaValue)
    {
        // The label alpha follows whichever target updated last.
        _Target[(int)_AlphaValue.x].renderer.material.SetFloat("_Alpha", _AlphaValue.y);
        if (_ValueLabel != null)
        {
            _ValueLabel.alpha = _AlphaValue.y;
        }
    }

    private void TargetInitialization(GameObject[] _Target, Transform _SetPos)
    {
        for (int i = 0; i < _Target.Length; i++) // Deactive & 초기 위치, 회전, 알파 설정
        {
            _Target[i].SetActive(false);

            _PositionV3 = _SetPos.transform.localPosition;
            _PositionV3.x -= _CenterOffset;

            _Target[i].transform.localPosition = _PositionV3;

            _Target[i].transform.localEulerAngles = _RotationInitV3;
            // Target i gets the base rotation plus i times _RotationOffsetV3, so the targets start
            // fanned out.
            if (i > 0) _Target[i].transform.Rotate(_RotationOffsetV3 * i);

            _Target[i].transform.localScale = Vector3.one * _ScaleInit;

            _Target[i].renderer.material.SetFloat("_Alpha", 0f);
        }
    }

    private void iTweenTargetStop(GameObject[] _Target)
    {
        for (int i = 0; i < _Target.Length; i++)
        {
            iTween.Stop(_Target[i]);
        }
    }

    private void DeactiveFinished()
    {
        gameObject.GetComponent<VFX_Spend>().enabled = false;
    }
}
