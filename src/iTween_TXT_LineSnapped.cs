/*
 * Plays a one-shot text animation each time the object is enabled. Two sprites fade in and later
 * out, two transforms grow from zero scale and slide down to local y 0, and a sound clip plays
 * once. OnEnable stops leftover tweens, resets the targets and raises _isOnEnable. The next Update
 * consumes that flag and starts all tweens. After more than 1.5 seconds the object deactivates
 * itself, and OnDisable repeats the reset and destroys any AudioSource on the object.
 */
using UnityEngine;

public class iTween_TXT_LineSnapped : MonoBehaviour {
	
	public GameObject[] _AlphaTarget;
	public GameObject[] _TransformTarget;
	public AudioClip[] _SFXclip;
	
	bool _isOnEnable;
	private Vector3 _initValue = Vector3.zero;
	/// <summary>
	/// Start alpha for each _AlphaTarget index. Nothing writes it, so both start at 0. It needs at
	/// least as many entries as _AlphaTarget.
	/// </summary>
	private float[] _AlphaEachValue = new float[2];
	
	private float _SFXvol;
	float fTime;
	
	void Start () {
		
	}
	
	void Update () {
		
		if(_isOnEnable){
			
			_isOnEnable = false;
			
			// Each Vector2 packs the sprite index in x and the alpha in y. Sprite 0 fades in over
			// 0.13 s and fades out from 0.76 s to 1.26 s.
			iTween.ValueTo(gameObject,iTween.Hash("from",new Vector2(0,0f),
															"to", new Vector2(0,1f),
															"time",0.13f,
															"delay", 0f,
															"onupdate", "ChangeAlpha",
															"easetype","linear"));
			
			iTween.ValueTo(gameObject,iTween.Hash("from",new Vector2(0,1f),
															"to", new Vector2(0,0f),
															"time",0.50f,
															"delay", 0.76f,
															"onupdate", "ChangeAlpha",
															"easetype","linear"));
			
			// Sprite 1 fades in over 0.18 s and uses the same 0.76 s to 1.26 s fade-out window.
			iTween.ValueTo(gameObject,iTween.Hash("from",new Vector2(1, 0f),
															"to", new Vector2(1,1f),
															"time",0.18f,
															"delay", 0f,
															"onupdate", "ChangeAlpha",
															"easetype","linear"));
			
			iTween.ValueTo(gameObject,iTween.Hash("from",new Vector2(1,1f),
															"to", new Vector2(1,0f),
															"time",0.50f,
															"delay", 0.76f,
															"onupdate", "ChangeAlpha",
															"easetype","linear"));
			
			// Target 0 slides from local y 120 to 0 over 1.26 s, ending exactly when the fade-outs
			// end.
			iTween.MoveTo(_TransformTarget[0], iTween.Hash("y",0f,
															"time",1.26f,
															"delay", 0,
															"easetype","linear",
															"islocal",true));

			iTween.ScaleTo(_TransformTarget[0], iTween.Hash("x",1f,"y",1f,
															"time",0.13f,
															"delay", 0,
															"easetype","linear",
															"islocal",true));
			
			// Target 1 starts after 0.18 s and runs 1.08 s, so it also finishes at 0.18 + 1.08 =
			// 1.26 s.
			iTween.MoveTo(_TransformTarget[1], iTween.Hash("y",0f,
															"time",1.08f,
															"delay", 0.18,
															"easetype","linear",
															"islocal",true));

			iTween.ScaleTo(_TransformTarget[1], iTween.Hash("x",1f,"y",1f,
															"time",0.18f,
															"delay", 0,
															"easetype","linear",
															"islocal",true));
			
			_SFXvol = SettingData.Instance().soundVolume;
			iTween.Stab(gameObject,iTween.Hash(							"delay",0f,
															"audioclip",_SFXclip[0],
															"pitch",1f,
															"volume",_SFXvol));
			
			// The timer counts from the frame the tweens start, not from OnEnable.
			fTime = 0;
		}
		// Deactivating triggers OnDisable, which resets everything for the next enable.
		if(fTime > 1.5f){
			gameObject.SetActive(false);
		}else{
			fTime += Time.deltaTime;
		}
	}
	
	//-------------------------------------------------------------------

	void OnEnable(){
		
		iTweenStop();
		TargetInitialization();
		_isOnEnable = true;
		
	}
	
	//-------------------------------------------------------------------

	void OnDisable(){
		
		iTweenStop();
		TargetInitialization();
		if(gameObject.GetComponent<AudioSource>() != null){
			Destroy(gameObject.GetComponent<AudioSource>());
		}
		
	}
	
	//-------------------------------------------------------------------

	void ChangeAlpha(Vector2 _AlphaValue){
		
		// x is identical in from and to, so it stays a whole index; the cast selects the sprite.
		_AlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
		
	}
	
	//-------------------------------------------------------------------

	void TargetInitialization(){
		
		for(int i=0; i<_AlphaTarget.Length ; i++){
			
			_AlphaTarget[i].GetComponent<UISprite>().alpha = _AlphaEachValue[i];
			
		}
		
		// Scale (0, 0, 1) hides the targets until ScaleTo grows x and y to 1.
		_initValue.Set(0f, 0f, 1f);
		_TransformTarget[0].transform.localScale = _initValue;
		_TransformTarget[1].transform.localScale = _initValue;
		
		_initValue.Set(0f, 120f, 0f);
		_TransformTarget[0].transform.localPosition = _initValue;
		
		_initValue.Set(0f, 17f, 0f);
		_TransformTarget[1].transform.localPosition = _initValue;
		
	}
	
	//-------------------------------------------------------------------

	void iTweenStop(){
		
		iTween.Stop(gameObject);
		
		for(int i=0;i<_TransformTarget.Length;i++){
			iTween.Stop(_TransformTarget[i]);
		}
		
	}
}
