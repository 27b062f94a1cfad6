/*
 * Spins the object continuously about local z while enabled, like the light beam. On disable it
 * returns to the angle recorded at enable instead of zero.
 */
using UnityEngine;

public class iTween_lightBlink_rotation : MonoBehaviour {
	
	bool _isOnEnable;
	bool _isInitAngle;
	private Vector3 _initAngle = Vector3.zero;
	
	public float _Time = 50.0f;
	[Range(-1.0f,1.0f)]
	public float _Direction = -1.0f;
	
	void Start () {
		
	}
	
	void Update () {
		
		if(_isOnEnable){
			
			_isOnEnable = false;
			
			iTween.RotateBy(gameObject,iTween.Hash("z",_Direction,
													"time",_Time,
													"delay", 0f,
													"islocal",true,
													"looptype","loop",
													"easetype","linear"));
			
			
		}
	}
	
	//------------------------------------------------------------------------

	void OnEnable(){
		
		// The current angle is recorded whenever _isInitAngle is false, and nothing in this class
		// sets it. OnDisable restores that angle, so the value read back is the same.
		if(!_isInitAngle){
			_initAngle = gameObject.transform.localEulerAngles;
			_isOnEnable = true;
		}
		
		iTween.Stop(gameObject);
		// Clears any running spin and restores the recorded angle before the next Update starts a
		// new loop.
		gameObject.transform.localEulerAngles = _initAngle;
		
		_isOnEnable = true;
		
	}
	
	//------------------------------------------------------------------------

	void OnDisable(){
		
		iTween.Stop(gameObject);
		gameObject.transform.localEulerAngles = _initAngle;
		
	}
	
	//------------------------------------------------------------------------

}
