using UnityEngine;

public class UITestCode : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
	{
	}

	void Start () 
	{
		// Camera.current may be null outside rendering, so fall back to the main camera.
		Camera cam = Camera.current != null ? Camera.current : Camera.main;
		if (cam != null)
			Debug.Log("Camera name is : " + cam.name + " pos: " + cam.transform.position.ToString());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
