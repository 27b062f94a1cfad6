/*
 * Drives the aquarium screen. It loads slot data with request 9001, builds one grid item per open
 * slot plus the next locked slot, and sends the per-slot requests 9003 to 9007. Each reply handler
 * deserializes the server text and changes data only when ret is 1; ret 0 shows popup 32.
 * aquaInfoData is the shared model that every method reads and patches in place. SelectedPosition
 * carries the slot a request was made for into its reply handler. Grid items sit in
 * mAquariumItemList at index position - 1, an order that InitItem sets up and the handlers rely
 * on.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using JsonFx.Json;
using UnityEngine;

public class AquariumUI : MonoBehaviour
{
    public UILabel[] labLocalize;
    public UILabel labFishCount;
    public GameObject goAquariumPanel;
    public GameObject goInfoBar;
    public AquaDetail mAquaDetail;
    public GameObject aquaBtnRedDot;
    public UIButtonMessage[] btn_message;
    /// <summary>
    /// Slot position (1-based) of the last slot action sent. The 9003 to 9007 handlers read it to
    /// find both the model entry and the grid item, and each new click overwrites it.
    /// </summary>
    public int SelectedPosition;
    /// <summary>
    /// Lock value asked for by the last ClickLockSlot. The reply applies the server's f_lock
    /// instead of this.
    /// </summary>
    public int SendLock;
    public AquaInfoData aquaInfoData;
    public UIScrollView mScrollView;
    public UIGrid mGrid;
    /// <summary>
    /// Where the aquarium was opened from. With 1 or 2, OnGetAquaInfo hides the fish-tank panel or
    /// the battle result front panel, and CloseAquariumUI restores the same one. Other values touch
    /// neither.
    /// </summary>
    int m_iAfterAction;
    /// <summary>
    /// Set by ClickOpenSlot. When true, OpenSlot hands control back to the fish-tank panel instead
    /// of updating the grid.
    /// </summary>
    bool m_bIsOpenFromFishTank;
    /// <summary>
    /// Slot cap. It sizes slotListIndex and stops OpenSlot from appending more locked items.
    /// </summary>
    public const int MAX_AQUA = 12;
    /// <summary>
    /// Grid items in slot order: index i shows position i + 1.
    /// </summary>
    List<AquariumItem> mAquariumItemList = new List<AquariumItem>();

    static AquariumUI sInstance = null;
    /// <summary>
    /// Finds the scene's AquariumUI on first use and caches it. While none is found, the search
    /// repeats on each access and returns null.
    /// </summary>
    public static AquariumUI Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = FindObjectOfType(typeof(AquariumUI)) as AquariumUI;
            }

            return sInstance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Starts the background 9001 sync, whose reply only refreshes the red dot.
        StartCoroutine(SendAquaSync());
        // Routes each button's click to RF2UI_Control's object, which receives it through a method
        // named OnClickBTN.
        for (int i = 0; i < btn_message.Length; i++)
        {
            btn_message[i].target = RF2UI_Control.instance().gameObject;
            btn_message[i].functionName = "OnClickBTN";
        }
    }

    void Start()
    {

    }

    public void ChangeLang()
    {
        // Only the first localized label is set here; the detail view localizes its own labels.
        labLocalize[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(0);
        mAquaDetail.SetLocalize();
    }

    /// <summary>
    /// Rebuilds the grid from aquaInfoData. It clears old children, maps each fish to its slot,
    /// then creates items for every open slot plus one locked slot when fewer than MAX_AQUA are
    /// open.
    /// </summary>
    public void InitItem()
    {
        GotchaResultUI.ClearChild(mGrid.transform);

        // Per-slot marker: -2 is locked (beyond aquaMax), -1 is open and empty, any other value is
        // the fish's index in aqua_list. Example: aquaMax 5 with one fish at position 3 gives -1,
        // -1, 0, -1, -1 and then -2 for the rest.
        int[] slotListIndex = new int[MAX_AQUA];
        for(int i=0;i< slotListIndex.Length; i++)
        {
            if(i >= aquaInfoData.data.aquaMax)
            {
                slotListIndex[i] = -2;
            }
            else
            {
                slotListIndex[i] = -1;
            }
        }

        int count = aquaInfoData.data.aqua_list.Count;
        int pos = 0;
        for (int i = 0; i < count; i++)
        {
            // Server positions are 1-based; slotListIndex[0] holds position 1. A position above
            // MAX_AQUA would throw here.
            pos = aquaInfoData.data.aqua_list[i].position - 1;
            slotListIndex[pos] = i;
        }

        // Shows every open slot and, below the cap, one locked slot that can be bought. aquaMax 5
        // builds positions 1 to 6 with the sixth locked; aquaMax 12 builds 12 items with none
        // locked.
        count = aquaInfoData.data.aquaMax;
        if (count < MAX_AQUA)
            count++;
        // Items are added in slot order, which keeps the index = position - 1 mapping that the
        // reply handlers use.
        mAquariumItemList.Clear();
        for (int i = 0; i < count; i++)
        {
            GameObject prefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/", "Aquarium_Item");
            prefab.transform.parent = mGrid.transform;
            prefab.transform.localScale = Vector3.one;
            prefab.transform.localPosition = Vector3.zero;

            AquariumItem item = prefab.GetComponent<AquariumItem>();
            mAquariumItemList.Add(item);

            if (slotListIndex[i] == -2)
            {
                item.SetItemNoOpen(i+1);
            }
            else if (slotListIndex[i] == -1)
            {
                item.SetItemEmpty(i + 1);
            }
            else
            {
                item.SetItemInfo(aquaInfoData.data.aqua_list[slotListIndex[i]]);
            }
        }

        mGrid.Reposition();
        // Springs the scroll view back to its fixed start position. The strength passed is the
        // vertical distance from the current y to 241.
        float bound = mScrollView.transform.localPosition.y - 241.0f;
        SpringPanel.Begin(mScrollView.gameObject, new Vector3(-158.0f, 241.0f, 0.0f), Mathf.Abs(bound));
    }

    /// <summary>
    /// Reply to OpenAquarium's 9001 request. It replaces aquaInfoData, and on ret 1 hides the
    /// calling view, shows the panel with its count, builds the grid and starts help talk 23. A ret
    /// other than 0 or 1 does nothing beyond lowering the block panel.
    /// </summary>
    void OnGetAquaInfo(string wwwdata)
    {
        if (aquaInfoData != null)
        {
            aquaInfoData = null;
        }
        aquaInfoData = JsonReader.Deserialize<AquaInfoData>(wwwdata);

        if (aquaInfoData.ret == 0)
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,
                                        RF2UI_Popup_Control.PopupType.PB_OK);
        }
        else if (aquaInfoData.ret == 1)
        {
            if (m_iAfterAction == 1)
            {
                RF2UI_Control.instance().CloseFishTankToAqua();
                RF2UI_Control.instance().CheckBackKeyFishTank();
            }
            else if (m_iAfterAction == 2)
            {
                RF2UI_Control.instance().BattleResult_grp.FrontPanel.SetActive(false);
            }

            RF2UI_Control.instance().SetOffBackground();
            RF2UI_Control.instance().Root_grp[0].SetActive(false);
            if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle)
            {
                BattleUI.Instance().OpenGotcha();
            }
            
            goAquariumPanel.SetActive(true);
            goInfoBar.SetActive(true);
            // Fish held over open slots, for example 3 / 5.
            labFishCount.text = aquaInfoData.data.aqua_list.Count.ToString() + " / "
                 + aquaInfoData.data.aquaMax.ToString();
            InitItem();
            // Started after InitItem, so the newly parented items are already under the scroll
            // view when the layer changes.
            StartCoroutine(ChangeLayer());
            HelpMgr.Instance().StartTalk(23);
        }
        // Runs whatever ret is, so the block panel raised by OpenAquarium comes down.
        RF2UI_Control.instance().blockPanel.SetActive(false);
    }

    /// <summary>
    /// Waits for the end of the frame, then puts the scroll view and its children on the MapFish
    /// layer.
    /// </summary>
    IEnumerator ChangeLayer()
    {
        yield return new WaitForEndOfFrame();

        NGUITools.SetLayer(mScrollView.gameObject,
                                LayerMask.NameToLayer("MapFish"));
    }

    /// <summary>
    /// Shows the block panel and requests fresh slot data. afterActicon is kept for the reply
    /// handler and for CloseAquariumUI.
    /// </summary>
    public void OpenAquarium(int afterActicon)
    {
        m_iAfterAction = afterActicon;

        RF2UI_Control.instance().blockPanel.SetActive(true);
        RF2UI_Control.instance().facebook_json.SetJsonData(9001, true,
                                OnGetAquaInfo);
    }

    public void CloseAquariumUI()
    {
        // The map and battle steps run only when both singletons exist; the teardown below runs in
        // every case.
        if (GameMain.Instance() != null && RF2UI_Control.instance() != null)
        {
            RF2UI_Control.instance().ShowSelectMap();
            if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle)
            {
                RF2UI_Control.instance().Root_grp[0].SetActive(false);
                if (BattleUI.Instance() != null)
                {
                    BattleUI.Instance().CloseGotcha();
                }
            }
        }

        GotchaResultUI.ClearChild(mGrid.transform);
        // Unparents anything still under the grid so the grid is empty at once. mAquariumItemList
        // keeps its entries until the next InitItem clears it.
        mGrid.transform.DetachChildren();

        mScrollView.ResetPosition();
        goAquariumPanel.SetActive(false);
        goInfoBar.SetActive(false);

        // Mirrors the branch in OnGetAquaInfo, restoring whichever view was hidden on open.
        if (m_iAfterAction == 1)
        {
            RF2UI_Control.instance().ReOpenFishTank();
        }
        else if (m_iAfterAction == 2)
        {
            RF2UI_Control.instance().BattleResult_grp.FrontPanel.SetActive(true);
        }
    }

    public void OnClickAquarium(GameObject go)
    {
        // Only the back button is handled; other names are ignored.
        switch (go.name)
        {
            case "AquariumBackBtn":
                CloseAquariumUI();
                break;
        }
    }

    /// <summary>
    /// Searches the price list by slot position and returns 0 when no entry matches. With an entry
    /// {position 6, bucks 50}, GetOpenPrice(6) is 50 and GetOpenPrice(7) is 0.
    /// </summary>
    public int GetOpenPrice(int position)
    {
        int count = aquaInfoData.data.aqua_extension_price_list.Count;
        int openPrice = 0;

        for (int i = 0; i < count; i++)
        {
            if (position == aquaInfoData.data.aqua_extension_price_list[i].position)
            {
                openPrice = aquaInfoData.data.aqua_extension_price_list[i].bucks;
                break;
            }
        }

        return openPrice;
    }

    /// <summary>
    /// Does nothing for a position with no fish. Otherwise it hides the list and shows that fish in
    /// the detail view, which BackFromDetail undoes.
    /// </summary>
    public void ClickDetail(int position)
    {
        AquaSlotData data = aquaInfoData.data.aqua_list.Find(x => x.position == position);
        if (data != null)
        {
            goAquariumPanel.SetActive(false);
            mAquaDetail.SetDetail(data);
        }
    }

    public void BackFromDetail()
    {
        mAquaDetail.gameObject.SetActive(false);
        goAquariumPanel.SetActive(true);
    }

    /// <summary>
    /// Reply to the startup sync. It replaces aquaInfoData without touching the grid and, on ret 1,
    /// only refreshes the red dot.
    /// </summary>
    void OnSynchAquaData(string wwwdata)
    {
        if (aquaInfoData != null)
        {
            aquaInfoData = null;
        }
        aquaInfoData = JsonReader.Deserialize<AquaInfoData>(wwwdata);

        if (aquaInfoData.ret == 0)
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,
                                        RF2UI_Popup_Control.PopupType.PB_OK);
        }
        else if (aquaInfoData.ret == 1)
        {
            CheckAquaRedDot();
        }
    }

    IEnumerator SendAquaSync()
    {
        // Waits one frame before reading RF2UI_Control's sender.
        yield return null;

        RF2Facebook_Json sender = RF2UI_Control.instance().facebook_json;
        // Polls each frame while the sender holds a network lock or bEnd4008 is false, and sends
        // the request only once both are clear.
        while (sender.getNetworkLocks() || sender.bEnd4008 == false)
        {
            yield return null;
        }

        sender.SetJsonData(9001, true, OnSynchAquaData);
    }

    /// <summary>
    /// Returns null when no entry has this f_grade.
    /// </summary>
    public Aqua_EnergyData GetAquaEnergyData(int fGrade)
    {
        Aqua_EnergyData data = aquaInfoData.data.energy_list.Find(x => x.f_grade == fGrade);
        return data;
    }

    /// <summary>
    /// Appends to the model only. Grid items and the count label change only when InitItem rebuilds
    /// them.
    /// </summary>
    public void AddFish(AquaSlotData data)
    {
        aquaInfoData.data.aqua_list.Add(data);
    }

    public int GetQuickDonePrice(int f_grade)
    {
        Aqua_EnergyData data = GetAquaEnergyData(f_grade);
        return data.end_bucks;
    }

    /// <summary>
    /// Checks the price locally before sending 9003. When Bucks fall short, popup 4 shows and
    /// nothing is sent.
    /// </summary>
    public void ClickQuickDone(int position, int f_grade)
    {
        Aqua_EnergyData data = GetAquaEnergyData(f_grade);
        if (Player.Instance().Bucks >= data.end_bucks)
        {
            SelectedPosition = position;
            RF2UI_Control.instance().facebook_json.SetJsonData(9003, true,
                                    OnResultQuickDone);
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(4,
                                RF2UI_Popup_Control.PopupType.PB_YESNO);
        }
    }

    void OnResultQuickDone(string wwwdata)
    {
        Result_9003 server_back = JsonReader.Deserialize<Result_9003>(wwwdata);
        if (server_back.ret == 1)
        {
            // The balance comes from the server reply, not from subtracting end_bucks locally.
            Player.Instance().Bucks = server_back.data.bucks;

            int index = aquaInfoData.data.aqua_list.FindIndex(x =>x.position == SelectedPosition);
            if (index >= 0)
            {
                // Moving end_time back to start_time makes the fish count as finished wherever the
                // time is compared with end_time, as in CheckAquaRedDot.
                aquaInfoData.data.aqua_list[index].end_time = aquaInfoData.data.aqua_list[index].start_time;
            }
            mAquariumItemList[SelectedPosition - 1].SetQuickDone();

            mAquaDetail.SetQuickDone();
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,
                    RF2UI_Popup_Control.PopupType.PB_OK);
        }
    }

    public void ClickReward(int position)
    {
        // Must be set before sending, because OnResultReward finds the slot through it.
        SelectedPosition = position;
        RF2UI_Control.instance().facebook_json.SetJsonData(9004, true, OnResultReward);
    }

    void OnResultReward(string wwwdata)
    {
        Result_9004 server_back = JsonReader.Deserialize<Result_9004>(wwwdata);
        if (server_back.ret == 1)
        {
            Player.Instance().GetTempBucks = server_back.data.bucks;
            Player.Instance().GetTempCoins = server_back.data.SC;

            // b_reward picks which reward column was paid: 1, 2 or 3 select b1, b2 or b3. Any
            // other value, or a slot not in the model, leaves type and value at 0.
            int reward = server_back.data.b_reward;

            int index = aquaInfoData.data.aqua_list.FindIndex(x => x.position == SelectedPosition);
            int rewardValue = 0;
            int rewardType = 0;
            if (index >= 0)
            {
                aquaInfoData.data.aqua_list[index].b_reward = reward;
                if (reward == 1)
                {
                    rewardType = aquaInfoData.data.aqua_list[index].b1_type;
                    rewardValue = aquaInfoData.data.aqua_list[index].b1_value;
                }
                else if(reward == 2)
                {
                    rewardType = aquaInfoData.data.aqua_list[index].b2_type;
                    rewardValue = aquaInfoData.data.aqua_list[index].b2_value;
                }
                else if (reward == 3)
                {
                    rewardType = aquaInfoData.data.aqua_list[index].b3_type;
                    rewardValue = aquaInfoData.data.aqua_list[index].b3_value;
                }
            }
            mAquariumItemList[SelectedPosition - 1].SetReward(reward);
            mAquaDetail.SetReward(reward);

            // Type 900 sets icon 0 and type 901 sets icon 1. Any other type leaves the icon as it
            // was.
            if (rewardType == 900)
            {
                RF2UI_Control.instance().popup_control.SetRewardPopupIcon(0);
            }
            else if (rewardType == 901)
            {
                RF2UI_Control.instance().popup_control.SetRewardPopupIcon(1);
            }
            RF2UI_Control.instance().popup_control.SetRewardPopup_Value(rewardValue.ToString());

            RF2UI_Control.instance().popup_control.ShowRewardPopup(true);
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,
                    RF2UI_Popup_Control.PopupType.PB_OK);
        }
    }

    public void ClickDone(int position)
    {
        SelectedPosition = position;
        RF2UI_Control.instance().facebook_json.SetJsonData(9005, true, OnResultDone);
    }

    void OnResultDone(string wwwdata)
    {
        Result_9005 server_back = JsonReader.Deserialize<Result_9005>(wwwdata);
        if (server_back.ret == 1)
        {
            int coins = server_back.data.SC;

            int index = aquaInfoData.data.aqua_list.FindIndex(x => x.position == SelectedPosition);
            int price = 0;
            if (index >= 0)
            {
                // The price is read before RemoveAt drops the entry from the model.
                price = aquaInfoData.data.aqua_list[index].f_grow_price;
                aquaInfoData.data.aqua_list.RemoveAt(index);
            }

            // With the detail view open, the item is set with 0, the detail view is updated and a
            // reward popup shows the grow price. From the list, the item gets the server's coin
            // amount and no popup appears.
            if (mAquaDetail.gameObject.activeSelf)
            {
                mAquariumItemList[SelectedPosition - 1].SetDone(0);
                mAquaDetail.SetDone();

                Player.Instance().GetTempBucks = Player.Instance().Bucks;
                Player.Instance().GetTempCoins = server_back.data.SC;
                RF2UI_Control.instance().popup_control.SetRewardPopupIcon(0);
                RF2UI_Control.instance().popup_control.SetRewardPopup_Value(price.ToString());
                
                RF2UI_Control.instance().popup_control.ShowRewardPopup(true);
            }
            else
            {
                mAquariumItemList[SelectedPosition - 1].SetDone(coins);
            }
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,
                    RF2UI_Popup_Control.PopupType.PB_OK);
        }
    }

    public void ClickOpenSlot(int position, bool fromFishTank)
    {
        // A position with no price entry costs 0, which passes the check for any non-negative
        // balance. fromFishTank is kept for OpenSlot.
        int openPrice = GetOpenPrice(position);
        if (Player.Instance().Bucks >= openPrice)
        {
            SelectedPosition = position;
            m_bIsOpenFromFishTank = fromFishTank;
            RF2UI_Control.instance().facebook_json.SetJsonData(9006, true,
                                    OnResultOpenSlot);
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(4,
                                RF2UI_Popup_Control.PopupType.PB_YESNO);
        }
    }

    void OnResultOpenSlot(string wwwdata)
    {
        Result_9006 server_back = JsonReader.Deserialize<Result_9006>(wwwdata);
        if (server_back.ret == 1)
        {
            // On success the server balance replaces Bucks, then OpenSlot applies the new slot
            // locally.
            Player.Instance().Bucks = server_back.data.bucks;

            OpenSlot(SelectedPosition);
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,
                    RF2UI_Popup_Control.PopupType.PB_OK);
        }
    }

    /// <summary>
    /// Raises aquaMax first so EmptySlotState and the count label see the new slot. From the fish
    /// tank it only tells the tank panel to retry. Otherwise it opens the item at position - 1 and,
    /// while below MAX_AQUA, appends the next locked slot.
    /// </summary>
    public void OpenSlot(int position)
    {
        aquaInfoData.data.aquaMax += 1;
        if (m_bIsOpenFromFishTank)
        {
            RF2UI_Control.instance().FishTank_grp.goToAqua.GetComponent<FishTankToAquaPanel>().OpenAquaComplete();
        }
        else
        {
            mAquariumItemList[position - 1].OpenSlot();

            if (aquaInfoData.data.aquaMax < MAX_AQUA)
            {
                GameObject prefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/", "Aquarium_Item");
                prefab.transform.parent = mGrid.transform;
                prefab.transform.localScale = Vector3.one;

                // Places the new item on a two-column grid of 320 by 340 cells, with list index
                // equal to position. Position 5 gives x = 320 * 1 = 320 and y = -340 * 2 = -680,
                // which is column 1 of row 2. This relies on the opened slot being the last item.
                Vector3 pos = Vector3.zero;
                pos.x = 320 * (position % 2);
                pos.y = -340 * (position / 2);

                prefab.transform.localPosition = pos;

                AquariumItem item = prefab.GetComponent<AquariumItem>();
                mAquariumItemList.Add(item);
                // position + 1 is the slot after the one just opened.
                item.SetItemNoOpen(position + 1);
            }
            labFishCount.text = aquaInfoData.data.aqua_list.Count.ToString() + " / "
                 + aquaInfoData.data.aquaMax.ToString();
        }
    }

    public void ClickLockSlot(int position, int fLock)
    {
        SelectedPosition = position;
        // Both the slot and the asked-for lock value are stored before sending 9007.
        SendLock = fLock;
        RF2UI_Control.instance().facebook_json.SetJsonData(9007, true,
                                OnResultLockSlot);
    }

    void OnResultLockSlot(string wwwdata)
    {
        Result_9007 server_back = JsonReader.Deserialize<Result_9007>(wwwdata);
        if (server_back.ret == 1)
        {
            // The server's f_lock is applied to the model, the grid item and the detail view.
            int lock_stat = server_back.data.f_lock;

            int index = aquaInfoData.data.aqua_list.FindIndex(x => x.position == SelectedPosition);
            aquaInfoData.data.aqua_list[index].f_lock = lock_stat;

            mAquariumItemList[SelectedPosition - 1].SetLock(lock_stat);
            mAquaDetail.SetLock(lock_stat);
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,
                    RF2UI_Popup_Control.PopupType.PB_OK);
        }
    }

    public bool IsActive()
    {
        // True while either the slot list or the detail view is visible.
        return (goAquariumPanel.activeSelf || mAquaDetail.gameObject.activeSelf);
    }

    public void CheckAquaRedDot()
    {
        // Does nothing before any data has arrived. Otherwise it lights the dot on the first fish
        // that needs attention, or clears it if none does.
        if (aquaInfoData != null)
        {
            int count = aquaInfoData.data.aqua_list.Count;
            long now = GotchaUI.UtcNowMilliseconds;
            for (int i = 0; i < count; i++)
            {
                if (now >= aquaInfoData.data.aqua_list[i].end_time)
                {
                    // A finished fish counts only while unlocked (f_lock 0); a locked finished
                    // fish does not light the dot.
                    if (aquaInfoData.data.aqua_list[i].f_lock == 0)
                    {
                        aquaBtnRedDot.SetActive(true);
                        return;
                    }
                }
                else
                {
                    // A growing fish counts once a reward time has passed and fewer rewards were
                    // taken. Example: now is past b2_time but before b3_time. With b_reward 1 the
                    // b2 check lights the dot; with b_reward 2 both the b2 and b1 checks fail.
                    if (now >= aquaInfoData.data.aqua_list[i].b3_time && aquaInfoData.data.aqua_list[i].b_reward < 3)
                    {
                        aquaBtnRedDot.SetActive(true);
                        return;
                    }
                    if (now >= aquaInfoData.data.aqua_list[i].b2_time && aquaInfoData.data.aqua_list[i].b_reward < 2)
                    {
                        aquaBtnRedDot.SetActive(true);
                        return;
                    }
                    if (now >= aquaInfoData.data.aqua_list[i].b1_time && aquaInfoData.data.aqua_list[i].b_reward < 1)
                    {
                        aquaBtnRedDot.SetActive(true);
                        return;
                    }
                }
            }
            aquaBtnRedDot.SetActive(false);
        }
    }

    public bool CheckBackKey()
    {
        // A busy network swallows the back key (returns true) without changing any view.
        if (RF2UI_Control.instance().facebook_json.getNetworkLocks() == true)
        {
            return true;
        }

        // The detail view is checked before the list because ClickDetail hides goAquariumPanel
        // while the detail view is up.
        if (NGUITools.GetActive(mAquaDetail.gameObject) == true)
        {
            BackFromDetail();
            return true;
        }

        if (NGUITools.GetActive(goAquariumPanel) == true)
        {
            CloseAquariumUI();
            return true;
        }

        return false;
    }

    /// <summary>
    /// 0 = an empty slot is available
    /// 1 = all slots are full && another slot can be opened
    /// 2 = all slots are full && the slot count is at its maximum
    /// </summary>
    /// <returns></returns>
    public int EmptySlotState()
    {
        // Examples: aquaMax 5 with 3 fish gives 0, and with 5 fish gives 1. aquaMax 12 with 12
        // fish gives 2. The cap test is exact equality with MAX_AQUA.
        int maxSlot = aquaInfoData.data.aquaMax;
        int fishCount = aquaInfoData.data.aqua_list.Count;
        
        if (fishCount >= maxSlot)
        {
            if (maxSlot == MAX_AQUA)
            {
                return 2;
            }
            return 1;
        }
        return 0;
    }

    public int GetCurrentSlotCount()
    {
        return aquaInfoData.data.aquaMax;
    }

    public string GetOpenSlotPoupMsg()
    {
        string msg = PopupManager.Instance().GetPopupMessage(129);
        
        int currentSlots = aquaInfoData.data.aquaMax;
        // Format arguments 0, 1 and 2 are the current slot count, the next count and the price of
        // the next slot. aquaMax 5 gives 5, 6 and GetOpenPrice(6).
        msg = string.Format(msg, currentSlots.ToString(), (currentSlots + 1).ToString(),
            GetOpenPrice(currentSlots + 1).ToString());
        return msg;
    }
}

/// <summary>
/// Fields of the 9002 request, filled by FishTankToAquaPanel.GetToAquaPacket from the values
/// SetInfo captured.
/// </summary>
public class Json_9002 : UnityJsonDataHeader
{
    public int f_id { get; set; }
    public int f_grade { get; set; }
    public int f_grow_type { get; set; }
    public int f_base_price { get; set; }
    public string f_base_we { get; set; }
    public int fishtank_position { get; set; }
}

/// <summary>
/// Reply to 9002: the player's energy after the request and the added slot entries, of which
/// OnCompeteToAqua uses the first.
/// </summary>
public class Result_9002 : Result_JsonBase
{
    public class Result_9002_Data
    {
        public int energy;
        public List<AquaSlotData> aqua_list;
    }
    public Result_9002_Data data;
}
