using UnityEngine;

public class UITestCode : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
	{
	}

	void Start () 
	{
		// Camera.current may be null outside rendering, which would throw here.
		Debug.Log("Camera name is : " + Camera.current.name + " pos: " + Camera.current.transform.position.ToString());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
