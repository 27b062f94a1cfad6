/*
 * Slides a message from x = -890 to 890, pausing briefly at the centre. ShowMessage starts a run
 * and Update moves it a fixed 70 units per frame, so the speed follows the frame rate.
 */
using UnityEngine;
public class ReelChanceMessage : MessageControl
{    
    private float backWidth = 0;
    float startPos = -890;
    float endPos = 890;
    float asRatio;
    int showCnt = -1;
    Vector3 scale;
    // Use this for initialization
    void Awake()
    {
        if (GlobalData.Instance().DeviceModel == DEVICE_MODEL.DEVICE_5X)
        {
            asRatio = GlobalData.Instance().AsRatio;
            // On DEVICE_5X with the Excetion flag and a ratio under 1.15, x and y scale are
            // multiplied by the ratio, e.g. 1.1 turns scale 1 into 1.1; otherwise asRatio is reset
            // to 1.
            if (asRatio < 1.15f && GlobalData.Instance().Excetion)
            {
                scale = this.transform.localScale;
                scale.x = scale.x * asRatio;
                scale.y = scale.y * asRatio;
                this.transform.localScale = scale;

            }
            else
                asRatio = 1.0f;
        }
    }
    void Start()
    {
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (bStartMsg)
        {
            Vector3 pos = this.transform.position;

            if(showCnt < 0)
            {
                pos.x += 70;
                this.transform.position = pos;


                // From -890 it reaches 20 on the 13th frame, is snapped to 0 and held while
                // showCnt counts 10 down to 0 (11 frames). showCnt then stays at -1, so sliding
                // resumes without another stop and ends 13 frames later at x = 910.
                if(showCnt == -2 && pos.x >= 0)
                {
                    pos.x = 0f;
                    this.transform.position = pos;
                    showCnt = 10;
                }
            }
            else
            {
                showCnt--;
            }
            if (pos.x >= endPos)
            {
                bStartMsg = false;
                this.gameObject.SetActive(false);
            }
        }
    }
    public override void ShowMessage()
    {
        bStartMsg = true;
        
        Vector3 pos = this.transform.position;
        pos.x = startPos;
        this.transform.position = pos;
        showCnt = -2;

        this.gameObject.SetActive(true);
    }

}
