using UnityEngine;

public class waterLight : MonoBehaviour {
	public Texture[] waterTex;
	public float updateTime = 0.05f;
	int texIndex = 0;
	float timer = 0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if( timer < updateTime )
			return;
		// Resetting to 0 drops any overshoot, so 0.05 gives at most 20 frames per second. waterTex
		// must not be empty.
		timer = 0;
		texIndex ++;
		if(texIndex >= waterTex.Length)
		{
			texIndex = 0;
		}
		renderer.material.mainTexture = waterTex[texIndex];
	}
}
