using UnityEngine;

public class csLogoutScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		loadScene();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void loadScene ()
	{
		// Goes back to scene 1 and shows the loading indicator.
		Application.LoadLevel(1);
		Support.StartIndicator();
	}

}
