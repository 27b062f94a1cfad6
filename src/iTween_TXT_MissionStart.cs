/*
 * Slides a banner from local x -750 to 0 in 0.13 s, then from 0.51 s slides it on to 750. It plays
 * a clip once and deactivates the object after more than 1 second. OnEnable stops tweens, resets
 * the position and raises a flag, and the next Update starts the tweens. OnDisable stops tweens
 * again, restores x -750 and destroys any AudioSource, so every enable replays from the start.
 */
using UnityEngine;

public class iTween_TXT_MissionStart : MonoBehaviour {
	
	public GameObject[] _TransformTarget;
	public AudioClip[] _SFXclip;
	
	bool _isOnEnable;
	private Vector3 _initValue = Vector3.zero;
	
	private float _SFXvol;
	float fTime;
	
	void Start () {
		
	}
	
	void Update () {
		
		if(_isOnEnable){
			
			_isOnEnable = false;
			
			iTween.MoveTo(_TransformTarget[0], iTween.Hash("x",0f,
															"time",0.13f,
															"delay", 0f,
															"easetype","easeInOutBack",
															"islocal",true));
			
			// The 0.51 s delay holds the banner at x 0 after the 0.13 s entry. The exit ends at
			// 0.51 + 0.13 = 0.64 s.
			iTween.MoveTo(_TransformTarget[0], iTween.Hash("x",750f,
															"time",0.13f,
															"delay", 0.51f,
															"easetype","easeInOutBack",
															"islocal",true));
			
			_SFXvol = SettingData.Instance().soundVolume;
			iTween.Stab(gameObject,iTween.Hash(							"delay",0f,
															"audioclip",_SFXclip[0],
															"pitch",1f,
															"volume",_SFXvol));
			
			fTime = 0;
		}
		if(fTime > 1f){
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

	void TargetInitialization(){
		
		// Restores the start point the first MoveTo moves away from.
		_initValue.Set(-750, 0f, 0f);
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
