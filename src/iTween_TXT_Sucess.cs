/*
 * Plays a one-shot success text effect on enable. One sprite fades in over 0.18 s and fades out
 * from 0.76 s to 1.26 s. One transform grows from zero scale in 0.18 s, then slides from local y
 * 17 to 0 by 1.26 s. A sound clip plays once. After more than 3 seconds the object deactivates,
 * and OnDisable stops tweens, restores alpha, scale and position, and destroys any AudioSource.
 */
using UnityEngine;

public class iTween_TXT_Sucess : MonoBehaviour {
	
	public GameObject[] _AlphaTarget;
	public GameObject[] _TransformTarget;
	public AudioClip[] _SFXclip;
	
	bool _isOnEnable;
	private Vector3 _initValue = Vector3.zero;
	/// <summary>
	/// Start alphas by _AlphaTarget index. Both entries are 0, and _AlphaTarget may hold at most
	/// two elements.
	/// </summary>
	private float[] _AlphaEachValue = new float[2];
	
	private float _SFXvol;
	float fTime;
	
	void Start () {
		
	}
	
	void Update () {
		
		if(_isOnEnable){
			
			_isOnEnable = false;
			
			// Only index 0 is tweened; a second _AlphaTarget would just be reset to 0.
			iTween.ValueTo(gameObject,iTween.Hash("from",new Vector2(0,0f),
															"to", new Vector2(0,1f),
															"time",0.18f,
															"delay", 0f,
															"onupdate", "ChangeAlpha",
															"easetype","linear"));
			
			iTween.ValueTo(gameObject,iTween.Hash("from",new Vector2(0,1f),
															"to", new Vector2(0,0f),
															"time",0.50f,
															"delay", 0.76f,
															"onupdate", "ChangeAlpha",
															"easetype","linear"));

			
			// The 0.18 s delay lets the scale-up finish before the slide begins.
			iTween.MoveTo(_TransformTarget[0], iTween.Hash("y",0f,
															"time",1.08f,
															"delay", 0.18,
															"easetype","linear",
															"islocal",true));

			iTween.ScaleTo(_TransformTarget[0], iTween.Hash("x",1f,"y",1f,
															"time",0.18f,
															"delay", 0,
															"easetype","linear",
															"islocal",true));
			
			_SFXvol = SettingData.Instance().soundVolume;
			iTween.Stab(gameObject,iTween.Hash(							"delay",0f,
															"audioclip",_SFXclip[0],
															"pitch",1f,
															"volume",_SFXvol));
			
			fTime = 0;
		}
		// The object stays active well past the 1.26 s animation end, showing the text at its
		// final state.
		if(fTime > 3f){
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
		
		// x picks the sprite index and y is the alpha.
		_AlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
		
	}
	
	//-------------------------------------------------------------------

	void TargetInitialization(){
		
		for(int i=0; i<_AlphaTarget.Length ; i++){
			
			_AlphaTarget[i].GetComponent<UISprite>().alpha = _AlphaEachValue[i];
			
		}
		
		// Zero x and y scale hides the target until ScaleTo runs.
		_initValue.Set(0f, 0f, 1f);
		_TransformTarget[0].transform.localScale = _initValue;
		
		_initValue.Set(0f, 17f, 0f);
		_TransformTarget[0].transform.localPosition = _initValue;
		
	}
	
	//-------------------------------------------------------------------

	void iTweenStop(){
		
		iTween.Stop(gameObject);
		
		for(int i=0;i<_TransformTarget.Length;i++){
			iTween.Stop(_TransformTarget[i]);
		}
		
	}
	
}
