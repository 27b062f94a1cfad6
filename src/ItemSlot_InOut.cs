/*
 * Turns an arrow sprite to follow a position tween: the arrow's z angle tracks how far the tween's
 * x has moved from its start value.
 */
using UnityEngine;

public class ItemSlot_InOut : MonoBehaviour {
	
	public TweenPosition _TweenScale;
	public GameObject _BTN_arrow_Sprite;
	float _TweenValue;
	Vector3 _RotationValue;

	// Use this for initialization
	void Awake () {
		_TweenScale.tweenFactor = 1f;
		_RotationValue = _BTN_arrow_Sprite.transform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// When value.x equals from.x the ratio is 0 and the arrow sits at 180 degrees; when x
		// reaches 0 the arrow sits at 0 degrees.
		_TweenValue = 1 - _TweenScale.value.x / _TweenScale.from.x;
		_RotationValue.z = 180 * (1 - _TweenValue);
		_BTN_arrow_Sprite.transform.localEulerAngles = _RotationValue;
	}
}
