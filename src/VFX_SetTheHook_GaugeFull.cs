/*
 * Plays the gauge-full effect whenever _isFull is set. A blink sound keeps replaying, a row of
 * blink sprites starts one after another, and after 0.7 s an overlight tween, a shot sound and a
 * particle burst play. Update drives the sequence from _FTime and uses _isPlayAble as the count of
 * blink sprites already started; the final step clears _isFull and both counters, so the sequence
 * runs once per set. EndOverLight, reached when the overlight tween finishes, shows the SetTheHook
 * slider and its button during battle.
 */
using UnityEngine;

public class VFX_SetTheHook_GaugeFull : MonoBehaviour {

    public bool _isFull;    // true이면 애니메이션 실행.

    public float _interVal = 0.1f; // 스프라이트간 재생 간격.

    private float _FTime;
    private int _isPlayAble;

    public TweenColor[] _Blink_Sprite;

    public TweenAlpha _OverLight_Sprite;

    private float _SFXvol;
    public AudioSource _SoundGO_Blink;  // 게이지 차오르는 소리.
    public AudioSource _SoundGO_ParticleShot;   // 파티클 퍼지는 소리.

    public ParticleSystem _SparkleShot_ParticleSystem;


	// Use this for initialization
	void Awake () {

        // Hides and disables every blink sprite and the overlight, so nothing shows until _isFull
        // is set.
        for(int i = 0; i<_Blink_Sprite.Length; i++)
        {
            _Blink_Sprite[i].gameObject.SetActive(false);
            _Blink_Sprite[i].enabled = false;
        }

        _OverLight_Sprite.gameObject.SetActive(false);
        _OverLight_Sprite.enabled = false;

        _SoundGO_Blink.Stop();
        _SoundGO_Blink.playOnAwake = false;
        _SoundGO_Blink.loop = false;

        _SoundGO_ParticleShot.Stop();
        _SoundGO_ParticleShot.playOnAwake = false;
        _SoundGO_ParticleShot.loop = false;

        _SparkleShot_ParticleSystem.Stop();
        _SparkleShot_ParticleSystem.playOnAwake = false;
        _SparkleShot_ParticleSystem.loop = false;
	}
	
	// Update is called once per frame
	void Update () {

        if(_isFull)
        {
            // Restarts the blink sound whenever it is not playing, so it repeats for as long as
            // _isFull stays true; the volume is read from SettingData again each time.
            if(!_SoundGO_Blink.isPlaying)
            {
                _SFXvol = SettingData.Instance().soundVolume;
                _SoundGO_Blink.volume = _SFXvol;
                _SoundGO_Blink.Stop();
                _SoundGO_Blink.Play();
            }

            // _FTime is exactly zero only on the first frame after a reset, because deltaTime is
            // added just below, so the sprites are activated once per run.
            if(_FTime == 0)
            {
                for(int i = 0 ; i<_Blink_Sprite.Length; i++)
                {
                    _Blink_Sprite[i].gameObject.SetActive(true);
                }
            }

            _FTime += Time.deltaTime;

            // Indexes 0 to 4 are used directly, so _Blink_Sprite needs at least five entries. With
            // the default _interVal 0.1 the sprites start on the first frame and then past 0.1,
            // 0.2, 0.3 and 0.4 s; each step waits for _isPlayAble to reach its index, so they
            // start in order and only once.
            if(_isPlayAble == 0)
            {
                _Blink_Sprite[0].ResetToBeginning();
                _Blink_Sprite[0].enabled = true;
                _Blink_Sprite[0].PlayForward();
                _isPlayAble++;
            }

            if(_isPlayAble == 1 && _FTime > _interVal)
            {
                _Blink_Sprite[1].ResetToBeginning();
                _Blink_Sprite[1].enabled = true;
                _Blink_Sprite[1].PlayForward();

                _isPlayAble++;
            }

            if (_isPlayAble == 2 && _FTime > _interVal * 2)
            {
                _Blink_Sprite[2].ResetToBeginning();
                _Blink_Sprite[2].enabled = true;
                _Blink_Sprite[2].PlayForward();
                _isPlayAble++;
            }

            if (_isPlayAble == 3 && _FTime > _interVal * 3)
            {
                _Blink_Sprite[3].ResetToBeginning();
                _Blink_Sprite[3].enabled = true;
                _Blink_Sprite[3].PlayForward();
                _isPlayAble++;
            }

            if (_isPlayAble == 4 && _FTime > _interVal * 4)
            {
                _Blink_Sprite[4].ResetToBeginning();
                _Blink_Sprite[4].enabled = true;
                _Blink_Sprite[4].PlayForward();
                _isPlayAble++;
            }

            // The 0.7 s cutoff leaves room for all five starts only while 4 * _interVal stays
            // under 0.7, that is, with _interVal below 0.175.
            if (_FTime > 0.7f)
            {
                for (int i = 0; i < _Blink_Sprite.Length; i++)
                {
                    _Blink_Sprite[i].gameObject.SetActive(false);
                    _Blink_Sprite[i].enabled = false;
                }

                _OverLight_Sprite.gameObject.SetActive(true);
                _OverLight_Sprite.ResetToBeginning();

                _OverLight_Sprite.enabled = true;
                _OverLight_Sprite.PlayForward();

                _SFXvol = SettingData.Instance().soundVolume;
                _SoundGO_ParticleShot.volume = _SFXvol;
                _SoundGO_ParticleShot.Stop();
                _SoundGO_ParticleShot.Play();

                _SparkleShot_ParticleSystem.Clear();
                _SparkleShot_ParticleSystem.Play();

                _isFull = false;
                _FTime = 0;
                _isPlayAble = 0;
            }

        }

	}

    // TweenAlpha - OverLight가 OnFinish에서 찾는 펑션.
    public void EndOverLight()
    {
        if (StateManager.Instance() != null && StateManager.Instance().gameState == eState.state_Battle)
        {
            // Returns early if the slider is already shown, so ShowSetTheHookBtn(true) is called
            // only when this method activates it; outside battle, or with no StateManager
            // instance, nothing happens.
            if (BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").gameObject.activeSelf == true)
            {
                return;
            }

            BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").gameObject.SetActive(true);
            BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").gameObject.GetComponent<BattleSliderEvent>().ShowSetTheHookBtn(true);
        }
    }

}
