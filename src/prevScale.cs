using UnityEngine;

public class prevScale : MonoBehaviour
{
	Vector3		scale;

	// Use this for initialization
	void Start ()
	{
		scale = this.transform.localScale;
		// Resets x and y scale to 1 and keeps the z scale.
		scale.x = 1.0f;
		scale.y = 1.0f;
		this.transform.localScale = scale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
