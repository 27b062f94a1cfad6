/*
 * Slides the first transform target from local x -750 to 0 in 0.3 s. From 0.8 s it slides on
 * toward 750, with an optional sound clip. The object deactivates after more than 1 second.
 * OnEnable and OnDisable both stop tweens and restore x -750, and OnDisable also destroys any
 * AudioSource, so each enable replays the move.
 */
using UnityEngine;

public class iTween_TXT_Swipe_ani : MonoBehaviour {
	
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
															"time",0.3f,
															"delay", 0f,
															"easetype","easeInOutBack",
															"islocal",true));
			
			// The 0.8 s delay holds the target at x 0 for 0.5 s after the entry move.
			iTween.MoveTo(_TransformTarget[0], iTween.Hash("x",750f,
															"time",0.3f,
															"delay", 0.8f,
															"easetype","easeInOutBack",
															"islocal",true));
			
			// An empty _SFXclip array plays no sound instead of failing on index 0.
			if(_SFXclip.Length > 0){
				_SFXvol = SettingData.Instance().soundVolume;
				
				iTween.Stab(gameObject,iTween.Hash(							"delay",0f,
																"audioclip",_SFXclip[0],
																"pitch",1f,
																"volume",_SFXvol));
			}
			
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
		
		// The start point the entry MoveTo moves away from.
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
