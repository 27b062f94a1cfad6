using UnityEngine;

/// <summary>
/// Turns the camera's first child toward the target every physics step.
/// </summary>
public class FollowCamera : MonoBehaviour {

	public Transform		targetTransform;
	
	public bool	faceForward;

	public Rigidbody lureBody;
	public ParticleControl    particleControl;
	
	private Transform 		thisTransform;
		
	// Time for the follow act to start & end
	private float startTime;
	
	private bool bTracking;
	
	private Vector3	targetPos;
	
	private bool bDestroy;
		
	// Use this for initialization
	void Awake()
	{
	}
	
	void Start()
	{
		thisTransform = transform;
		bTracking = true;
	}
	
	
	// Update is called once per frame
	void Update()
	{
		if (bDestroy)
		{
			if (Time.time - startTime > 1f)
			{
				return;
			}
		}
	}
	
	void FixedUpdate()
	{
		// Once bDestroy is set tracking stops entirely.
		if (bDestroy)
			return;

		if (bTracking)
		{
		}
		
		targetPos = targetTransform.position;
		// The child rotates, not this transform, so the rig's position is left alone.
		thisTransform.GetChild(0).LookAt(targetPos);
	}
	
	
	private void DestroyScene()
    {
    }
}
