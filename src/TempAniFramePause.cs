using UnityEngine;

public class TempAniFramePause : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // Freezes clip "Take 001" on its 1-second frame, and again on every enable.
        animation["Take 001"].time = 1f;
        animation["Take 001"].speed = 0;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnEnable()
    {
        animation["Take 001"].time = 1f;
        animation["Take 001"].speed = 0;
    }
}
