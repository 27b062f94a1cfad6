/*
 * Blinks one sprite and repeats a sound for as long as the object stays enabled. The alpha
 * ping-pongs between 0 and 1 every 0.5 s, and iTween.Stab loops the clip. There is no timer; only
 * disabling stops it. OnDisable stops this object's tweens, sets alpha back to 0 and destroys any
 * AudioSource.
 */
using UnityEngine;

public class iTween_TXT_Warning : MonoBehaviour {
	
	public GameObject[] _AlphaTarget;
	public AudioClip[] _SFXclip;
	
	bool _isOnEnable;
	/// <summary>
	/// It has one entry, so _AlphaTarget may hold at most one element.
	/// </summary>
	private float[] _AlphaEachValue = new float[1];
	
	private float _SFXvol;
	
	void Start () {
		
	}
	
	void Update () {
		
		if(_isOnEnable){
			
			_isOnEnable = false;
			
			// x = 0 selects _AlphaTarget[0], and y carries the alpha.
			iTween.ValueTo(gameObject,iTween.Hash("from",new Vector2(0,0f),
																"to", new Vector2(0,1f),
																"time",0.50f,
																"delay", 0f,
																"onupdate", "ChangeAlpha",
																"easetype","linear",
																"looptype","pingPong"));
			
			
			_SFXvol = SettingData.Instance().soundVolume;
			iTween.Stab(gameObject,iTween.Hash(							"delay",0f,
																"audioclip",_SFXclip[0],
																"pitch",1f,
																"volume",_SFXvol,
																"looptype","loop"));
			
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
		
		_AlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
		
	}
	
	//-------------------------------------------------------------------

	void TargetInitialization(){
		
		for(int i=0; i<_AlphaTarget.Length ; i++){
			
			_AlphaTarget[i].GetComponent<UISprite>().alpha = _AlphaEachValue[i];
			
		}

	}
	
	//-------------------------------------------------------------------

	void iTweenStop(){
		
		// Only this object is stopped, because every tween here runs on it.
		iTween.Stop(gameObject);
		
	}
	
}
