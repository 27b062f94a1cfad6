using UnityEngine;

/// <summary>
/// Holds the label fields for a locked map's opening level and price.
/// </summary>
public class SelectMapLock : MonoBehaviour {

	public UILabel labOpenLv;
	public UILabel labPrice;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
