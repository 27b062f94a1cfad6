using UnityEngine;

public class Temp_Gizmo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
    void OnDrawGizmos()
    {
        // The icon file is looked up by name in the Gizmos folder.
        Gizmos.DrawIcon(transform.position, "Gizmo_cross.psd", true);
    }
}
