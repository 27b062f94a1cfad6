using UnityEngine;

public class StartUp : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The key has to be set before other AppsFlyer calls.
		AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY_HERE");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
