using UnityEngine;

public class TitleAll_P_LogoScale : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		Vector3 temp = transform.localScale;
		// Logo width and height follow aspect ratio; a 16:9 screen gives 1.78 × 1.5 ≈ 2.67. Z
		// scale is kept.
		float scaleNum = ((float)Screen.width / (float)Screen.height) * 1.5f;
		
		temp.x = scaleNum;
		temp.y = scaleNum;
		transform.localScale = temp;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
