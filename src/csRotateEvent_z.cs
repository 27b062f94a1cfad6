using UnityEngine;

public class csRotateEvent_z : MonoBehaviour {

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
			// The reset is deferred from OnEnable to the next Update so each showing begins
			// unrotated.
			bEnable = false;
			transform.localRotation = Quaternion.identity;
		}

        // Same timing as csRotateEvent, but spinning about negative Z; 4 s per turn gives 90
        // degrees per second.
        mRotateTimeValue = Time.deltaTime*360/RotateTime;
        transform.Rotate(new Vector3(0,0,-1)*mRotateTimeValue);
	}
	void OnEnable()
	{
		bEnable = true;
	}
}
