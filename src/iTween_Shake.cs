/*
 * Shakes this object in local space once each time it is enabled, using the set amounts, duration
 * and delay. Awake records the start position, and OnDisable stops the shake and puts the object
 * back there.
 */
using UnityEngine;

public class iTween_Shake : MonoBehaviour {
	bool	_isEnable;
	Vector3	_InitPos;

	// index & value
	public float _Delay;
	public Vector2 _ShakeValue;
	public float _Time = 0.2f;

	void Awake() {
		_InitPos = gameObject.transform.localPosition;
		OnDisable();
	}

	void Update() {
		if(_isEnable) {
			_isEnable = false;

			iTween.ShakePosition(gameObject, iTween.Hash("x",
			                                             _ShakeValue.x, "y", _ShakeValue.y, "time", _Time,
			                                             "delay", _Delay, "islocal", true));
		}
	}

	void OnEnable() {
		_isEnable = true;
	}

	void OnDisable() {
		// iTween clear
		iTween.Stop(gameObject);
		gameObject.transform.localPosition = _InitPos;
	}
}
