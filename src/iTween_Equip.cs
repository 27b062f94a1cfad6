/*
 * Plays a one-second equip effect each time the object is enabled, then switches itself off.
 * OnEnable stops leftover tweens, puts every target back to its start state and raises two flags.
 * The next Update launches the alpha, scale, camera-shake and sound tweens together, while a timer
 * in the same Update deactivates the object once _endTime has passed. Deactivation runs OnDisable,
 * which stops the tweens again and removes the AudioSource left on the object, so re-enabling
 * replays the effect.
 */
using UnityEngine;

public class iTween_Equip : MonoBehaviour
{
	public ParticleSystem _Star_Particle;
	
	public GameObject _Camera_shake;
	public GameObject[] _AlphaTarget;
	public GameObject[] _TransformTarget;
	public AudioClip[] _SFXclip;
	
	public UILabel UI_FontText;
	
	private Vector3 _initValue = Vector3.zero;
	
	/// <summary>
	/// Start alphas for _AlphaTarget 0, 1 and 2; each index must match the component type that
	/// ChangeAlpha and TargetInitialization use for it.
	/// </summary>
	private float[] _AlphaEachValue = {
		1.0f,
		0.0f,
		0.0f
	};
	
	private bool _isOnEnable;
	
	private float _SFXvol;
	
	//연출 종료시간
	private float _FTime;
	private float _endTime = 1.0f;
	private bool _isFTime;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isFTime)
		{
			_FTime += Time.deltaTime;
			
			// With _endTime 1.0, the object turns off well after the last tween ends, which is
			// target 1's fade at 0.07 + 0.27 = 0.34 s.
			if(_FTime > _endTime)
			{
				_FTime = 0;
				_isFTime = false;
				gameObject.SetActive(false);
				
				_Star_Particle.Stop();
			}
		}
		
		if(_isOnEnable)
		{
			_isOnEnable = false;
			
			_Star_Particle.Play();
			
			// Each Vector2 packs a target index in x and an alpha in y; x is equal at both ends,
			// so it stays whole while y is eased. Target 0 fades in over 0–0.13 s, target 1 fades
			// from 0.5 to 0 over 0.07–0.34 s, and target 2 flashes on over 0.03–0.06 s and off
			// over 0.06–0.13 s.
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(0,0), "to", new Vector2(0,1), "time", 0.13f, "delay", 0f, "onupdate", "ChangeAlpha"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(1,0.5f), "to", new Vector2(1,0), "time", 0.27f, "delay", 0.07f, "onupdate", "ChangeAlpha"));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(2,0f), "to", new Vector2(2,1), "time", 0.03f, "delay", 0.03f, "onupdate", "ChangeAlpha"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(2,1), "to", new Vector2(2,0), "time", 0.07f, "delay", 0.06f, "onupdate", "ChangeAlpha"));
			
			iTween.ShakePosition(_Camera_shake, iTween.Hash("x", 40f, "y", 20f, "time", 0.2f, "islocal", true));
			
			iTween.ScaleTo(_TransformTarget[0], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.13f, "delay", 0f, "islocal", true, "easetype", "easeOutBack"));
			iTween.ScaleTo(_TransformTarget[1], iTween.Hash("x", 6.58f, "y", 6.58f, "time", 0.27f, "delay", 0.07f, "islocal", true, "easetype", "easeOutQuad"));
			
			_SFXvol = SettingData.Instance().soundVolume;
			
			iTween.Stab(gameObject, iTween.Hash("delay", 0, "audioclip", _SFXclip[0], "pitch", 1.0f, "volume", _SFXvol));
		}
	}
	
	void OnEnable() 
	{
		iTweenStop();
		TargetInitialization();
		
		_isOnEnable = true;
		_isFTime = true;
		
		if(UI_FontText != null)
			UI_FontText.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(5);
	}

	void OnDisable() 
	{
		iTweenStop();
		
		if(gameObject.GetComponent<AudioSource>() != null)
			Destroy(gameObject.GetComponent<AudioSource>());
	}
	
	// 투명도 트위닝
	void ChangeAlpha(Vector2 _AlphaValue) 
	{	
		// The index picks the component: 0 a UIWidget, 1 a UISprite, 2 a UITexture; any other
		// index is ignored.
		switch((int)_AlphaValue.x)
		{
			case 0:
				_AlphaTarget[(int)_AlphaValue.x].GetComponent<UIWidget>().alpha = _AlphaValue.y;
				break;
			case 1:
				_AlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
				break;
			case 2:
				_AlphaTarget[(int)_AlphaValue.x].GetComponent<UITexture>().alpha = _AlphaValue.y;
				break;
		}
	}
	
	// 타겟들 초기화
	void TargetInitialization()
	{
		_Star_Particle.Simulate(0,false,true);
		_Star_Particle.startDelay = 0.16f;
		
		//UI 투명값 초기셋팅
		_AlphaTarget[0].GetComponent<UIWidget>().alpha = _AlphaEachValue[0];
		_AlphaTarget[1].GetComponent<UISprite>().alpha = _AlphaEachValue[1];
		_AlphaTarget[2].GetComponent<UITexture>().alpha = _AlphaEachValue[2];
		
		_initValue.Set( 0, -1500f, 0);
		_Camera_shake.transform.localPosition = _initValue;
		
		_initValue.Set( 1.5f, 1.5f, 1.0f);
		_TransformTarget[0].transform.localScale = _initValue;
		_TransformTarget[1].transform.localScale = Vector3.zero;
	}
	
	//iTween 중지
	void iTweenStop()
	{	
		//iTween 트위닝 중지
		iTween.Stop(gameObject);
		
		for(int i = 0; i < _TransformTarget.Length; i++)
		{
			iTween.Stop(_TransformTarget[i]);
		}
		
		iTween.Stop(_Camera_shake);
	}
}
