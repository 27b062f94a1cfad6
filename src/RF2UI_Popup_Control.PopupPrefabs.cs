/*
 * Builds and removes the NGUI popup windows that share one backdrop, replays a queued popup, and
 * runs one encrypted request to the game server as a coroutine. Each Create method first calls its
 * matching Destory method, turns on Popup_Back, and loads its prefab from Resources or through
 * AssetBundleMgr. It then parents the prefab under RF2UI_Control's popup root, copies PopupPoint's
 * local transform, and puts the backdrop panel two depth steps below the popup. ShowPopup and
 * DestoryPopup share one numbering of popups (0 to 19), so a stored index can rebuild or remove
 * the matching window. For the server call, SetVlaue stores the request fields, StartSync starts
 * SendJsonWait once behind the bJsonStart guard, and the coroutine sets Ret, strGetData and
 * mPlayer.Bucks before it raises bEnd.
 */
using UnityEngine;
using JsonFx.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class RF2UI_Popup_Control : MonoBehaviour
{
    /// <summary>
    /// The Destory call nulls TempQuestClear_frefab, so the null check below always passes and
    /// every call builds a fresh instance instead of reusing an old one. Every Create method in
    /// this class follows the same pattern.
    /// </summary>
    private void CreateQuestClear()
    {
        //점수 획득시 

        DestoryQuestClear();
        Popup_Back.SetActive(true);
        if (TempQuestClear_frefab == null)
        {
            // If nothing exists at the Resources path, Resources.Load returns null and Instantiate
            // throws, so none of the placement steps below run.
            TempQuestClear_frefab = Instantiate(Resources.Load("Popup2/QuestClear", typeof(GameObject))) as GameObject;
            // Setting transform.parent keeps the world position, which is why the local position,
            // rotation and scale are overwritten from PopupPoint right after.
            TempQuestClear_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempQuestClear_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempQuestClear_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempQuestClear_frefab.transform.localScale = PopupPoint.transform.localScale;
            // The backdrop must draw under the popup, so its depth is two less than the popup
            // panel's. For example, a popup panel at depth 10 puts Popup_Back at 8.
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempQuestClear_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestoryQuestClear()
    {

        if ((TempQuestClear_frefab != null))
        {
            // Destroy only takes effect at the end of the frame, so the field is cleared right
            // away to keep later code from touching the dying object.
            GameObject.Destroy(TempQuestClear_frefab.gameObject);
        }

        // This runs outside the null check, so calling it with no popup open is harmless.
        TempQuestClear_frefab = null;
    }

    private void CreateRankUp()
    {
        DestoryRankUp();
        Popup_Back.SetActive(true);
        if (TempRankUp_frefab == null)
        {
            // Loaded by folder path and name through AssetBundleMgr instead of Resources, and the
            // returned object is used directly as the popup.
            TempRankUp_frefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/", "RankUp");
            TempRankUp_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            // Unlike the other popups, RankUp is pinned to the root's origin at unit scale and
            // takes only its rotation from PopupPoint.
            TempRankUp_frefab.transform.localPosition = Vector3.zero;
            TempRankUp_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempRankUp_frefab.transform.localScale = Vector3.one;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempRankUp_frefab.GetComponent<UIPanelNGUI>().depth - 2;
        }
    }

    private void DestoryRankUp()
    {

        if ((TempRankUp_frefab != null))
        {
            GameObject.Destroy(TempRankUp_frefab.gameObject);
        }

        TempRankUp_frefab = null;
    }

    private void CreateNewMap()
    {
        DestoryNewMap();
        Popup_Back.SetActive(true);
        if (TempNewMap_frefab == null)
        {
            // Same build steps as QuestClear, from the Popup2/NewMap resource.
            TempNewMap_frefab = Instantiate(Resources.Load("Popup2/NewMap", typeof(GameObject))) as GameObject;
            TempNewMap_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempNewMap_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempNewMap_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempNewMap_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempNewMap_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestoryNewMap()
    {

        if ((TempNewMap_frefab != null))
        {
            GameObject.Destroy(TempNewMap_frefab.gameObject);
        }

        TempNewMap_frefab = null;
    }

    private void CreateNewItem()
    {
        DestoryNewItem();
        Popup_Back.SetActive(true);
        if (TempNewItem_frefab == null)
        {
            // Same build steps as QuestClear, from the Popup2/NewItem resource.
            TempNewItem_frefab = Instantiate(Resources.Load("Popup2/NewItem", typeof(GameObject))) as GameObject;
            TempNewItem_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempNewItem_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempNewItem_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempNewItem_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempNewItem_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestoryNewItem()
    {

        if ((TempNewItem_frefab != null))
        {
            GameObject.Destroy(TempNewItem_frefab.gameObject);
        }

        TempNewItem_frefab = null;
    }

    private void CreateEXmission()
    {
        DestoryEXmission();
        Popup_Back.SetActive(true);
        if (TempEXmission_frefab == null)
        {
            // Same build steps as QuestClear, from the Popup2/EXmission resource.
            TempEXmission_frefab = Instantiate(Resources.Load("Popup2/EXmission", typeof(GameObject))) as GameObject;
            TempEXmission_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempEXmission_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempEXmission_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempEXmission_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempEXmission_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestoryEXmission()
    {

        if ((TempEXmission_frefab != null))
        {
            GameObject.Destroy(TempEXmission_frefab.gameObject);
        }

        TempEXmission_frefab = null;
    }

    private void CreateEXmissionClear()
    {
        DestoryEXmissionClear();
        Popup_Back.SetActive(true);
        if (TempEXmissionClear_frefab == null)
        {
            // Same build steps as QuestClear, from the Popup2/EXmissionClear resource.
            TempEXmissionClear_frefab = Instantiate(Resources.Load("Popup2/EXmissionClear", typeof(GameObject))) as GameObject;
            TempEXmissionClear_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempEXmissionClear_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempEXmissionClear_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempEXmissionClear_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempEXmissionClear_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestoryEXmissionClear()
    {

        if ((TempEXmissionClear_frefab != null))
        {
            GameObject.Destroy(TempEXmissionClear_frefab.gameObject);
        }

        TempEXmissionClear_frefab = null;
    }

    private void CreateSubMission()
    {
        DestorySubMission();
        Popup_Back.SetActive(true);
        if (TempSubMission_frefab == null)
        {
            // Same build steps as QuestClear, from the Popup2/SubMission resource.
            TempSubMission_frefab = Instantiate(Resources.Load("Popup2/SubMission", typeof(GameObject))) as GameObject;
            TempSubMission_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempSubMission_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempSubMission_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempSubMission_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempSubMission_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestorySubMission()
    {

        if ((TempSubMission_frefab != null))
        {
            GameObject.Destroy(TempSubMission_frefab.gameObject);
        }

        TempSubMission_frefab = null;
    }

    private void CreateSubMissionClear()
    {
        DestorySubMissionClear();
        Popup_Back.SetActive(true);
        if (TempSubMissionClear_frefab == null)
        {
            // Same build steps as QuestClear, from the Popup2/SubMissionClear resource.
            TempSubMissionClear_frefab = Instantiate(Resources.Load("Popup2/SubMissionClear", typeof(GameObject))) as GameObject;
            TempSubMissionClear_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempSubMissionClear_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempSubMissionClear_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempSubMissionClear_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempSubMissionClear_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestorySubMissionClear()
    {

        if ((TempSubMissionClear_frefab != null))
        {
            GameObject.Destroy(TempSubMissionClear_frefab.gameObject);
        }

        TempSubMissionClear_frefab = null;
    }

    private void CreateSellFish()
    {
        DestorySellFish();
        Popup_Back.SetActive(true);
        if (TempSellFish_frefab == null)
        {
            // The sell popup comes from the asset bundle path, but unlike RankUp it is placed from
            // PopupPoint.
            TempSellFish_frefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/", "SellFish");
            TempSellFish_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempSellFish_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempSellFish_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempSellFish_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempSellFish_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestorySellFish()
    {
        // The flag is cleared before the null check, so it resets even when no sell popup exists.
        bShowSellingFish = false;
        if ((TempSellFish_frefab != null))
        {
            GameObject.Destroy(TempSellFish_frefab.gameObject);
        }

        TempSellFish_frefab = null;
    }

    private void CreateSetting_Phone()
    {
        // DestorySetting removes both the phone and the pad settings popups, so only one settings
        // variant exists at a time.
        DestorySetting();
        Popup_Back.SetActive(true);

        if (TempSetting_Phone_frefab == null)
        {
            TempSetting_Phone_frefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/", "Setting_Phone");
            TempSetting_Phone_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempSetting_Phone_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempSetting_Phone_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempSetting_Phone_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempSetting_Phone_frefab.GetComponent<UIPanelNGUI>().depth - 2;

            //-----------------------------------------------------------------------------------
            // 문구 임시 없앤다.

            TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().Popup_Setting_Phone_Panel.Go_Language_Label.SetActive(false);
            // The base window is shortened by 180 to close the space left by the hidden label, for
            // example a height of 700 becomes 520. It sits inside the creation block and each call
            // makes a fresh instance, so the reduction applies exactly once per popup.
            TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().Popup_Setting_Phone_Panel.BaseWindow_prite.height = TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().Popup_Setting_Phone_Panel.BaseWindow_prite.height - 180;

        }

        // These run on every call, outside the creation block, and move the first three setting
        // groups to fixed coordinates in the panel's local space. Group 2 moves to x 0 while
        // groups 0 and 1 stay at x -196.29. Group 3 is then switched on.
        TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().Popup_Setting_Phone_Panel.Setting_UI_Grp[0].localPosition = new Vector3(-196.2909f, 198.6748f, 0);
        TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().Popup_Setting_Phone_Panel.Setting_UI_Grp[1].localPosition = new Vector3(-196.2909f, 96.09561f, 0);
        TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().Popup_Setting_Phone_Panel.Setting_UI_Grp[2].localPosition = new Vector3(0f, -2.290192f, 0f);
        TempSetting_Phone_frefab.GetComponent<Setting_Phone_Panel>().Popup_Setting_Phone_Panel.Setting_UI_Grp[3].gameObject.SetActive(true);        
    }

    /// <summary>
    /// Loads the Setting_Phone_New prefab into the same TempSetting_Phone_frefab field, so
    /// DestorySetting and teardown index 13 also remove it. It neither hides the language label nor
    /// moves the setting groups.
    /// </summary>
    private void CreateSetting_Phone_New()
    {
        DestorySetting();
        Popup_Back.SetActive(true);

        if (TempSetting_Phone_frefab == null)
        {
            TempSetting_Phone_frefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/", "Setting_Phone_New");
            TempSetting_Phone_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempSetting_Phone_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempSetting_Phone_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempSetting_Phone_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempSetting_Phone_frefab.GetComponent<UIPanelNGUI>().depth - 2;
        }
    }

    /// <summary>
    /// Clears both settings fields, whichever variant was built.
    /// </summary>
    private void DestorySetting()
    {

        if ((TempSetting_Phone_frefab != null))
        {
            GameObject.Destroy(TempSetting_Phone_frefab.gameObject);
        }

        TempSetting_Phone_frefab = null;

        if ((TempSetting_Pad_frefab != null))
        {
            GameObject.Destroy(TempSetting_Pad_frefab.gameObject);
        }

        TempSetting_Pad_frefab = null;
    }

    private void CreateSetting_Pad()
    {
        DestorySetting();
        Popup_Back.SetActive(true);

        if (TempSetting_Pad_frefab == null)
        {
            TempSetting_Pad_frefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/", "Setting_Pad");
            TempSetting_Pad_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempSetting_Pad_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempSetting_Pad_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempSetting_Pad_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempSetting_Pad_frefab.GetComponent<UIPanelNGUI>().depth - 2;

            //-----------------------------------------------------------------------------------
            // 문구 임시 없앤다.

            TempSetting_Pad_frefab.GetComponent<Setting_Pad_Panel>().Popup_Setting_Pad_Panel.Go_Language_Label.SetActive(false);
            // The pad window is shortened by 150 rather than the phone's 180, again only once per
            // fresh instance.
            TempSetting_Pad_frefab.GetComponent<Setting_Pad_Panel>().Popup_Setting_Pad_Panel.BaseWindow_prite.height = TempSetting_Pad_frefab.GetComponent<Setting_Pad_Panel>().Popup_Setting_Pad_Panel.BaseWindow_prite.height - 150;

        }


        // Pad layout: all three groups share x -196.29 and are stacked at y 112.23, 30.76 and
        // -45.06, and group 3 is switched on after them.
        TempSetting_Pad_frefab.GetComponent<Setting_Pad_Panel>().Popup_Setting_Pad_Panel.Setting_UI_Grp[0].localPosition = new Vector3(-196.2909f, 112.2314f, 0);
        TempSetting_Pad_frefab.GetComponent<Setting_Pad_Panel>().Popup_Setting_Pad_Panel.Setting_UI_Grp[1].localPosition = new Vector3(-196.2909f, 30.75961f, 0);
        TempSetting_Pad_frefab.GetComponent<Setting_Pad_Panel>().Popup_Setting_Pad_Panel.Setting_UI_Grp[2].localPosition = new Vector3(-196.2909f, -45.06029f, 0f);
        TempSetting_Pad_frefab.GetComponent<Setting_Pad_Panel>().Popup_Setting_Pad_Panel.Setting_UI_Grp[3].gameObject.SetActive(true);


    }

    private void CreateAutoReleaser()
    {
        DestoryAutoReleaser();
        Popup_Back.SetActive(true);
        if (TempAutoReleaser_frefab == null)
        {
            // Same build steps as QuestClear, from the Popup2/AutoReleaser resource.
            TempAutoReleaser_frefab = Instantiate(Resources.Load("Popup2/AutoReleaser", typeof(GameObject))) as GameObject;
            TempAutoReleaser_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempAutoReleaser_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempAutoReleaser_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempAutoReleaser_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempAutoReleaser_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestoryAutoReleaser()
    {

        if ((TempAutoReleaser_frefab != null))
        {
            GameObject.Destroy(TempAutoReleaser_frefab.gameObject);
        }

        TempAutoReleaser_frefab = null;
    }

    /// <summary>
    /// Receives the clicked button and branches on its GameObject name.
    /// </summary>
    public void OnClickAutoReleaser(GameObject go)
    {
        switch (go.name)
        {
            case "2_negative_btn":
                break;
            case "2_positive_btn":
                break;
        }
    }

    private void CreateUpgrade()
    {
        DestoryUpgrade();
        Popup_Back.SetActive(true);
        if (TempUpgrade_frefab == null)
        {
            // The upgrade popup is loaded from the asset bundle path and placed from PopupPoint.
            TempUpgrade_frefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/", "Upgrade");
            TempUpgrade_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempUpgrade_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempUpgrade_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempUpgrade_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempUpgrade_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestoryUpgrade()
    {

        if ((TempUpgrade_frefab != null))
        {
            GameObject.Destroy(TempUpgrade_frefab.gameObject);
        }

        TempUpgrade_frefab = null;
    }

    private void CreateDailyGift()
    {
        DestoryDailyGift();
        Popup_Back.SetActive(true);
        if (TempDailyGift_frefab == null)
        {
            // The daily gift popup is loaded from the asset bundle path and placed from
            // PopupPoint.
            TempDailyGift_frefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/", "DailyGift");
            TempDailyGift_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempDailyGift_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempDailyGift_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempDailyGift_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempDailyGift_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestoryDailyGift()
    {

        if ((TempDailyGift_frefab != null))
        {
            GameObject.Destroy(TempDailyGift_frefab.gameObject);
        }

        TempDailyGift_frefab = null;
    }

    private void CreatePresent()
    {
        DestoryPresent();
        Popup_Back.SetActive(true);
        if (TempPresent_frefab == null)
        {
            // The present popup is loaded from the asset bundle path and placed from PopupPoint.
            TempPresent_frefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/","Present");
            TempPresent_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;

            TempPresent_frefab.transform.localPosition = PopupPoint.transform.localPosition;
            TempPresent_frefab.transform.localRotation = PopupPoint.transform.localRotation;
            TempPresent_frefab.transform.localScale = PopupPoint.transform.localScale;
            Popup_Back.GetComponent<UIPanelNGUI>().depth = TempPresent_frefab.GetComponent<UIPanelNGUI>().depth - 2;

        }
    }

    private void DestoryPresent()
    {

        if ((TempPresent_frefab != null))
        {
            GameObject.Destroy(TempPresent_frefab.gameObject);
        }

        TempPresent_frefab = null;
    }

    /// <summary>
    /// Replays a queued popup only while bNextPopup is set, rebuilding it from the values kept in
    /// fields such as mQuestName, mScript and mPresentIndex. Each call here passes 1 as the last
    /// argument, whereas the public window methods below pass 0.
    /// </summary>
    private void ShowPopup()
    {
        if (bNextPopup == true)
        {
            switch (m_iNextPopup)
            {
                case 0:
                    ShowQuestInfoWindow(1);
                    break;
                case 1:
                    ShowQuestInfoWindow_Content(m_iQuest_Content_num, 1);
                    break;

                case 2:
                    ShowQuestInfoWindow_Pause(1);
                    break;
                case 3:
                    ShowNewQuest(this.mQuestName, this.mQuestInfo, this.mQuestPoint, 1);
                    break;
                case 4:
                    ShowQuestClear(this.mQuestName, this.mQuestInfo, this.mQuestPoint, 1);
                    break;
                case 5:
                    ShowQuestRankUP(1);
                    break;
                case 6:
                    ShowQuestNewMap(this.mQuestMapIndex, 1);
                    break;
                case 7:
                    ShowQuestNewItem(this.mQuestItem, 1);
                    break;
                case 8:
                    ShowEXMission(this.mScript, this.mCondition, this.mTarget, 1);
                    break;
                case 9:
                    ShowEXMissionClear(this.mScript, this.mCondition, this.mTarget, this.mExMission, 1);
                    break;
                case 10:
                    ShowSubMission(this.mScript, this.mCondition, this.mTarget, this.mExMission, 1);
                    break;
                case 11:
                    ShowSubMissionClear(this.mScript, this.mCondition, this.mTarget, this.mExMission, 1);
                    break;
                case 12:
                    ShowSellFish(1);
                    break;
                case 13:
                    ShowSetting_Phone(1);
                    break;
                case 14:
                    ShowSetting_Pad(1);
                    break;
                case 15:
                    ShowFishTankUpgrade(1);
                    break;
                case 16:
                    ShowRewardWindow(1);
                    break;
                case 17:
                    ShowPresent_030(mPresentIndex, 1);
                    break;
                case 18:
                    break;
                case 19:
                    break;

            }
            // Both flags are reset after the switch, even for indexes with no case, so each queued
            // request is used at most once.
            m_iNextPopup = -1;
            bNextPopup = false;
        }

    }

    /// <summary>
    /// Index 1 leaves the backdrop visible and, when the quest info window exists, drops it back to
    /// two below that window's depth, so the backdrop stays under the window that is still open.
    /// Every other index hides Popup_Back entirely, including indexes with no case below.
    /// </summary>
    public void DestoryPopup(int mDestoryIndex)
    {
        if (mDestoryIndex == 1)
        {
            if (TempQuestInfo_frefab != null)
            {
                Popup_Back.GetComponent<UIPanelNGUI>().depth = TempQuestInfo_frefab.GetComponent<UIPanelNGUI>().depth - 2;
            }
        }
        else
        {
            Popup_Back.SetActive(false);
        }

        switch (mDestoryIndex)
        {
            case 0:
                DestoryQuestInfo();
                break;
            case 1:
                DestoryQuestMissionContent();
                break;
            case 2:
                DestoryPause();
                break;
            case 3:
                DestoryNewQuest();
                break;
            case 4:
                DestoryQuestClear();
                break;
            case 5:
                DestoryRankUp();
                break;
            case 6:
                DestoryNewMap();
                break;
            case 7:
                DestoryNewItem();
                break;
            case 8:
                DestoryEXmission();
                break;
            case 9:
                DestoryEXmissionClear();
                break;
            case 10:
                DestorySubMission();
                break;
            case 11:
                DestorySubMissionClear();
                break;
            case 12:
                DestorySellFish();
                break;
            case 13:
                // DestorySetting removes both the phone and pad variants, so index 13 covers
                // either one. There is no case 14.
                DestorySetting();
                break;
            case 15:
                DestoryUpgrade();
                break;
            case 16:
                DestoryDailyGift();
                break;
            case 17:
                DestoryPresent();
                break;
            case 18:
                break;
        }
    }
    /// <summary>
    /// Forwards the index to DestoryPopup unchanged.
    /// </summary>
    private void SetDestoryPopup(int num)
    {
        DestoryPopup(num);
    }

    public void NewQuestWindow(QuestData qData)
    {

        // Passes the quest title, description and points straight through, with 0 as the last
        // argument, then marks a popup as showing.
        ShowNewQuest(qData.Title, qData.Descript, qData.point, 0);
        this.IsPopupShow = true;
        SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.NewQuest, false);
    }

    public void RankQuestClearWindow(QuestData qData)
    {

        // Same pattern as NewQuestWindow, but it plays the CheckStemp sound.
        ShowQuestClear(qData.Title, qData.Descript, qData.point, 0);
        this.IsPopupShow = true;
        SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.CheckStemp, false);
    }

    public void RankUpWindow(int exPoint)
    {
        ShowQuestRankUP(0);
        this.IsPopupShow = true;
    }

    public void RewardWindowNGUI()
    {

        ShowRewardWindow(0);
        this.IsPopupShow = true;
    }

    public void NewItemWindow(string[] items)
    {

        ShowQuestNewItem(items, 0);
        this.IsPopupShow = true;
    }

    public void NewModeWindow(int mapIndex)
    {

        ShowQuestNewMap(mapIndex, 0);
        this.IsPopupShow = true;
    }

    public void NewMissionWindow(MissionData md, int target, bool bEx)
    {

        // The mission description and condition come from MissionData, and the target and bEx flag
        // are passed through as given.
        ShowSubMission(md.Descript, md.Condition, target, bEx, 0);

        this.IsPopupShow = true;
    }

    public void MissionClearWindow(MissionData md, int target, bool bEx)
    {
    }

    public void ExMissionSelectWindow(MissionData[] md, int[] target)
    {
        // Random.Range with int arguments excludes the upper bound, so this picks 0 or 1. The
        // callers' md and target arrays therefore need at least two entries. The choice stays in
        // IsPopupResult after the call.
        this.IsPopupResult = UnityEngine.Random.Range(0, 2);

        ShowEXMission(md[this.IsPopupResult].Descript, md[this.IsPopupResult].Condition, target[this.IsPopupResult], 0);
        this.IsPopupShow = true;
    }

    public void DailyGiftWindow(string getItem, int gift_Kind, int gift_value, int gift_bucks)
    {
        // The bucks amount is stored in mGift_bucks before the popup is built, so it can still be
        // read after this call.
        mGift_bucks = gift_bucks;
        ShowDailyGift(gift_Kind, gift_value, gift_bucks);
        this.IsPopupShow = true;
    }

    #region JSON DATA
    /// <summary>
    /// Coroutine that sends one request and parses the reply. Its results are left in Ret,
    /// strGetData and mPlayer.Bucks, and it sets bEnd when it finishes.
    /// </summary>
    private IEnumerator SendJsonWait()
    {
        // SetJsonData must run first, because strJson is read right below.
        SetJsonData();

        // The endpoint is the configured server IP on port 13000, with url_socket_number as the
        // path.
        url = "http://" + GlobalData.Str_Server_Ip + ":13000/" + url_socket_number;

        // strJson is replaced by its AESEncrypt256 form with key, and that encrypted text is what
        // gets sent as the UTF-8 body.
        strJson = AESEncrypt256(strJson, key);
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Content-Type", "text/plain");
        header.Add("Content-Length", strJson.Length.ToString());
        // Passing a body to WWW makes the request a POST with the given headers.
        WWW www = new WWW(url, Encoding.UTF8.GetBytes(strJson), header);

        // Suspends the coroutine until the response or an error arrives.
        yield return www;
        // Cleared first, so a value from an earlier request never survives into this one.
        strGetData = string.Empty;
        if (www.error == null)
        {
            string wwwData = Decrypt256(www.text, key);

            // The decrypted reply is flattened by removing braces and splitting on commas. For
            // example, a:0,b:1,c:150 gives mResult "0" from the first part and "150" as the text
            // after the last colon of the third part. Any quotes around a value are kept, so a
            // quoted "0" would not match the cases below.
            string mKind = wwwData.Replace("{", string.Empty);
            mKind = mKind.Replace("}", string.Empty);

            string[] mKind2 = mKind.Split(',');
            string mResult = mKind2[0].ToString().Split(':')[1];

            // Socket 2004 skips the payload parse and only reports Ret 1. Every other socket needs
            // at least three comma-separated parts.
            if (this.url_socket_number != "2004")
            {

                string[] mKind3 = mKind2[2].ToString().Split(':');

                // A result code outside 0, 1, 2 and 99 leaves Ret as it was and strGetData empty.
                switch (mResult)
                {
                    case "0":
                        this.Ret = 0;
                        strGetData = mKind3[mKind3.Length - 1];
                        break;
                    case "1":
                        this.Ret = 1;
                        strGetData = mKind3[mKind3.Length - 1];
                        break;
                    case "2":
                        this.Ret = 2;
                        strGetData = mKind3[mKind3.Length - 1];
                        break;
                    // Code 99 sets strGetData to null, which GetRetrunData later reports as "0".
                    case "99":
                        Ret = 99;
                        strGetData = null;
                        break;

                }
            }
            else
            {
                this.Ret = 1;
            }

        }
        else
        {

            // On a transport error, Ret becomes 0 and strGetData stays empty, so Bucks is left
            // alone.
            this.Ret = 0;
        }

        try
        {
            // A reply whose value is the literal text null is treated the same as having no value.
            if (strGetData != null && strGetData.Equals("null"))
            {
                strGetData = null;
            }
        }
        catch { }
        try
        {
            // For example, "150" sets Bucks to 150. Text that int.Parse rejects lands in the
            // catch, which nulls strGetData and leaves Bucks unchanged.
            if (!string.IsNullOrEmpty(strGetData) && !strGetData.Equals("null"))
                mPlayer.Bucks = int.Parse(strGetData);
        }
        catch
        {
            strGetData = null;
        }

        // bEnd is raised only after parsing. bJsonStart is not cleared here, so StartSync will not
        // start another request until other code sets it back to false.
        bEnd = true;
        www.Dispose();
        www = null;
    }

    /// <summary>
    /// An empty or null result, such as after a network error or code 99, is reported as "0".
    /// </summary>
    private string GetRetrunData()
    {
        if (string.IsNullOrEmpty(this.strGetData))
        {
            return "0";
        }
        else
        {
            return this.strGetData;
        }
    }

    /// <summary>
    /// Copies the call's arguments, plus the Facebook id, IDFA and user index from GlobalData, into
    /// fields. Nothing is sent until StartSync runs.
    /// </summary>
    private void SetVlaue(int kind, int index, int bucks, int upID, int upLV, int reID, int reDur)
    {
        Debug.Log("----------------- SetValue --------------");
        this.m_Jsonkind = kind;
        this.sIndex = index;
        this.sCoin = bucks;
        this.upgradeID = upID;
        this.upgradeLV = upLV;
        this.repairID = reID;
        this.repairDur = reDur;
        this.facebookid = GlobalData.Instance().FACEBOOKID;
        this.idfa = GlobalData.Instance().RF2IDFA;
        this.userIndex = GlobalData.Instance().UserIndexID;

    }

    /// <summary>
    /// The bJsonStart guard allows only one request at a time. bEnd is cleared before the coroutine
    /// starts, so an earlier completion is not mistaken for this one.
    /// </summary>
    private void StartSync()
    {
        if (!bJsonStart)
        {
            bJsonStart = true;
            bEnd = false;
            StartCoroutine(SendJsonWait());
        }
    }
    #endregion

}
