/*
 * Fills one map page with a normal and an expert column. Each column shows either a lock panel
 * with the unlock rank and price, or the map's quest count and gauge.
 * SelectMapPanel.SetSelectMapPage calls SetFocusSelect with the page index, which indexes the
 * required-rank and open-state arrays. When isEffect is true, the page-change tweens are replayed.
 */
using UnityEngine;
using System;

public class SelectMapSetting : MonoBehaviour
{
    public SelectMapQuest NormalQuest;
    public SelectMapQuest ExpertQuest;
    public SelectMapLock NormalLock;
    public SelectMapLock ExpertLock;
    public TweenPosition MapChange_TP;
    public TweenScale MapChange_TS;
    public TweenColor MapChange_TC;
    public GameObject Dot_SpotAlbum;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// A column is locked only when the player's rank is below its requirement and its open state
    /// is 0. Either a high enough rank or a nonzero open state unlocks it. The lock text shows the
    /// requirement plus one, so required rank 4 puts 5 in place of '#'.
    /// </summary>
    public void SetFocusSelect(int index, bool isEffect)
    {
        Player player = Player.Instance();
        // Normal store IDs are 1000800 plus the index, and expert IDs add 100 more, so index 2
        // reads 1000802 and 1000902. Element 1 of the returned array is shown as the price.
        int nStoreIndex = 1000800 + index;
        int nPrice = 0;

        //일반 처리
        if ((player.Rank < RF2UI_Control.instance().aRequireRank[index]) && (player.MapOpenState_Normal[index] == 0))
        {
            //Quest 막고
            NormalQuest.gameObject.SetActive(false);
            NormalLock.gameObject.SetActive(true);
            //잠김 텍스트 지정
            string strOpenLv = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("Unlock_lv");
            strOpenLv = strOpenLv.Replace( "#", (RF2UI_Control.instance().aRequireRank[index] + 1).ToString());
            NormalLock.labOpenLv.text = strOpenLv;

            nPrice = RF2UI_Control.instance().facebook_json.result_Json_4008.GetStoreInfo_Sales_Price(nStoreIndex)[1];
            NormalLock.labPrice.text = nPrice.ToString();
        }
        else
        {
            NormalLock.gameObject.SetActive(false);
            NormalQuest.gameObject.SetActive(true);
            NormalQuest.labCount.text = player.GetMapQuestComplete(false, index);
            NormalQuest.sprBar.fillAmount = player.GetMapQuestComplete_Gauge(false, index);

        }

        //Expert 처리
        if ((player.Rank < RF2UI_Control.instance().aRequireRankEx[index]) && (player.MapOpenState_Ex[index] == 0))
        {
            ExpertQuest.gameObject.SetActive(false);
            ExpertLock.gameObject.SetActive(true);

            string strOpenLv = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("Unlock_lv");
            strOpenLv = strOpenLv.Replace("#", (RF2UI_Control.instance().aRequireRankEx[index] + 1).ToString());
            ExpertLock.labOpenLv.text = strOpenLv;

            nStoreIndex += 100;

            nPrice = RF2UI_Control.instance().facebook_json.result_Json_4008.GetStoreInfo_Sales_Price(nStoreIndex)[1];
            ExpertLock.labPrice.text = nPrice.ToString();
        }
        else
        {
            ExpertLock.gameObject.SetActive(false);
            ExpertQuest.gameObject.SetActive(true);
            ExpertQuest.labCount.text = player.GetMapQuestComplete(true, index);
            ExpertQuest.sprBar.fillAmount = player.GetMapQuestComplete_Gauge(true, index);
        }

        // Each tween is rewound before playing forward, so repeated page changes replay from the
        // start rather than from wherever the last run stopped.
        if (isEffect == true)
        {
            MapChange_TC.ResetToBeginning();
            MapChange_TS.ResetToBeginning();
            MapChange_TP.ResetToBeginning();
            MapChange_TC.PlayForward();
            MapChange_TS.PlayForward();
            MapChange_TP.PlayForward();
            MapChange_TC.enabled = true;
            MapChange_TS.enabled = true;
            MapChange_TP.enabled = true;
        }
    }
}
