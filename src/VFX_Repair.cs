/*
 * Plays a one-shot repair effect each time the object is activated: smoke and spark particles with
 * a start delay, a sound, and a position animation once that delay has passed. While it runs, the
 * popup background is shown at zero alpha and ShopInvenMgr's ISCanNotCloseStore is set. After
 * _EndTime seconds the object deactivates itself, hides the background with its alpha set to 0.5,
 * clears the flag and calls MyInven.EndRepairEff. OnDisable stops and clears everything, so the
 * next activation starts from zero.
 */
using UnityEngine;

public class VFX_Repair : MonoBehaviour {

    public ParticleSystem _SmokeParticle;
    public ParticleSystem _SparkParticle;

    public Animation _ParticlePosAni;

    public float _ParticleDelay;
    private float _FTime;

    private bool _isEnable;
    private bool _isTween;

    private bool _isAnimationPlayed;

    private float _SFXvol;
    public AudioClip _SFXclip;

    public float _EndTime = 2;

	// Use this for initialization
	void Awake () {
        
        // Deactivates the object during its first Awake, so the effect stays hidden until
        // something activates it again.
        gameObject.SetActive(false);

        _isEnable = false;

        _SmokeParticle.playOnAwake = false;
        _SmokeParticle.loop = false;
        _SmokeParticle.Stop();
        _SmokeParticle.startDelay = _ParticleDelay;

        _SparkParticle.playOnAwake = false;
        _SparkParticle.loop = false;
        _SparkParticle.Stop();
        _SparkParticle.startDelay = _ParticleDelay;

        _ParticlePosAni.playAutomatically = false;
        _ParticlePosAni.wrapMode = WrapMode.Once;
        _ParticlePosAni.Stop();

        _FTime = 0f;
	}
	
	// Update is called once per frame
	void Update () {

        if(_isEnable == true)
        {
            _FTime += Time.deltaTime;

            // True only on the first Update after OnEnable, so the particles and the sound start
            // once per activation.
            if (_isTween == true)
            {
                _isTween = false;
                _SmokeParticle.startDelay = _ParticleDelay;
                _SmokeParticle.Play();

                _SparkParticle.startDelay = _ParticleDelay;
                _SparkParticle.Play();

                _SFXvol = SettingData.Instance().soundVolume;
                iTween.Stab(gameObject, iTween.Hash(
                    "audioclip", _SFXclip,
                    "pitch", 1f,
                    "volume", _SFXvol));
            }

            // With _ParticleDelay 0.5 and the default _EndTime 2, the position animation starts on
            // the first frame past 0.5 s, and the effect ends on the first frame past 2 s.
            if(_FTime > _ParticleDelay)
            {
                if(_isAnimationPlayed == false)
                {
                    _isAnimationPlayed = true;
                    _ParticlePosAni.Play();
                }
            }

            if(_FTime > _EndTime)
            {
                gameObject.SetActive(false);
                RF2UI_Control.instance().popup_control.Popup_Back.SetActive(false);
                RF2UI_Control.instance().popup_control.Popup_Back.GetComponent<UISprite>().alpha = 0.5f;
                ShopInvenMgr.Instance.ISCanNotCloseStore = false;
                MyInven.Instance.EndRepairEff();
            }
        }
	}

    void OnEnable()
    {
        RF2UI_Control.instance().popup_control.Popup_Back.SetActive(true);
        RF2UI_Control.instance().popup_control.Popup_Back.GetComponent<UISprite>().alpha = 0f;
        ShopInvenMgr.Instance.ISCanNotCloseStore = true;
        _isEnable = true;
        _isTween = true;
        _FTime = 0;
    }

    void OnDisable()
    {
        iTween.Stop(gameObject);
        _SmokeParticle.Stop();
        _SmokeParticle.Clear();

        _SparkParticle.Stop();
        _SparkParticle.Clear();

        _ParticlePosAni.Stop();

        _FTime = 0f;

        _isEnable = false;
        _isTween = false;

        _isAnimationPlayed = false;

        // Removes any AudioSource on the object, such as one the Stab call attached for the sound.
        if ((gameObject.GetComponent<AudioSource>() != null))
        {
            Destroy(gameObject.GetComponent<AudioSource>());
        }
    }
}
