/*
 * Keeps the player's top bar in step with the Player singleton by rereading it every frame. It
 * covers coins, bucks, energy count and refill timer, level, experience bar, trophy group and the
 * hot-time panel. Button clicks are routed by the clicked GameObject's name to RF2UI_Control's
 * recharge and info screens, but only once GameMain reports that loading has ended.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerInfoUI : MonoBehaviour
{
	public RF2UI_Control mUIControl;
	
    Player mPlayer;

	public UILabel lb_ticketCount;
	public UILabel lb_ticketTimer;
	public UISprite Player_Exp_bar;
	public UILabel lb_ExpLvValue;
	int playerlevel = 0;
	/// <summary>
	/// Cached balances let the coin and bucks labels be rewritten only when a value changes; they
	/// start at 0, so a balance of 0 leaves each label's initial text in place.
	/// </summary>
	int mCoins;
	int mBucks;
	public UILabel lb_Coin;
	public UILabel lb_Bucks;
	public GameObject [] Trophy_grp;
    public GameObject GoHotTime;
    public UILabel labHotTimeOrg;
    public UILabel labHotTimeHot;
    public UILabel labHotTimeRemain;
	
	// Update is called once per frame
	void Update()
	{
		SetPlayerInfo();
	}
	
	public void SetPlayerInfo()
	{
		
		// The Player is fetched on the first call and kept for every later frame.
		if(mPlayer == null)
		{
			mPlayer = Player.Instance();
		}

        if (mCoins != (int)mPlayer.Coins)
		{
			mCoins = (int)mPlayer.Coins;
			lb_Coin.text = mCoins.ToString();
		}

		if(mBucks != (int)mPlayer.Bucks)
		{
			mBucks = (int)mPlayer.Bucks;
			lb_Bucks.text = mBucks.ToString();
		}

		int nCurTicket = mPlayer.Energy;

		// Below the cap the timer label shows the refill time and the count is real, e.g. 3 of 5
		// gives "3/5". At or above it the count is clamped to "5/5" and the timer shows "MAX" or
		// the surplus, e.g. 7 of 5 gives "+ 2".
		if (nCurTicket < mPlayer.MaxEnergy)
		{
            string time = Player.Instance().EnergyCheckTime;
			
			lb_ticketTimer.text = time;
			lb_ticketCount.text =  nCurTicket.ToString() + "/" + mPlayer.MaxEnergy.ToString();
		}
		else
		{
            int over = nCurTicket - mPlayer.MaxEnergy;
			if (over == 0)
			{
				lb_ticketTimer.text = "MAX";
			}
			else
			{
				lb_ticketTimer.text = "+ " + over;
			}
			lb_ticketCount.text =  mPlayer.MaxEnergy.ToString() + "/" + mPlayer.MaxEnergy.ToString();
		}

        playerlevel = mPlayer.Rank;
		lb_ExpLvValue.text = string.Empty + (1 + playerlevel);

        // 트로피 묶음 이미지
        int nTrophyBundleIdx = 0;
        // Rank 12 shows "13" on the level label and picks trophy group 12 / 5 = 2; from rank 32 on
        // the bar is emptied and group 7 is used, so Trophy_grp needs at least eight entries.
        if (playerlevel < 32)
        {
            Player_Exp_bar.fillAmount = mPlayer.CurExp / mPlayer.NextExp;
            nTrophyBundleIdx = (playerlevel / 5);
        }
        else
        {
            Player_Exp_bar.fillAmount = 0.0f;
            nTrophyBundleIdx = 7;
        }

        for (int i = 0; i < 8; ++i)
        {
            if (nTrophyBundleIdx != i)
            {
                Trophy_grp[i].SetActive(false);
            }
            else
            {
                Trophy_grp[i].SetActive(true);
            }
        }

        if (mPlayer.HotTimeEndTime > 0)
        {
            this.GoHotTime.SetActive(true);
            labHotTimeRemain.text = GlobalData.Instance().getReminTimeHHMMSS(mPlayer.HotTimeEndTime);
            labHotTimeOrg.text = mPlayer.HotTimeOrgEnergy.ToString();
            labHotTimeHot.text = mPlayer.HotTimeHotEnergy.ToString();
        }
        else
        {
            this.GoHotTime.SetActive(false);
        }
    }

	public void OnClickButton(GameObject go)
	{
		if (!GameMain.Instance().LoadingEnd)
			return;
		
		switch(go.name)
		{
		case "166_Plus_btn_coin":
			mUIControl.ShowRechargeCoin();
			break;
		case "166_Plus_btn_bucks":
			mUIControl.ShowRechargeBucks();
			break;
		case "166_Plus_btn_ticket":	// 166
			mUIControl.ShowRechargeEnergy();
			break;
		case "167_info_btn":	// 167
			mUIControl.ShowPlayerInfo();
			break;
		}
	}
}
