using UnityEngine;

public class csRotateEvent : MonoBehaviour {

    public float RotateTime = 4f;
    float mRotateTimeValue;
	bool bEnable = false;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bEnable)
		{
			// The rotation is reset on the first Update after enabling, so each showing starts
			// facing forward.
			bEnable = false;
			transform.localRotation = Quaternion.identity;
		}

        // Degrees this frame so a full turn takes RotateTime seconds; at 4 s and 60 fps that is
        // 1.5 degrees per frame. A RotateTime of zero divides by zero.
        mRotateTimeValue = Time.deltaTime*360/RotateTime;
        transform.Rotate(Vector3.up*mRotateTimeValue);
	}
	void OnEnable()
	{
		bEnable = true;
	}
}
