/*
 * Holds the player's rank, the points toward the next rank and the running total, with rankUpData
 * giving per-rank thresholds, names and rewards indexed by the current rank. CheckNextRankUp adds
 * earned points and sets the RankUp and MaxRank flags that quest processing reads right after; the
 * SetCurRank methods load stored values directly.
 */
using UnityEngine;

public class RankUpManager : MonoBehaviour {

    public RankUpData[] rankUpData;

    private int nCurRank;
    private int nRankPoint;
    private int nTotalRankPoint;
    private int nGetPoint;
    private bool bRankUp;
    private bool bMaxRank;

    public int Rank
    {
        get { return nCurRank; }
    }
    public int RankPoint
    {
        get { return nRankPoint; }
    }
    public int TotalRankPoint
    {
        get { return nTotalRankPoint; }
    }
    public int NextRankPoint
    {
        get { return rankUpData[nCurRank].nNextRankPoint; }
    }

    public int GetPoint
    {
        get { return nGetPoint; }
    }

    public bool RankUp
    {
        get { return bRankUp; }
    }

    public bool MaxRank
    {
        get { return bMaxRank; }
    }
    
	// Use this for initialization
	void Start () {
	}	
	// Update is called once per frame
	void Update () {
	}

    public void SetCurRank(int rank, int point, int totalPoint)
    {
        try
        {
            // Only an increase triggers the effect and analytics, which report rank + 1, so rank 0
            // is sent as 1. Any exception is swallowed so the values below are still stored.
            if (rank > nCurRank)
            {
                if (GameMain.Instance().CurrentScene > GameMain.SceneNum.MapSelect)
                    RF2UI_Control.instance().popup_control.SetRankUpEffect(true, rank, nCurRank);

                MonoSingleton<Analytics.Adbrix>.Instance.AdbrixSetCustomCohort(1, "" + (rank + 1));
                MonoSingleton<Analytics.Adbrix>.Instance.AdbrixFirstTimeExperience("USER_LEVEL_" + (rank + 1));
            }
        }
        catch { }

        nCurRank = rank;
        nRankPoint = point;
        nTotalRankPoint = totalPoint;
	}

    public void SetCurRank4001(int rank, int point, int totalPoint)
    {
        nCurRank = rank;
        nRankPoint = point;
        nTotalRankPoint = totalPoint;
    }

    public bool CheckNextRankUp(int point)
    {
        // From rank 31 up no points are added: both flags are set, the points are kept in
        // nGetPoint and false is returned.
        if (nCurRank >= 31)
        {
            bRankUp = true;
            nGetPoint = point;
            bMaxRank = true;
            return false;
        }

        RankUpData data = rankUpData[nCurRank];
        nRankPoint += point;
        nTotalRankPoint += point;

        // At most one rank per call, with the excess carried over: at 80 of 100, earning 50 gives
        // 130, so 30 remains and the rank rises by one.
        if (nRankPoint >= data.nNextRankPoint)
        {
            nRankPoint -= data.nNextRankPoint;
            nCurRank++;
            bRankUp = true;
            return true;
        }
        bRankUp = false;
        return false;
    }

    public RankUpData RewardData()
    {
        RankUpData data = rankUpData[nCurRank];
        return data;
    }

    public string RankNameUser()
    {
        return rankUpData[nCurRank].rankName;
    }

    public string RankNameItem(int idx)
    {
        return rankUpData[idx].rankName;
    }

    public void RankUpForce()
    {
        // Raises exactly one rank and drops progress toward the next; the total is left unchanged.
        nCurRank += 1;
        nRankPoint = 0;
        bRankUp = true;
    }

    public void Reset()
    {
        nCurRank = 0;
        nRankPoint = 0;
        nTotalRankPoint = 0;
        nGetPoint = 0;
        bRankUp = false;
        bMaxRank = false;
    }
}
