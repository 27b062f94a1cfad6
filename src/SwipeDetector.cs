/*
 * Logs a horizontal swipe for the first touch by remembering where it began and, on release,
 * comparing only the x movement against minSwipeDistX.
 */
using UnityEngine;

public class SwipeDetector : MonoBehaviour {
	
	public float minSwipeDistY;
	public float minSwipeDistX;
	
	private Vector2 startPos;
	
	
	void Update() {
		if (Input.touchCount > 0){
			Touch touch = Input.touches[0];
			
			switch (touch.phase) {
			case TouchPhase.Began :
				startPos = touch.position;
				break;
				
			case TouchPhase.Ended :
				// Y is zeroed so the magnitude is the absolute x distance, e.g. a start of 100 and
				// an end of 40 gives 60, which logs a left swipe if minSwipeDistX is 50.
				Vector3 dir3 = new Vector3(touch.position.x, 0.0f, 0.0f) - new Vector3(startPos.x, 0.0f, 0.0f);
				
				float swipeValue = dir3.magnitude;
				
				if(swipeValue > minSwipeDistX) {
					float swipeSign = Mathf.Sign(touch.position.x - startPos.x);
					
					if (swipeSign > 0.0f) {
						Debug.Log("Swipe Right");
					} else if (swipeSign < 0.0f) {
						Debug.Log("Swipe Left");
					}
				}
				break;
			}
		}
	}
}
