/*
 * Displays one dated reward cell: SetItem fills the day number and reward icon, and CheckItem
 * marks the cell as claimed.
 */
using UnityEngine;

public class AttendItem : MonoBehaviour
{
    public UILabel labDateCount;
    public GameObject goCheck;
    public UIWidget widgetAttGrp;
    public RewardIconMgr rewardMgr;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetItem(int date, int rewardID, int rewardCount)
    {
        labDateCount.text = date.ToString();
        rewardMgr.SetIcon(rewardID, rewardCount);
    }

    /// <summary>
    /// Checked cells dim to alpha 0.7 and show the check mark, playing its scale and alpha tweens
    /// only when isEff is set. Unchecked cells return to full alpha with the mark hidden.
    /// </summary>
    public void CheckItem(bool isCheck, bool isEff)
    {
        if (isCheck)
        {
            widgetAttGrp.alpha = 0.7f;
            if (isEff)
            {
                goCheck.GetComponent<TweenScale>().PlayForward();
                goCheck.GetComponent<TweenAlpha>().PlayForward();
            }
            goCheck.SetActive(true);
        }
        else
        {
            widgetAttGrp.alpha = 1.0f;
            goCheck.SetActive(false);
        }
    }

}
