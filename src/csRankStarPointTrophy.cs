/*
 * Shows the player's rank icon, a row of five star-point slots and a trophy tier, and can animate
 * star points being gained. OnEnable calls SetFirstDisplay, which reads Rank, RankPoint and
 * NextRankPoint from Player and sets every group at once. SetDisplayUserInfo starts Update's
 * animation. Every 0.45 seconds it lights one more star until the popup control's quest-clear star
 * count is reached, and moves to the next rank when the row fills. Both paths read and update
 * playerlevel, starlevel and activeStar.
 */
using UnityEngine;

public class csRankStarPointTrophy : MonoBehaviour {

    /// <summary>
    /// Rank_grp needs 32 children, StartPoint_grp needs children named "deactive" and "active" with
    /// five children each, and Trophy_grp needs 8 children. If any are missing, FindChild or
    /// GetChild fails.
    /// </summary>
    public GameObject Rank_grp;
    public GameObject StartPoint_grp;
    public GameObject Trophy_grp;

    int playerlevel;
    int playerlevel_Arr;
    int starlevel;
    int activeStar;

    int m_iStarChangeCount;
    int m_iGetStarPoint;

    /// <summary>
    /// bAni switches the per-frame animation on. fTime accumulates seconds until it reaches
    /// fDelayTime, and then one star step runs.
    /// </summary>
    bool bAni = false;
    float fTime = 0f;
    float fDelayTime = 0.45f;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        if (bAni){
            if (fTime >= fDelayTime)
            {
                // Each step lights one star. Once m_iGetStarPoint steps have run, the next check
                // turns the animation off.
                if (m_iStarChangeCount < m_iGetStarPoint)
                {
                    m_iStarChangeCount++;
                    fTime = 0f;
                    // Below rank 32, the first starlevel slots show as empty outlines and the
                    // first activeStar slots show as lit. At rank 32 or above, all five slots are
                    // shown both ways.
                    if (playerlevel < 32)
                    {
                        activeStar++;

                        for (int i = 0; i < 5; i++)
                        {
                            if (i < starlevel)
                            {
                                StartPoint_grp.transform.FindChild("deactive").GetChild(i).gameObject.SetActive(true);
                            }
                            else {
                                StartPoint_grp.transform.FindChild("deactive").GetChild(i).gameObject.SetActive(false);
                            }

                            if (i < activeStar)
                            {
                                StartPoint_grp.transform.FindChild("active").GetChild(i).gameObject.SetActive(true);
                            }
                            else {
                                StartPoint_grp.transform.FindChild("active").GetChild(i).gameObject.SetActive(false);
                            }
                        }


                        // Replays the scale and alpha tweens on the star just lit. activeStar must
                        // be between 1 and 5 here, or GetChild throws.
                        StartPoint_grp.transform.FindChild("active").GetChild(activeStar - 1).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                        StartPoint_grp.transform.FindChild("active").GetChild(activeStar - 1).gameObject.GetComponent<TweenScale>().PlayForward();
                            
                        StartPoint_grp.transform.FindChild("active").GetChild(activeStar - 1).GetChild(0).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                        StartPoint_grp.transform.FindChild("active").GetChild(activeStar - 1).GetChild(0).gameObject.GetComponent<TweenScale>().PlayForward();

                        StartPoint_grp.transform.FindChild("active").GetChild(activeStar - 1).GetChild(0).gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
                        StartPoint_grp.transform.FindChild("active").GetChild(activeStar - 1).GetChild(0).gameObject.GetComponent<TweenAlpha>().PlayForward();

                    }
                    else {
                        for (int i = 0; i < 5; i++)
                        {
                            StartPoint_grp.transform.FindChild("deactive").GetChild(i).gameObject.SetActive(true);
                            StartPoint_grp.transform.FindChild("active").GetChild(i).gameObject.SetActive(true);
                        }
                    }

                    // The trophy tier is playerlevel in steps of five, capped at 7: 12 gives 2, 33
                    // gives 6 and 40 gives 7.
                    if (playerlevel < 5)
                    {
                        playerlevel_Arr = 0;
                    }
                    else if (playerlevel < 10)
                    {
                        playerlevel_Arr = 1;
                    }
                    else if (playerlevel < 15)
                    {
                        playerlevel_Arr = 2;
                    }
                    else if (playerlevel < 20)
                    {
                        playerlevel_Arr = 3;
                    }
                    else if (playerlevel < 25)
                    {
                        playerlevel_Arr = 4;
                    }
                    else if (playerlevel < 30)
                    {
                        playerlevel_Arr = 5;
                    }
                    else if (playerlevel < 35)
                    {
                        playerlevel_Arr = 6;
                    }
                    else
                    {
                        playerlevel_Arr = 7;
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        if (playerlevel_Arr != i)
                        {
                            Trophy_grp.transform.GetChild(i).gameObject.SetActive(false);
                        }
                        else
                        {
                            Trophy_grp.transform.GetChild(i).gameObject.SetActive(true);
                        }
                    }

                    // Only the rank child at index playerlevel is shown, and no child is shown for
                    // ranks 29 and 30.
                    for (int i = 0; i < 32; i++)
                    {
                        if (playerlevel == i && i != 29 && i != 30)
                        {
                            Rank_grp.transform.GetChild(i).gameObject.SetActive(true);
                        }
                        else
                        {
                            Rank_grp.transform.GetChild(i).gameObject.SetActive(false);
                        }
                    }


                    // At rank 31 or above, the display resets to the player's stored values, and
                    // SetFirstDisplay clears bAni, which ends the animation.
                    if (playerlevel >= 31)
                    {
                        SetFirstDisplay();
                    }
                    else if (starlevel - activeStar <= 0)
                    {
                        // All required stars are lit, so the next step starts a new rank at zero
                        // stars. The rank icon and trophy were set before this increment, so they
                        // change on the following step. Example: with starlevel 3, activeStar 2
                        // and two points gained, step one fills the row and raises the rank, and
                        // step two lights one star under the new rank.
                        playerlevel++;
                        activeStar = 0;

                        starlevel = Player.Instance().NextRankPoint;



                    }
                }
                else
                {
                    bAni = false;
                    fTime = 0f;
                }
            }
            else {
                // The timer advances only while waiting, and each step resets it, so steps are at
                // least fDelayTime apart.
                fTime += Time.deltaTime;
            }
        }
    }
    void OnEnable()
    {
        SetFirstDisplay();
    }

    /// <summary>
    /// Also called from Update to stop the animation. It clears bAni and fTime and redraws straight
    /// from Player without playing any tweens.
    /// </summary>
    void SetFirstDisplay()
    {
        fTime = 0f;
        bAni = false;
        Player player = Player.Instance();
        playerlevel = player.Rank;
        starlevel = player.NextRankPoint;
        activeStar = player.RankPoint;

        if (playerlevel < 32)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < starlevel)
                {
                    StartPoint_grp.transform.FindChild("deactive").GetChild(i).gameObject.SetActive(true);
                }
                else {
                    StartPoint_grp.transform.FindChild("deactive").GetChild(i).gameObject.SetActive(false);
                }

                if (i < activeStar)
                {
                    StartPoint_grp.transform.FindChild("active").GetChild(i).gameObject.SetActive(true);
                }
                else {
                    StartPoint_grp.transform.FindChild("active").GetChild(i).gameObject.SetActive(false);
                }
            }

        }
        else {
            for (int i = 0; i < 5; i++)
            {
                StartPoint_grp.transform.FindChild("deactive").GetChild(i).gameObject.SetActive(true);
                StartPoint_grp.transform.FindChild("active").GetChild(i).gameObject.SetActive(true);
            }
        }

        for (int i = 0; i < 32; i++)
        {
            if (playerlevel == i && i != 29 && i != 30)
            {
                Rank_grp.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Rank_grp.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        if (playerlevel < 5)
        {
            playerlevel_Arr = 0;
        }
        else if (playerlevel < 10)
        {
            playerlevel_Arr = 1;
        }
        else if (playerlevel < 15)
        {
            playerlevel_Arr = 2;
        }
        else if (playerlevel < 20)
        {
            playerlevel_Arr = 3;
        }
        else if (playerlevel < 25)
        {
            playerlevel_Arr = 4;
        }
        else if (playerlevel < 30)
        {
            playerlevel_Arr = 5;
        }
        else if (playerlevel < 35)
        {
            playerlevel_Arr = 6;
        }
        else {
            playerlevel_Arr = 7;
        }

        for (int i = 0; i < 8; i++)
        {
            if (playerlevel_Arr != i)
            {
                Trophy_grp.transform.GetChild(i).gameObject.SetActive(false);
            }
            else {
                Trophy_grp.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Stars count up from the values last read in SetFirstDisplay, and the first new star appears
    /// after fDelayTime.
    /// </summary>
    public void SetDisplayUserInfo()
    {
        bAni = true;
        fTime = 0f;
        m_iStarChangeCount = 0;
        m_iGetStarPoint = RF2UI_Control.instance().popup_control.m_iQuestClearGetStarPoint;
    }
        
}
