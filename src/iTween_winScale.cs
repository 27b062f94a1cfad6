/*
 * Pops the object in by scaling it from zero to the x and y scale it had at Awake, with an
 * optional sound. isPlaying becomes true when the tween starts and false in the oncomplete
 * callback OnTweenComplete; callers poll it through IsPlaying. AniPlay restarts the effect by
 * calling OnDisable and then OnEnable.
 */
using UnityEngine;

public class iTween_winScale : MonoBehaviour {

	public float _Delay;				//延迟时间
	public float _DelaySFX;
	private GameObject _Go;				//物体
	private Vector2 _ScaleValue = Vector3.one;
	private float _SFXvol;

	private bool _isEnabel;				//是否激活
	private bool isPlaying;				//是否正在播放动画
	
	public float _Time = 0.5f;			//动画持续时间
	public Vector3 _InitScale = Vector3.zero;
	public AudioClip _SFXclip;			//音效
	[Range(0f,1f)]
	public float _AdjustSFXVol = 1.0f;
	public iTween.EaseType _EaseType = iTween.EaseType.easeOutElastic;
	
	void Awake(){
		
		_Go = gameObject;
		
		// Records the authored scale before zeroing it. An authored scale of (1.2, 1.2, 1) makes
		// 1.2 the target for both axes.
		_ScaleValue.x = _Go.transform.localScale.x;
		_ScaleValue.y = _Go.transform.localScale.y;
		_Go.transform.localScale = Vector3.zero;
	}
	
	void Update () {
		
		if(_isEnabel){
			
			_isEnabel = false;
			isPlaying = true;
			
			iTween.ScaleTo(_Go,iTween.Hash("x",_ScaleValue.x, "y",_ScaleValue.y,
															"time", _Time,
															"Delay", _Delay,
															"islocal",true,
															"easetype",_EaseType,
															"oncomplete","OnTweenComplete"));
			
			if(_SFXclip != null){
				
				// For example, soundVolume 0.8 × _AdjustSFXVol 0.5 plays at 0.4.
				_SFXvol = SettingData.Instance().soundVolume * _AdjustSFXVol;
				
				iTween.Stab(_Go,iTween.Hash(							"audioclip",_SFXclip,
																"pitch",1f,
																"volume",_SFXvol,
																"Delay", _DelaySFX));
			
			}
			
		}
	}
	
	//-----------------------------------------------------------------------

	void OnEnable(){
		_isEnabel = true;
	}
	
	//-----------------------------------------------------------------------

	void OnDisable(){
		
		// A stopped tween never calls OnTweenComplete, so isPlaying stays true until a restarted
		// tween finishes.
		iTween.Stop(gameObject);

		// The next play starts from _InitScale, which is zero unless set otherwise.
		_Go.transform.localScale = _InitScale;

		try{
			if(_Go.GetComponent<AudioSource>() != null){
				Destroy(_Go.GetComponent<AudioSource>());
			}
		}catch{
		}
	}

	/// <summary>
	/// 动画表现
	/// </summary>
	public void AniPlay(){
		
		// Resets the scale and raises the flag; the tween itself starts on the next Update.
		OnDisable();
		OnEnable();
		
	}
	
	/// <summary>
	/// 动画播放完毕
	/// </summary>
	public void OnTweenComplete(){
		
		isPlaying = false;
		
	}
	
	/// <summary>
	/// 动画是否在在播放
	/// </summary>
	/// <returns><c>true</c>, if playing was ised, <c>false</c> otherwise.</returns>
	public bool IsPlaying()
	{
		return isPlaying;
	}
	//-----------------------------------------------------------------------

}
