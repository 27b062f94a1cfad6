/*
 * Attaches an object tagged MapCamera under this camera once MapManager reports that its beginning
 * has ended. Begin wires that object's CameraControl to the rod. Start tries this once and Update
 * retries every frame until it succeeds. TrackingStart, CameraReset and ResetLookAtLure each
 * restore the pose saved in Awake.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {
	private static CameraManager inst = null;

	/// <summary>
	/// Searches the scene on the first call and caches the result. The search repeats on later
	/// calls while no instance has been found.
	/// </summary>
	public static CameraManager Instance() {
		if(inst == null) {
			inst = (CameraManager)FindObjectOfType(typeof(CameraManager));
		}

		return inst;
	}

	public CameraControl camCon;
	private bool begin;

	private Vector3 camPos;
	private Quaternion camRot;

	private Vector3 lookat;	
	private Vector3 pos;

	void Awake() {
		this.animation.enabled = false;
		
		this.gameObject.GetComponent<FollowCamera>().enabled = false;
			
		// Starting pose that the reset and tracking methods return the camera to.
		camPos = transform.position;
		camRot = transform.rotation;
	}

	// Use this for initialization
	void Start () {
		GameObject g = GameObject.FindGameObjectWithTag("MapCamera");
		bool bEnd = false;
		if( MapManager.Instance() != null )
			bEnd = MapManager.Instance().IsBeginEnd();
		if( g == null || bEnd == false)
			return;
		
		Begin(g);
	}
	
	// Update is called once per frame
	void Update () {	
		if(!begin)  {
			GameObject g = GameObject.FindGameObjectWithTag("MapCamera");
			bool bEnd = false;
			if( MapManager.Instance() != null )
				bEnd = MapManager.Instance().IsBeginEnd();

			if(g == null || bEnd == false)
				return;

			Begin(g);
		}
	}

	public void TrackingStart() {
		this.animation.enabled = true;
		this.animation["Tracking"].speed = 1.5f;
		this.animation.Play();
		transform.position = camPos;
		transform.rotation = camRot;
	}

	public void CameraReset() {
		this.animation.Stop();
		this.animation.enabled = false;
		camCon.ResetCamera();
		transform.position = camPos;
		transform.rotation = camRot;
	}
	
	public void Begin(GameObject o) {
		begin = true;

		o.transform.parent = transform;
		camCon = o.GetComponent<CameraControl>();

		camCon.rodControl = RodManager.Instance().gameObject.GetComponent<RodControl>();
		
		Vector3 tpos = o.transform.localPosition;
		// Sets the map camera's local x offset to 0.05 under this transform and keeps its local y
		// and z.
		tpos.x = 0.05f;
		o.transform.localPosition = tpos;		
		camCon.maxAngle = 5;
	}

	public void Pause() {
		camCon.Pause = true;
	}

	public void Resume() {
		camCon.Pause = false;
	}

	public void LookAtLure()
	{
		this.gameObject.GetComponent<FollowCamera>().enabled = true;
	}

	public void ResetLookAtLure()
	{
		this.gameObject.GetComponent<FollowCamera>().enabled = false;
		// camCon stays null until Begin runs, so before that only the follow camera is disabled.
		if(camCon!=null)
		{
			camCon.ResetCamera();
			transform.position = camPos;
			transform.rotation = camRot;
		}
	}


}
