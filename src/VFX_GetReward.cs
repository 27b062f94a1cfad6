/*
 * Flies reward icons from a given point to one of two end points. ShowEffect aims at _EndPos and
 * ShowEffectExp aims at _EndPos2, and isExp tells the move callbacks which one to read. Setup
 * resets the icons and raises _isOnEnable. The next Update starts staggered x, y and alpha value
 * tweens plus a spin for each icon, and a Stab sound whose completion deactivates the object.
 * OnDisable resets the icons, so the same object can be shown again.
 */
using UnityEngine;

public class VFX_GetReward : MonoBehaviour {
    #region UI
    public GameObject[]             _Target;            // Moving Target
    public Transform                _StartPos;          // Start Position
    public Transform                _EndPos;            // End Position
	public Transform				_EndPos2;
    /// <summary>
    /// Length of each icon's move; the alpha fade-in takes half of it.
    /// </summary>
    public float                    _Time               = 0.3f;
    /// <summary>
    /// Icon i starts at _Delay + _EchoDelay * i; with _Delay 0, the default 0.1 and four icons, the
    /// starts are 0, 0.1, 0.2 and 0.3 seconds.
    /// </summary>
    public float                    _EchoDelay          = 0.1f;
	public float 					_Delay;
    public iTween.EaseType          _EaseTypeX          = iTween.EaseType.linear;
    public iTween.EaseType          _EaseTypeY          = iTween.EaseType.linear;
    public bool                     _isOnEnable;

	/// <summary>
	/// Delay before the sound plays, counted apart from the icon delays.
	/// </summary>
	public float 					_SoundDelay			=	0.1f;
	float 							_SFXvol;
	public AudioClip[]              _SFXclip;							// SFX clip

    public TweenColor _Light_VFX;


    /// <summary>
    /// Each icon is set back to this local rotation before it flies.
    /// </summary>
    public Vector3 _RotationInit = Vector3.zero;
    /// <summary>
    /// Spin amount per axis for iTween.RotateBy, which treats it as a fraction of a full turn.
    /// </summary>
    [Range(-1.0f, 1.0f)]
    public float _RotationDirectionX;
    [Range(-1.0f, 1.0f)]
    public float _RotationDirectionY;
    public float _RotationTime = 1f;

	bool isSound = false;
	/// <summary>
	/// Selects _EndPos2 instead of _EndPos in MoveX and MoveY; set by the ShowEffect variants.
	/// </summary>
	bool isExp = false;
	
	// Use this for initialization
	void Start () 
    {
		
	}

	// Update is called once per frame
    void Update()
    {
        // The Show methods only raise the flag, so the tweens start on the next Update. The flag
        // is cleared first, so each call starts them once.
        if (_isOnEnable)
        {
            _isOnEnable = false;
            TargetMove(_Target, _Time, _Delay, _EchoDelay, _EaseTypeX, _EaseTypeY,
                (float)_RotationDirectionX, (float)_RotationDirectionY, _RotationTime);
			
			_SFXvol	=	SettingData.Instance().soundVolume;
			if (isSound)
			{
				// The end of this sound, not the end of the icon flights, triggers
				// DeactiveFinished.
				iTween.Stab(gameObject, iTween.Hash("delay", _SoundDelay, "audioclip", _SFXclip[0], "pitch", 1.0f, "volume", _SFXvol,"oncomplete", "DeactiveFinished"));				
			}
		}
    }

	public void ShowEffect(Vector3 pos)
	{
		// Proceeds only if root UI group 0 or the aquarium UI is active; if neither is, the call
		// does nothing.
		if ( !RF2UI_Control.instance().Root_grp[0].activeSelf && !AquariumUI.Instance.IsActive() ) return;
		
		gameObject.SetActive(true);
	
		// Unlike the coin effect, this keeps the z of the passed point.
		_StartPos.position	=	pos;
		// Stops tweens from an earlier show on this object and on each icon, so a repeat call
		// starts over from the new point.
		iTween.Stop(gameObject);
		iTweenTargetStop(_Target);
		TargetInitialization(_Target, _Light_VFX, _StartPos, _EndPos);
		isExp		= false;
		_isOnEnable = true;
		isSound 	= true;
	}
	
	/// <summary>
	/// Same as ShowEffect but aimed at _EndPos2, and without the UI-active check.
	/// </summary>
	public void ShowEffectExp(Vector3 pos)
	{
		gameObject.SetActive(true);
	
		_StartPos.position	=	pos;
		
		iTween.Stop(gameObject);
		iTweenTargetStop(_Target);
		// The light is placed at _EndPos2 here, matching where the icons land.
		TargetInitialization(_Target, _Light_VFX, _StartPos, _EndPos2);
		isExp		= true;
		_isOnEnable = true;
		isSound 	= true;
	}
	
	public void ShowEffectSellFish(Vector3 pos)
	{
	}
	
    /// <summary>
    /// Rewinds the icons to the start and puts the light at _EndPos whichever end point was used.
    /// It also removes any AudioSource on the object, so the next show starts without one.
    /// </summary>
    void OnDisable()
    {
        iTweenTargetStop(_Target);
        TargetInitialization(_Target, _Light_VFX, _StartPos, _EndPos);
        if( gameObject.GetComponent<AudioSource>() != null )
			Destroy(gameObject.GetComponent<AudioSource>());
    }

    /// <summary>
    /// The parameters share names with the fields they are given, so inside this method the names
    /// refer to the arguments.
    /// </summary>
    void TargetMove(GameObject[] _Target, float _Time, float _Delay, float _EchoDelay, iTween.EaseType _EaseTypeX, iTween.EaseType _EaseTypeY,
        float _RotationDirectionX, float _RotationDirectionY, float _RotationTime)
    {
        for (int i = 0; i < _Target.Length; i++)
        {
            // X and Y run as separate tweens so each axis can use its own ease type; the x tween's
            // start callback shows the icon.
            iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(i, 0), "to", new Vector2(i, 1), "time", _Time, "delay", _Delay + _EchoDelay * i,
            "easetype", _EaseTypeX, "onupdate", "MoveX", "onstart", "TargetOnstart", "onstartparams", _Target[i]));

            iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(i, 0), "to", new Vector2(i, 1), "time", _Time, "delay", _Delay + _EchoDelay * i,
            "easetype", _EaseTypeY, "onupdate", "MoveY", "oncomplete", "TargetOncomplete", "oncompleteparams", _Target[i]));

            // The alpha reaches 1 halfway through the move, since this tween lasts _Time * 0.5.
            iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(i, 0), "to", new Vector2(i, 1), "time", _Time * 0.5, "delay", _Delay + _EchoDelay * i,
            "onupdate", "ChangeAlpha"));

            iTween.RotateBy(_Target[i], iTween.Hash("x", _RotationDirectionX, "y", _RotationDirectionY, "time", _RotationTime, "delay", 0f, "islocal", true, "looptype", "loop", "easetype", "linear"));
        }
    }

    #region iTween CallBack
    /// <summary>
    /// x follows progress squared while z follows it directly: at progress 0.5 the icon is a
    /// quarter of the way across in x but halfway in z.
    /// </summary>
    void MoveX(Vector2 _Value)
    {
        _Target[(int)_Value.x].transform.position
            = new Vector3(Mathf.Lerp(_StartPos.transform.position.x, (isExp ? _EndPos2 : _EndPos).transform.position.x, _Value.y * _Value.y), _Target[(int)_Value.x].transform.position.y,
                                             Mathf.Lerp(_StartPos.transform.position.z, (isExp ? _EndPos2 : _EndPos).transform.position.z, _Value.y));
    }

    /// <summary>
    /// Writes only y and keeps x and z from MoveX; together with the squared x this bends the path
    /// into a curve.
    /// </summary>
    void MoveY(Vector2 _Value)
    {
        _Target[(int)_Value.x].transform.position
            = new Vector3(_Target[(int)_Value.x].transform.position.x, Mathf.Lerp(_StartPos.transform.position.y, (isExp ? _EndPos2 : _EndPos).transform.position.y, _Value.y),
                                             _Target[(int)_Value.x].transform.position.z);
    }

    void TargetOnstart(GameObject _Target)
    {
        _Target.SetActive(true);
    }

    /// <summary>
    /// Each icon that lands restarts the light flash and hides itself.
    /// </summary>
    void TargetOncomplete(GameObject _Target)
    {
        _Light_VFX.ResetToBeginning();
        _Light_VFX.PlayForward();
        _Target.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Sets the _Alpha material property on the icon whose index is in x.
    /// </summary>
    void ChangeAlpha(Vector2 _AlphaValue)
    {
        _Target[(int)_AlphaValue.x].renderer.material.SetFloat("_Alpha", _AlphaValue.y);
    }

    /// <summary>
    /// Puts the light at the given end point and puts each icon at the start, hidden, transparent
    /// and in its initial rotation.
    /// </summary>
    void TargetInitialization(GameObject[] _Target, TweenColor _Light_VFX, Transform _StartPos, Transform _EndPos)
    {
        _Light_VFX.ResetToBeginning();
        _Light_VFX.transform.position = _EndPos.transform.position;

        for (int i = 0; i < _Target.Length; i++)
        {
            _Target[i].transform.position = _StartPos.transform.position;
            _Target[i].transform.localRotation = Quaternion.Euler(_RotationInit);
            _Target[i].SetActive(false);
            _Target[i].renderer.material.SetFloat("_Alpha", 0);
        }
    }

    void iTweenTargetStop(GameObject[] _Target)
    {
        for (int i = 0; i < _Target.Length; i++)
        {
            iTween.Stop(_Target[i]);
        }
    }
	
	#endregion

	/// <summary>
	/// Deactivates rather than destroys, so the same object serves later shows.
	/// </summary>
	void DeactiveFinished()
	{
        gameObject.SetActive(false);
    }
}
