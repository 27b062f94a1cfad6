/*
 * Loops a squash-and-stretch pulse on the first transform target while enabled. OnEnable resets
 * the scale to (1.02, 0.98), and the next Update tweens it toward (0.98, 1.02). There is no timer
 * or sound; only OnDisable stops the loop and restores the start scale.
 */
using UnityEngine;

public class iTween_TXT_Swipe : MonoBehaviour {
	
	public GameObject[] _TransformTarget;
	
	bool _isOnEnable;
	private Vector3 _initValue = Vector3.zero;
	
	void Start () {
		
	}
	
	void Update () {
		
		if(_isOnEnable){
			
			_isOnEnable = false;
			
			// pingPong swings back and forth between the reset scale and this one, 0.24 s each
			// way, until stopped.
			iTween.ScaleTo(_TransformTarget[0], iTween.Hash("x",0.98f,"y",1.02f,
															"time",0.24f,
															"delay", 0,
															"easetype","linear",
															"islocal",true,
															"looptype","pingPong"));
			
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
		
	}
	
	//-------------------------------------------------------------------

	void TargetInitialization(){
		
		// This must differ from the ScaleTo target, or the pulse would not move.
		_initValue.Set(1.02f, 0.98f, 1f);
		_TransformTarget[0].transform.localScale = _initValue;
		
	}
	
	//-------------------------------------------------------------------

	void iTweenStop(){
		
		iTween.Stop(gameObject);
		
		for(int i=0;i<_TransformTarget.Length;i++){
			iTween.Stop(_TransformTarget[i]);
		}
		
	}
}
