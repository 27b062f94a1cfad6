/*
 * Mirrors the player's coins, bucks and energy into labels every frame. Coins and bucks are cast
 * to int and written only when they change. Energy uses the same below-max, MAX and overflow
 * display as InfoEnergyBar.
 */
using UnityEngine;

public class InfoMoneyBar : MonoBehaviour {

    private Player mPlayer;
    public UILabel lb_ticketCount;
    public UILabel lb_ticketTimer;
    public UILabel lb_Coin;
    public UILabel lb_Bucks;

    /// <summary>
    /// Cached values start at 0, so a balance of 0 never rewrites its label until it changes.
    /// </summary>
    private int mCoins;
    private int mBucks;

    // Use this for initialization
    void Start () 
    {
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    // Update is called once per frame
    void Update () 
    {
        if (null == mPlayer)
        {
            mPlayer = Player.Instance(); 
        }

        if (mCoins != (int)mPlayer.Coins)
        {
            mCoins = (int)mPlayer.Coins;
            lb_Coin.text = mCoins.ToString();
        }
        if (mBucks != (int)mPlayer.Bucks)
        {
            mBucks = (int)mPlayer.Bucks;
            lb_Bucks.text = mBucks.ToString();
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
    }
}
