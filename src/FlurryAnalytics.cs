using UnityEngine;

/// <summary>
/// Empty component; it has no fields and does nothing each frame.
/// </summary>
public class FlurryAnalytics : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
