/*
 * Pops a message up from nothing, growing its scale every frame, fading it once it passes normal
 * size, and hiding it again when it reaches triple size.
 */
using UnityEngine;

public class BiteMessage : MessageControl {

	float colorAlpha = 1.0f;
	float scalefactor = 1.0f;
	
	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		if (bStartMsg)
		{
			scalefactor += 0.08f;			
			transform.localScale = (Vector3.one * scalefactor);
			
			// At 0.08 per frame the scale passes 1.0 on about the 13th frame, so the fade starts
			// there.
			if (scalefactor > 1.0f){
				colorAlpha -= 0.05f;
				Color color = renderer.material.color;
				color.a = colorAlpha;
				renderer.material.color = color;
			}
			
			if (scalefactor >= 3.0f)
			{
				bStartMsg = false;
				gameObject.SetActive(false);
			}
		}
	}

	public override void ShowMessage()
	{
		bStartMsg = true;
		scalefactor = 0.0f;
		colorAlpha = 1.0f;
		Color color = renderer.material.color;
		color.a = colorAlpha;
		renderer.material.color = color;
		gameObject.SetActive(true);
		transform.localScale = Vector3.one * scalefactor;
	}
}
