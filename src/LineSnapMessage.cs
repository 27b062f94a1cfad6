/*
 * Drops a message downward and fades it each frame, then returns it to the height recorded in
 * Start and hides it.
 */
using UnityEngine;

public class LineSnapMessage : MessageControl {

	private float posY = 0.0f;
	private float colorAlpha = 1.0f;
	
	// Use this for initialization
	void Start () {
		
		gameObject.SetActive(false);
		posY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (bStartMsg)
		{
			Vector3 position = transform.position;
			position.y -= 1.5f;
			transform.position = position;
			colorAlpha -= 0.02f;
			Color color = renderer.material.color;
			color.a = colorAlpha;
			renderer.material.color = color; 
			if (colorAlpha <= 0.0f){
				bStartMsg = false;
				position.y = posY;
				transform.position = position;
				gameObject.SetActive(false);
			}
		}
	}
	
	public override void ShowMessage()
	{
		bStartMsg = true;
		// Starting above 1 gives 55 steps of 0.02 before the alpha reaches zero, a drop of about
		// 82.5 units.
		colorAlpha = 1.1f;
		gameObject.SetActive(true);
	}
}
