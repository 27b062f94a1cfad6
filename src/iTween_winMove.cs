/*
 * Moves the object to _EndValue's x and y with a configurable time, delay and ease, plus an
 * optional sound delayed by _DelaySFX. OnEnable only raises a flag, and the next Update starts the
 * tweens. OnDisable stops tweens, snaps the object to _StartValue and destroys any AudioSource.
 */
using UnityEngine;

public class iTween_winMove : MonoBehaviour {
	
	public float _Time = 0.5f;			//动画持续时间
	public float _Delay;				//动画延迟时间
	public float _DelaySFX;
	public iTween.EaseType _EaseType = iTween.EaseType.easeOutElastic;
	private GameObject _Go;
	public Vector3 _StartValue;			//动画起始值
	public Vector3 _EndValue;			//动画结束值
	public AudioClip _SFXclip;			//动画播放的音效
	private float _SFXvol;

	private bool _isEnabel;				//是否激活
	
	void Awake(){
		
		_Go = gameObject;
		
	}
	
	void Update () {
		
		if(_isEnabel){
			_isEnabel = false;
			
			// Only x and y are tweened, so local z keeps its value.
			iTween.MoveTo(_Go,iTween.Hash("x", _EndValue.x,
															"y", _EndValue.y,
															"time",_Time,
															"Delay", _Delay,
															"islocal",true,
															"easetype",_EaseType));
			
			_SFXvol = SettingData.Instance().soundVolume;
			
			if(_SFXclip){
				iTween.Stab(_Go,iTween.Hash("audioclip",_SFXclip,
															"pitch",1f,
															"volume",_SFXvol,
															"Delay",_DelaySFX));
			}
			
		}
	}
	
	//-----------------------------------------------------------------------

	void OnEnable(){
		
		_isEnabel = true;
		
	}
	
	//-----------------------------------------------------------------------

	void OnDisable(){
		
		iTween.Stop(gameObject);
		// _StartValue is applied only here, so the first play starts from wherever the object was
		// placed.
		_Go.transform.localPosition = _StartValue;

		// Any exception while removing the AudioSource is swallowed, so OnDisable always
		// completes.
		try{
			if(_Go.GetComponent<AudioSource>() != null){
				Destroy(_Go.GetComponent<AudioSource>());
			}
		}catch{
		}
	}
	
}
