/*
 * Plays a rank-up sequence, about three seconds long, each time the object is enabled. OnEnable
 * stops earlier tweens and restores every target's start state, and the next Update starts the
 * whole timeline at once. Delays give the order: a slide-in first, fades and flashes around
 * 1.1–1.8 s, then a burst and the button groups from 2.2 s. ValueTo tweens run on this object and
 * reach the targets through callbacks that take a Vector2 of target index and value. OnDisable
 * resets everything again and removes the AudioSource left for the sounds.
 */
using UnityEngine;

public class iTween_Rankup : MonoBehaviour
{
	public ParticleSystem _Star_Particle;
	
	public GameObject[] _AlphaTarget;
	public GameObject _AlphaAddGrp;
	public GameObject[] _TransformTarget;
	public AudioClip[] _SFXclip;
	
	
	private Vector3 _initValue = Vector3.zero;
	
	/// <summary>
	/// Start values for _AlphaTarget by index. With seven targets, index 5 is a color multiplier,
	/// index 6 is a widget alpha and the rest are sprite alphas. _AlphaTarget must not be longer
	/// than this array.
	/// </summary>
	private float[] _AlphaEachValue = {
		1.0f,
		0.0f,
		0.0f,
		0.0f,
		1.0f,
		0.0f,
		0.0f
	};
	
	private bool _isOnEnable;
	
	private float _SFXvol;
	
	private float targetX = 0;
	
	// Use this for initialization
	void Start () 
	{
		// Start runs after the first OnEnable but before the first Update, so these settings are
		// in place before Play. The 2.3 s delay lines the stars up with the scale burst of target
		// 4.
		_Star_Particle.startDelay = 2.3f;
		_Star_Particle.loop = false;
		_Star_Particle.playOnAwake = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isOnEnable)
		{
			_isOnEnable = false;
			
			// Simulate with restart set rewinds the system to time zero, so each replay begins
			// from an empty system.
			_Star_Particle.Simulate(0,false,true);
			_Star_Particle.Play();
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(0,1f), "to", new Vector2(0,0), "time", 0.8f, "delay", 0.3f, "onupdate", "ChangeAlpha"));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(1,0f), "to", new Vector2(1,1), "time", 0.23f, "delay", 1.1f, "onupdate", "ChangeAlpha"));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(2,0f), "to", new Vector2(2,1), "time", 0.2f, "delay", 1.2f, "onupdate", "ChangeAlpha"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(2,1), "to", new Vector2(2,0), "time", 0.8f, "delay", 1.4f, "onupdate", "ChangeAlpha"));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(3,0f), "to", new Vector2(3,1), "time", 0.2f, "delay", 1.2f, "onupdate", "ChangeAlpha"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(3,1), "to", new Vector2(3,0), "time", 0.4f, "delay", 1.4f, "onupdate", "ChangeAlpha"));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(4,1), "to", new Vector2(4,0), "time", 0.5f, "delay", 2.3f, "onupdate", "ChangeAlpha"));
			
			// Index 5 is the light beam: it fades in over 1.2–1.4 s and out over 1.4–1.8 s through
			// its color rather than its alpha.
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(5,0f), "to", new Vector2(5,1), "time", 0.2f, "delay", 1.2f, "onupdate", "ChangeLightBeam"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(5,1), "to", new Vector2(5,0), "time", 0.4f, "delay", 1.4f, "onupdate", "ChangeLightBeam"));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(6,0), "to", new Vector2(6,1), "time", 0.16f, "delay", 2.5f, "onupdate", "ChangeAlpha_BtnGrp"));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(0,0), "to", new Vector2(0,1), "time", 0.1f, "delay", 2.2f, "onupdate", "ChangeAddGrp"));
			
			iTween.MoveTo(_TransformTarget[0], iTween.Hash("x", targetX, "time", 0.6f, "delay", 0, "easetype", "easeOutExpo"));
			
			// Targets 1 and 2 first spring from their start scales (2.7 and 6) to 1.5 and 3
			// between 1.1 and 2.0 s, then settle to 1 by 2.43 s.
			iTween.ScaleTo(_TransformTarget[1], iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.9f, "delay", 1.1f, "easetype", "easeOutElastic"));
			iTween.ScaleTo(_TransformTarget[1], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.43f, "delay", 2f, "easetype", "easeInOutCubic"));
			
			iTween.ScaleTo(_TransformTarget[2], iTween.Hash("x", 3f, "y", 3f, "time", 0.9f, "delay", 1.1f, "easetype", "easeOutElastic"));
			iTween.ScaleTo(_TransformTarget[2], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.43f, "delay", 2f, "easetype", "easeInOutCubic"));
			
			iTween.ScaleTo(_TransformTarget[3], iTween.Hash("x", 1.8f, "y", 1.8f, "time", 0.2f, "delay", 1.2f, "easetype", "easeOutQubic"));
			
			iTween.ScaleTo(_TransformTarget[4], iTween.Hash("x", 4.5f, "y", 4.5f, "time", 0.5f, "delay", 2.3f, "easetype", "easeOutQuad"));
			
			_SFXvol = SettingData.Instance().soundVolume;
			
			// Sounds fire at 0, 0.13, 1.2, 1.22 and 2.0 s, so _SFXclip needs at least five clips.
			iTween.Stab(gameObject, iTween.Hash("delay", 0, "audioclip", _SFXclip[0], "pitch", 1.0f, "volume", _SFXvol));
			iTween.Stab(gameObject, iTween.Hash("delay", 0.13f, "audioclip", _SFXclip[1], "pitch", 1.0f, "volume", _SFXvol));
			iTween.Stab(gameObject, iTween.Hash("delay", 1.2f, "audioclip", _SFXclip[2], "pitch", 1.0f, "volume", _SFXvol));
			iTween.Stab(gameObject, iTween.Hash("delay", 1.22f, "audioclip", _SFXclip[3], "pitch", 1.0f, "volume", _SFXvol));
			iTween.Stab(gameObject, iTween.Hash("delay", 2f, "audioclip", _SFXclip[4], "pitch", 1.0f, "volume", _SFXvol));
		}
	}
	
	void OnEnable() 
	{
		iTweenStop();
		TargetInitialization();
		
		_isOnEnable = true;
	}

	void OnDisable() 
	{
		iTweenStop();
		TargetInitialization();
		
		if(gameObject.GetComponent<AudioSource>() != null)
			Destroy(gameObject.GetComponent<AudioSource>());
	}
	
	// 투명도 트위닝
	void ChangeAlpha(Vector2 _AlphaValue) 
	{
		_AlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
	}
	
	// 투명도 트위닝 버튼그룹
	void ChangeAlpha_BtnGrp(Vector2 _AlphaValue) 
	{	
		_AlphaTarget[(int)_AlphaValue.x].SetActive(true);
		_AlphaTarget[(int)_AlphaValue.x].GetComponent<UIWidget>().alpha = _AlphaValue.y;
	}
	
	// 광선 트위닝
	void ChangeLightBeam(Vector2 _AlphaValue) 
	{	
		_AlphaTarget[(int)_AlphaValue.x].SetActive(true);
		// Multiplying white scales all four channels, so 0.5 gives (0.5,0.5,0.5,0.5) and the
		// widget both darkens and fades.
		_AlphaTarget[(int)_AlphaValue.x].GetComponent<UIWidget>().color = Color.white*_AlphaValue.y;
	}
	
	// 투명도 트위닝 버튼그룹 Add
	void ChangeAddGrp(Vector2 _AlphaValue) 
	{	
		_AlphaAddGrp.SetActive(true);
		// Only y is used; the x index in the tween values is ignored.
		_AlphaAddGrp.GetComponent<UIWidget>().alpha = _AlphaValue.y;
	}
	
	// 타겟들 초기화
	void TargetInitialization()
	{
		//UI 투명값 초기셋팅
		for(int i = 0; i < _AlphaTarget.Length; i++)
		{	
			// The branch is chosen by position from the end, so the last two entries must be the
			// button group (widget alpha) and the light beam (texture color), matching indices 6
			// and 5 used by the callbacks.
			if(i == _AlphaTarget.Length-1)
				_AlphaTarget[i].GetComponent<UIWidget>().alpha = _AlphaEachValue[i];
			else if(i == _AlphaTarget.Length-2)
				_AlphaTarget[i].GetComponent<UITexture>().color = Color.white*_AlphaEachValue[i];
			else
				_AlphaTarget[i].GetComponent<UISprite>().alpha = _AlphaEachValue[i];
			
		}
		
		_AlphaTarget[_AlphaTarget.Length-1].SetActive(false);
        // 갱신된버튼그룹
        _AlphaAddGrp.GetComponent<UIWidget>().alpha = 0.0f;
        _AlphaAddGrp.SetActive(false);
		
		_TransformTarget[0].transform.localPosition = new Vector3(-800f,0,0);
		
		// _initValue is a struct, so each assignment copies it and the buffer can be reused for
		// the next target.
		_initValue.Set( 2.7f, 2.7f, 1.0f);
		_TransformTarget[1].transform.localScale = _initValue;
		_initValue.Set( 6f, 6f, 1.0f);
		_TransformTarget[2].transform.localScale = _initValue;
		_TransformTarget[3].transform.localScale = Vector3.one;
		
		_initValue.Set(0, 0, -40);
		// Target 3 starts tilted -40 degrees on z; no tween rotates it, so it keeps this angle.
		_TransformTarget[3].transform.localRotation = Quaternion.Euler(_initValue);
		
		_TransformTarget[4].transform.localScale = Vector3.zero;
	}
	
	//iTween 중지
	void iTweenStop()
	{
		//iTween 트위닝 중지
		iTween.Stop(gameObject);
		
        // 트위닝된 컨텐츠 중지
		for(int i = 0; i < _AlphaTarget.Length; i++)
        {
            iTween.Stop(_AlphaTarget[i]);
        }
		
		// 트위닝시퀀스 중지
		for(int i = 0; i < _TransformTarget.Length; i++)
		{
			iTween.Stop(_TransformTarget[i]);
		}
	}
}
