/*
 * Plays a one-shot upgrade effect on each activation: two particle systems with a start delay, a
 * sound, a position animation after that delay, and a scrolling, fading UV strip driven by an
 * iTween ValueTo. OnEnable shows the popup background at zero alpha and sets ShopInvenMgr's
 * ISCanNotCloseStore. After _EndTime seconds, Update deactivates the object, undoes both, and
 * hands over to GetItemUI, GotchaUI or MyInven depending on the two use flags. OnDisable stops and
 * clears everything for the next run.
 */
using UnityEngine;

public class VFX_Upgrade : MonoBehaviour {

    public GameObject _UVgeo;
    public ParticleSystem _BlinkParticle;
    public ParticleSystem _MagneticParticle;
    public iTween.EaseType _UVEaseType;
    public float _UVTime;
    public float _UVDelay;
    public float _ParticleDelay;
    public Color _UVTextureCol;

    public bool useInGotcha;
    public bool useInGetItem;

    public Animation _ParticlePosAni;

    private float _FTime;

    private bool _isEnable;
    private bool _isTween;

    private bool _isAnimationPlayed;

    private float _SFXvol;
    public AudioClip _SFXclip;

    public float _EndTime = 2f;


	// Use this for initialization
	void Awake () {
        // Hides the object during its first Awake and puts the strip at offset (0, 1) with a black
        // tint.
        gameObject.SetActive(false);

        _isEnable = false;
        _isTween = false;

        _isAnimationPlayed = false;

        _BlinkParticle.playOnAwake = false;
        _BlinkParticle.loop = false;
        _BlinkParticle.Stop();
        _BlinkParticle.startDelay = _ParticleDelay;

        _MagneticParticle.playOnAwake = false;
        _MagneticParticle.loop = false;
        _MagneticParticle.Stop();
        _MagneticParticle.startDelay = _ParticleDelay;

        _ParticlePosAni.playAutomatically = false;
        _ParticlePosAni.wrapMode = WrapMode.Once;
        _ParticlePosAni.Stop();

        _FTime = 0f;

        _UVgeo.SetActive(false);
        _UVgeo.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 1));
        _UVgeo.renderer.material.SetColor("_TintColor", Color.black);
	}
	
	// Update is called once per frame
	void Update () {

        if(_isEnable == true)
        {
            _FTime += Time.deltaTime;

            if(_isTween == true)
            {
                // _FTime is zeroed here on the first Update of a run, because OnEnable does not
                // reset it; the delay and end checks below count from this frame.
                _FTime = 0;
                _isTween = false;
                _BlinkParticle.startDelay = _ParticleDelay;
                _BlinkParticle.Play();

                _MagneticParticle.startDelay = _ParticleDelay;
                _MagneticParticle.Play();

                _UVgeo.SetActive(true);
                // ChangeUV receives each eased value as it moves from 1 down to -1.
                iTween.ValueTo(gameObject, iTween.Hash(
                    "from", 1f,
                    "to", -1f,
                    "time", _UVTime,
                    "delay", _UVDelay,
                    "onupdate", "ChangeUV",
                    "easetype", _UVEaseType));

                _SFXvol = SettingData.Instance().soundVolume;
                iTween.Stab(gameObject, iTween.Hash(
                    "audioclip", _SFXclip,
                    "pitch", 1f,
                    "volume", _SFXvol));
            }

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

                // useInGetItem is checked first, so it wins when both flags are set; with neither
                // set, MyInven.EndUpgradeEff is called.
                if (useInGetItem)
                    GetItemUI.Instance.result.SetUpgradePopup();
                else if( useInGotcha )
                    GotchaUI.Instance.result.SetUpgradePopup();
                else
                    MyInven.Instance.EndUpgradeEff();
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
    }

    void OnDisable()
    {
        iTween.Stop(gameObject);
        _BlinkParticle.Stop();
        _BlinkParticle.Clear();

        _MagneticParticle.Stop();
        _MagneticParticle.Clear();

        _ParticlePosAni.Stop();

        _FTime = 0f;

        _isEnable = false;
        _isTween = false;

        _isAnimationPlayed = false;

        _UVgeo.SetActive(false);
        _UVgeo.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 1));

        // Removes any AudioSource on the object, such as one the Stab call attached for the sound.
        if ((gameObject.GetComponent<AudioSource>() != null))
        {
            Destroy(gameObject.GetComponent<AudioSource>());
        }
    }

    private void ChangeUV(float _UVOffset)
    {
        _UVgeo.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, _UVOffset));
        // Brightness peaks midway through the scroll: an offset of 1 or -1 gives 0, an offset of 0
        // gives 0.5 for both the tint colour scale and its alpha, and an offset of 0.5 gives 0.25.
        float i = (1f - Mathf.Abs(_UVOffset)) * 0.5f;
        Color _VFXColor = _UVTextureCol * i;

        _UVgeo.renderer.material.SetColor("_TintColor", new Color(_VFXColor.r, _VFXColor.g, _VFXColor.b, i));
    }
}
