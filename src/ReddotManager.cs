/*
 * Keeps the gotcha red dot in step with server unlock times and point balances. Init starts a
 * coroutine that waits until the network is free and bEnd4008 is set, then sends request 5016. The
 * reply stores the unlock times, and a second coroutine sets the dot from those times, a store
 * price and the player's points. After that, Update checks about twice a second whether the normal
 * timer has run out and, if the dot or free button isn't shown yet, asks for a fresh sync.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReddotManager : MonoBehaviour
{
    public static ReddotManager Instance { get; private set; }

    public GameObject gotchaReddot;

    public GameObject memberShipBtnReddot;
    public GameObject memberShipRemainReddot;

    [HideInInspector]
    public long specialGotchaTime;     // 뽑기 봉인 풀림 UTC
    [HideInInspector]
    public long normalGotchaTime;       // 골드뽑기 봉인 풀림 UTC

    bool syncDone;

    private void Awake()
    {
        // Registered here and cleared in OnDestroy, so Instance is null while no ReddotManager is
        // alive.
        Instance = this;

        gotchaReddot.SetActive(false);

        memberShipBtnReddot.SetActive(false);
        memberShipRemainReddot.SetActive(false);
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    public void Init()
    {
        SendGotchaSyncRequest();
    }

    void SendGotchaSyncRequest()
    {
        // Clearing syncDone also stops Update from issuing another request until WaitFor4008
        // completes.
        syncDone = false;
        StartCoroutine(SendGotchaSync());
    }

    IEnumerator SendGotchaSync()
    {
        yield return null;
        RF2Facebook_Json sender = RF2UI_Control.instance().facebook_json;
        while (sender.getNetworkLocks() || sender.bEnd4008 == false) yield return null;

		if(GotchaUI.Instance == null)
		{
	        sender.SetJsonData(5016, false, OnGotchaSync);
		}
		else
		{
        	sender.SetJsonData(5016, true, OnGotchaSync);
		}
    }

    void OnGotchaSync(string wwwdata)
    {
        Result_5016 result = JsonFx.Json.JsonReader.Deserialize<Result_5016>(wwwdata);
        long now = GotchaUI.UtcNowMilliseconds;

        normalGotchaTime = result.data.t1000_time;
        specialGotchaTime = result.data.t1001_time;

        SetRedDot(now);
    }

    public void SetRedDot(long now)
    {
        StartCoroutine(WaitFor4008(now));
    }

    IEnumerator WaitFor4008(long now)
    {
        do { yield return null; } while (RF2UI_Control.instance().facebook_json.bEnd4008 == false);

        Result_4008 resultP = RF2UI_Control.instance().facebook_json.result_Json_4008;
        int[] priceInfo = resultP.GetStoreInfo_Sales_Price(1004004);
        int presentPointPrice = priceInfo[1];

        // The dot is on if the normal timer has run out, FriendPoint reaches the value at index 1
        // of store item 1004004's sale info, or GaPoint is at least 50.
        bool onReddot = (normalGotchaTime <= now || Player.Instance().FriendPoint >= presentPointPrice || Player.Instance().GaPoint >= 50);

        bool isActive = NGUITools.GetActive(gotchaReddot);
        if(onReddot != isActive)
        {
            gotchaReddot.SetActive(onReddot);
        }

        if (normalGotchaTime <= now)
        {
            if (GotchaUI.Instance != null)
                GotchaUI.Instance.SetFreeBtn();
        }
        syncDone = true;
    }

    float checkTime = 0f;
    void Update()
    {
        // Unscaled time keeps the check at roughly every 0.5 s even when the game's timeScale
        // changes.
        checkTime += Time.unscaledDeltaTime;
        if (checkTime > 0.5f) checkTime = 0f;
        else return;

        if (syncDone == false) return;

        long now = GotchaUI.UtcNowMilliseconds;
        if (normalGotchaTime > now)
        {
            if(GotchaUI.Instance != null)
                GotchaUI.Instance.SetNormalTimer(now);
        }
        else
        {
            if (GotchaUI.Instance == null)
            {
                if (gotchaReddot.activeSelf == false)
                {
                    Debug.Log("SendGotchaSyncRequest main");
                    SendGotchaSyncRequest();
                }
            }
            else
            {
                if (GotchaUI.Instance.normalGotchaFreeBtn.activeSelf == false)
                {
                    Debug.Log("SendGotchaSyncRequest");
                    SendGotchaSyncRequest();
                }
            }
        }
    }
}
