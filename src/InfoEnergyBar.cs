/*
 * Shows the player's energy count, a refill timer or "MAX" or the overflow, and the energy cost of
 * the selected map. Update refreshes it every frame through SetInfo(false). Show sets the cost
 * label at once and toggles visibility. When energy is at or above the maximum, the count shows
 * max/max, so 7 of 5 displays "5/5" with timer "+ 2".
 */
using UnityEngine;

public class InfoEnergyBar : MonoBehaviour {

    private Player mPlayer;
    public UILabel lb_ticketCount;
    public UILabel lb_ticketTimer;
    public UILabel lb_spendEnergyValue;

    /// <summary>
    /// Cost last written to lb_spendEnergyValue; the label is rewritten only when the looked-up
    /// cost differs.
    /// </summary>
    private int m_iCurrentSpendEnergy;

	// Use this for initialization
	void Start () {

    }

    void OnEnable()
    {
        
    }

    void OnDisable()
    {
        
    }

    // Update is called once per frame
	void Update () {
        SetInfo(false);
	}

    /// <summary>
    /// isInit resets the cached cost to 0, which makes the comparison below rewrite the label,
    /// except when the current cost is also 0.
    /// </summary>
    public void SetInfo(bool isInit)
    {
        if (isInit)
        {
            m_iCurrentSpendEnergy = 0;
        }

        if (mPlayer == null)
        {
            mPlayer = Player.Instance();
        }

        int iCurEnergy = (int)mPlayer.Energy;
        if (iCurEnergy < mPlayer.MaxEnergy)
        {
            string strTime = Player.Instance().EnergyCheckTime;
            lb_ticketTimer.text = strTime;

            lb_ticketCount.text = iCurEnergy + "/" + mPlayer.MaxEnergy;
        }
        else
        {
            int iOver = iCurEnergy - mPlayer.MaxEnergy;
            if (iOver == 0)
            {
                lb_ticketTimer.text = "MAX";
            }
            else
            {
                lb_ticketTimer.text = "+ " + iOver;
            }

            lb_ticketCount.text = mPlayer.MaxEnergy.ToString() + "/" + mPlayer.MaxEnergy.ToString();
        }

        if (m_iCurrentSpendEnergy != RF2UI_Control.instance().spendEnergy[RF2UI_Control.instance().selectMapControl.SpendEnergyCode])
        {
            m_iCurrentSpendEnergy = RF2UI_Control.instance().spendEnergy[RF2UI_Control.instance().selectMapControl.SpendEnergyCode];
            lb_spendEnergyValue.text = "-" + m_iCurrentSpendEnergy.ToString();
        }
    }

    public void OnClickPlusBtn()
    {
        RF2UI_Control.instance().ShowRechargeEnergy();
    }

    public void Show(bool isShow)
    {
        if (isShow)
        {
            m_iCurrentSpendEnergy = RF2UI_Control.instance().spendEnergy[RF2UI_Control.instance().selectMapControl.SpendEnergyCode];
            lb_spendEnergyValue.text = "-" + m_iCurrentSpendEnergy.ToString();

            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
