using UnityEngine;

/// <summary>
/// Jitters the local position around where it was in Awake for as long as _ShakeValue is above
/// zero.
/// </summary>
public class VFX_Shake : MonoBehaviour {

    private Vector3 _InitPos;

    public float _ShakeValue;

	// Use this for initialization
	void Awake () {
        _InitPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {

        // Setting _ShakeValue back to 0 stops the jitter but leaves the object at its last offset
        // rather than at _InitPos.
        if(_ShakeValue > 0.0f)
        {
            transform.localPosition = _InitPos + Random.insideUnitSphere * _ShakeValue;
        }
	}
}
