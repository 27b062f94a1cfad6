/*
 * Spins the object continuously about its local z axis while enabled. The angle resets to zero on
 * both enable and disable.
 */
using UnityEngine;

public class iTween_lightBeam_rotation : MonoBehaviour {
	
	bool _isOnEnable;
	
	public float _Time = 20.0f;
	[Range(-1.0f,1.0f)]
	public float _Direction = -1.0f;
	
	void Start () {
		
	}
	
	void Update () {
		
		if(_isOnEnable){
			
			_isOnEnable = false;
			
			// RotateBy amounts are full turns, so _Direction -1 gives one full negative turn every
			// _Time seconds, and 0.5 gives half a positive turn.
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
		
		gameObject.transform.localEulerAngles = Vector3.zero;
		
		_isOnEnable = true;
		
	}
	
	//------------------------------------------------------------------------

	void OnDisable(){
		
		iTween.Stop(gameObject);
		gameObject.transform.localEulerAngles = Vector3.zero;
		
	}
	
	//------------------------------------------------------------------------

}
