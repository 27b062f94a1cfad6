/*
 * Turns touch input into orbit and zoom of two target objects, but only while OnPress has set the
 * pressed flag. A one-finger drag rotates _OrbitTargetX about its x axis and _OrbitTargetY about
 * its y axis. A two-finger pinch scales _OrbitTargetX within about 0.5 to 2. A quick second tap
 * resets both targets.
 */
using UnityEngine;
public class Fish_OrbitControl : MonoBehaviour {
	
	public GameObject 	_OrbitTargetX;
	public GameObject 	_OrbitTargetY;
	private Vector2  	_PrePoint;
	private float		_initTouchDist;
	
	/// <summary>
	/// Seconds since the last touch began, capped near 0.5. A new touch within 0.3 seconds counts
	/// as a double tap.
	/// </summary>
	private float 		_fTime = 0f;
	private bool 		_isDoubleTab = false;
	private bool 		_isPress = false;
	// Update is called once per frame
	void Update () {
		if(_fTime < 0.5f) _fTime += Time.deltaTime;
		
		if(_isPress){
			// The reset runs on the frame after the double tap is seen, because the flag is set
			// further down in the earlier frame.
			if(_isDoubleTab){
				_OrbitTargetX.transform.localRotation = Quaternion.identity;
				_OrbitTargetX.transform.localScale = Vector3.one;
				_OrbitTargetY.transform.localRotation = Quaternion.identity;
				_isDoubleTab = false;
			}

			int touch = Input.touchCount;
			
			if(touch == 0 || touch > 2){
				return;
			}
			
			if(touch == 1){
				Touch varTouch = Input.GetTouch(0);
				
				
				if(varTouch.phase == TouchPhase.Began){
					if(_fTime < 0.3f){
						_isDoubleTab = true;
						_fTime = 0f;
					}else {
						_fTime = 0f;
					}
					_PrePoint = varTouch.position;
				}
				if(varTouch.phase == TouchPhase.Moved){
					// The pixel delta divided by 1.5 gives degrees. A 30-pixel vertical drag turns
					// the X target 20 degrees.
					_OrbitTargetX.transform.Rotate((_PrePoint.y - varTouch.position.y)/1.5f,0,0);
					_OrbitTargetY.transform.Rotate(0,(_PrePoint.x - varTouch.position.x)/1.5f,0);
					_PrePoint = varTouch.position;
				}
				
			}
			
			
			if(touch > 1){
				
				// The scale steps by 0.1 per frame toward spread or pinch, compared with last
				// frame's finger distance. Zoom speed therefore follows frame rate, not how far
				// the fingers moved.
				if(Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) >  _initTouchDist){
					if(_OrbitTargetX.transform.localScale.x < 2f)
						_OrbitTargetX.transform.localScale += new Vector3 (0.1f, 0.1f, 0.1f);
					
				}else if(Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) <  _initTouchDist){
					if(_OrbitTargetX.transform.localScale.x > 0.5f)	
						_OrbitTargetX.transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
					
				
				}
				
				// Stored after the comparison so the next frame compares against this one.
				_initTouchDist =  Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			}

			
		}
	}
	
	void Start() {
		
	}

	void OnPress(bool _isDown){
		_isPress = _isDown;
	}
}
