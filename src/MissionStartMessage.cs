/*
 * Slides a message from x -890 to the centre, holds it there for a few frames, then slides it on
 * to 890 and hides it; on device model 2 it is first rescaled by the aspect ratio.
 */
using UnityEngine;

public class MissionStartMessage : MessageControl {

	private float startPos = -890.0f;
    private float endPos = 890.0f;
	private float backWidth;
    private int showCnt = -1;

    private float asRatio;
    private Vector3 scale;

    void Awake(){

        if (GlobalData.Instance().DeviceModel == 2){

            asRatio = GlobalData.Instance().AsRatio;
            // Scales x and y only when the ratio is below 1.15 and the Excetion flag is set.
            if (asRatio < 1.15f && GlobalData.Instance().Excetion){
                scale = transform.localScale;
                scale.x *= asRatio;
                scale.y *= asRatio;

                transform.localScale = scale;
            }
            else
            {
                asRatio = 1.0f;
            }
        }
    }

	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
		if (bStartMsg)
		{
            Vector3 position = transform.position;

            if (showCnt < 0){
                position.x += 55f;
                transform.position = position;
                // A count of -2 marks the slide-in: in 55-unit steps from -890 the 17th lands at
                // 45, is snapped to 0 and starts the count at 10.
                if (showCnt == -2 && position.x >= 0.0f){
                    position.x = 0.0f;
                    transform.position = position;
                    showCnt = 10;

                }
            }
            else{
                showCnt--;
            }


			if (position.x >= endPos){
				bStartMsg = false;
				
				gameObject.SetActive(false);
			}
		}
	}
	
	public override void ShowMessage()
	{
		bStartMsg = true;
        Vector3 position = transform.position;
        position.x = startPos;
        transform.position = position;
        showCnt = -2;

		gameObject.SetActive(true);
	}
}
