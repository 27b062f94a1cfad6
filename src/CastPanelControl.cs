/*
 * Slides a panel down into place. Awake records the resting position, raised 90 units on some
 * devices or lowered... 5 units on others, then moves the panel 180 units along its local up axis.
 * After ShowPanel(true), Update lowers it 5 world units per frame until its y reaches or passes
 * the resting y, then snaps it to rest. ShowPanel(false) snaps it to rest and lifts it 180 again.
 */
using UnityEngine;

public class CastPanelControl : MonoBehaviour {
    bool bShow;
    Vector3 panelPosition;
    float asRatio;

    void Awake() {
        panelPosition = transform.position;
        if(GlobalData.Instance().DeviceModel != 3 && GlobalData.Instance().Generation == 3)
        {
            panelPosition.y += 90.0f;
        }
        else if(GlobalData.Instance().DeviceModel == 2)
        {
            asRatio = GlobalData.Instance().AsRatio;
            if(asRatio < 1.15f && GlobalData.Instance().Excetion)
            {
                panelPosition.y += 5.0f;
            }
            else
            {
                asRatio = 1.0f;
            }
        }
        transform.Translate(0f, 180f, 0f);
    }
    
    void Start() {
        SetLineFeet(0);
    }
    
    void Update() {
        if (bShow) {
            Vector3 newPosition = transform.position;
            newPosition.y -= 5f;
            // Any overshoot from the last step is corrected by snapping to the recorded position.
            if (newPosition.y <= panelPosition.y) {
                transform.position = panelPosition;
                bShow = false;
            }
            else {
                transform.position = newPosition;
            }
        }
    }
    
    public void ShowPanel(bool show) {
        bShow = show;
        if (!bShow) {
            transform.position = panelPosition;
            transform.Translate(0f, 180f, 0f);
        }
    }
    
    public void SetLineFeet(int feet) {
    }
}
