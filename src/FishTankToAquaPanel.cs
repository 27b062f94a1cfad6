/*
 * Panel that moves one fish into the aquarium. SetInfo captures the fish's id, grade, size and
 * base price and shows the normal and energy grow options, and a button then sends request 9002.
 * When the aquarium is full, it first asks whether to buy the next slot or to open the aquarium
 * instead. Buying goes through AquariumUI.ClickOpenSlot and returns through OpenAquaComplete to
 * retry. popupKind records which question is pending for OnClickPoup. On success, the returned
 * slot is appended to AquariumUI's model.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using JsonFx.Json;
using UnityEngine;

public class FishTankToAquaPanel : MonoBehaviour
{
    public UILabel labTitle;
    public UILabel labNormal_PreodTxt;
    public UILabel labNormal_GrowTime_Value;
    public UILabel labNormal_PriceTxt;
    public UILabel labNormal_BasePrcie_Value;
    public UILabel labNormal_MaxPrcie_Value;
    public UILabel labNormal_BtnTxt;

    public UILabel labEnergy_PreodTxt;
    public UILabel labEnergy_GrowTime_Value;
    public UILabel labEnergy_PriceTxt;
    public UILabel labEnergy_BasePrcie_Value;
    public UILabel labEnergy_MaxPrcie_Value;
    public UILabel labEnergy_BtnTxt;
    
    /// <summary>
    /// Energy cost of the energy grow option, taken from g2_energy and checked before sending.
    /// </summary>
    int m_iEnergyCount;

    /// <summary>
    /// Captured by SetInfo and SendAddFishToAqua, then copied into the request by GetToAquaPacket.
    /// </summary>
    int send_f_id;
    int send_f_grade;
    int send_f_grow_type;
    int send_f_base_price;
    string send_f_base_we;
    int send_fishtank_position;

    public enum POPUP_ID
    {
        NONE = 0,
        OPEN_SLOT = 129,
        GOTO_AQUA = 130,
    }

    /// <summary>
    /// Pending yes/no question; while NONE, a popup answer does nothing.
    /// </summary>
    POPUP_ID popupKind;

    // Use this for initialization
    void Awake()
    {
        labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(9);
        labNormal_PreodTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(7);
        labNormal_PriceTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(8);
        labNormal_BtnTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(10);

        labEnergy_PreodTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(7);
        labEnergy_PriceTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(8);
    }

    void Start()
    {

    }

    public void SetInfo(int fishTank_index)
    {
        popupKind = POPUP_ID.NONE;
        FishData data = null;
        // -1 takes the fish from GameData instead of a tank. send_fishtank_position then becomes
        // 0, which later marks the fish as not from a tank.
        if (fishTank_index == -1)
        {
            data = GameData.Instance().fishData;
        }
        else
        {
            data = Player.Instance().FishTanks.GetFishDataFromIndex(fishTank_index);
        }

        float fSize = data.Size;

        send_f_id = (int)data.id;
        send_f_grade = (int)data.level;
        // Invariant culture keeps '.' as the decimal mark whatever the device locale, so 3.14159
        // becomes "3.14".
        send_f_base_we = string.Format(CultureInfo.InvariantCulture, "{0:f2}", fSize);
        send_fishtank_position = fishTank_index + 1;

        send_f_base_price = 0;
        int maxPrice1 = 0;
        int maxPrice2 = 0;

        // Ids of 500 and above get double the rounded base price. priceRatio 10, size 3 and
        // TStoreRatio 1 give 30, or 60.
        if (data.id < 500)
        {
            send_f_base_price = Mathf.RoundToInt((data.priceRatio * fSize) * GlobalData.Instance().TStoreRatio);
        }
        else
        {
            send_f_base_price = Mathf.RoundToInt((data.priceRatio * fSize) * GlobalData.Instance().TStoreRatio) * 2;
        }

        // Maximum price shown for each option: a base of 30 gives 45 for normal and 60 for energy.
        maxPrice1 = Mathf.RoundToInt(send_f_base_price * 1.5f);
        maxPrice2 = Mathf.RoundToInt(send_f_base_price * 2.0f);

        Aqua_EnergyData eden_data = AquariumUI.Instance.GetAquaEnergyData(send_f_grade);

        string strTime_h = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(1);
        string strTime_m = RF2UI_Control.instance().m_SourceTextData.Get_TimeName(2);

        // Divides the grow time by 1000 and splits it into hours and minutes, dropping seconds.
        // 5400000 gives 1 and 30 with the localized unit names. Under an hour only padded minutes
        // show, so 300000 gives 05.
        int time_s = (eden_data.g1_time / 1000);
        int time_h = time_s / 3600;
        int time_m = (time_s % 3600) / 60;
        string normal_time = string.Empty;
        if (time_h > 0)
        {
            normal_time = string.Format("{0}" + strTime_h + " {1:D2}" + strTime_m, time_h.ToString(),
                                                                    time_m);
        }
        else
        {
            normal_time = string.Format("{0:D2}" + strTime_m, time_m);
        }

        // Same formatting for the energy option's g2_time.
        time_s = (eden_data.g2_time / 1000);
        time_h = time_s / 3600;
        time_m = (time_s % 3600) / 60;
        string eden_time = string.Empty;
        if (time_h > 0)
        {
            eden_time = string.Format("{0}" + strTime_h + " {1:D2}" + strTime_m, time_h.ToString(),
                                                                    time_m);
        }
        else
        {
            eden_time = string.Format("{0:D2}" + strTime_m, time_m);
        }

        labNormal_GrowTime_Value.text = normal_time;
        labNormal_BasePrcie_Value.text = send_f_base_price.ToString();
        labNormal_MaxPrcie_Value.text = maxPrice1.ToString();


        labEnergy_GrowTime_Value.text = eden_time;
        labEnergy_BasePrcie_Value.text = send_f_base_price.ToString();
        labEnergy_MaxPrcie_Value.text = maxPrice2.ToString();

        m_iEnergyCount = eden_data.g2_energy;
        // Set here rather than in Awake because the text carries the per-grade energy cost.
        labEnergy_BtnTxt.text = eden_data.g2_energy.ToString() + "  " + RF2UI_Control.instance().m_UI_SystemFont.GetAqua(11);
    }

    IEnumerator ChangeLayer()
    {
        yield return new WaitForEndOfFrame();
        NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("RFNGUI_front"));
    }

    public void OnClickBtn(GameObject go)
    {
        switch (go.name)
        {
            case "30_back_btn":
                RF2UI_Control.instance().CloseFishTankToAqua();
                break;

            case "20_NormalGrowBtn":
                SendAddFishToAqua(0);
                break;

            case "20_EnergyGrowBtn":
                SendAddFishToAqua(1);
                break;
        }
    }

    void SendAddFishToAqua(int grow_type)
    {
        // Stored first so OpenAquaComplete can retry with the same choice.
        send_f_grow_type = grow_type;

        int chkEmptySlot = AquariumUI.Instance.EmptySlotState();

        // Full slots trigger a question instead of a send: popup 10129 when another slot can be
        // opened, popup 10130 at the cap. Energy grow also needs Energy of at least
        // m_iEnergyCount, else popup 71 shows and nothing is sent.
        if (chkEmptySlot == 1)
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(10129,
                                    RF2UI_Popup_Control.PopupType.PB_YESNO);
            popupKind = POPUP_ID.OPEN_SLOT;
        }
        else if (chkEmptySlot == 2)
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(10130,
                                    RF2UI_Popup_Control.PopupType.PB_YESNO);
            popupKind = POPUP_ID.GOTO_AQUA;
        }
        else if(send_f_grow_type == 0)
        {
            RF2UI_Control.instance().facebook_json.SetJsonData(9002, true,
                    OnCompeteToAqua);
        }
        else
        {
           if(Player.Instance().Energy >= m_iEnergyCount)
           {
               RF2UI_Control.instance().facebook_json.SetJsonData(9002, true,
                    OnCompeteToAqua);
           }
           else
           {
               RF2UI_Control.instance().popup_control.ShowGeneralPopup(71,
                                        RF2UI_Popup_Control.PopupType.PB_YESNO);
           }
        }
    }

    public Json_9002 GetToAquaPacket()
    {
        Json_9002 data = new Json_9002();

        data.f_id = send_f_id;
        data.f_grade = send_f_grade;
        data.f_grow_type = send_f_grow_type;
        data.f_base_price = send_f_base_price;
        data.f_base_we = send_f_base_we;
        data.fishtank_position = send_fishtank_position;

        return data;
    }

    void OnCompeteToAqua(string wwwdata)
    {
        Result_9002 server_back = JsonReader.Deserialize<Result_9002>(wwwdata);
        if (server_back.ret == 1)
        {
            // The server's energy value replaces the player's, the first returned slot goes into
            // AquariumUI's model, and SuccToAqua is told whether the fish came from a tank.
            Player.Instance().Energy = server_back.data.energy;
            AquariumUI.Instance.AddFish(server_back.data.aqua_list[0]);
            RF2UI_Control.instance().SuccToAqua(send_fishtank_position > 0);
        }
        else
        {
            RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,
                                    RF2UI_Popup_Control.PopupType.PB_OK);
        }
    }

    public void OnClickPoup(bool bYes)
    {
        if (bYes)
        {
            if (popupKind == POPUP_ID.OPEN_SLOT)
            {
                // Buys the slot after the current last one. On success, AquariumUI.OpenSlot calls
                // back into OpenAquaComplete here.
                int position = AquariumUI.Instance.GetCurrentSlotCount() + 1;
                AquariumUI.Instance.ClickOpenSlot(position, true);
            }
            else if (popupKind == POPUP_ID.GOTO_AQUA)
            {
                // Position 0 means the fish was not from a tank, so the aquarium opens with
                // after-action 2 (battle result panel) instead of 1 (fish tank).
                if (send_fishtank_position == 0)
                {
                    RF2UI_Control.instance().CloseFishTankToAqua();
                    AquariumUI.Instance.OpenAquarium(2);
                }
                else
                {
                    RF2UI_Control.instance().CloseFishTankToAqua();
                    AquariumUI.Instance.OpenAquarium(1);
                }
            }
        }
        // Cleared after any answer, so a later popup answer cannot repeat the action.
        popupKind = POPUP_ID.NONE;
    }

    public void OpenAquaComplete()
    {
        // OpenSlot has already raised aquaMax by one, so an aquarium that was exactly full now
        // reports state 0 and the add request goes out.
        SendAddFishToAqua(send_f_grow_type);
    }
}
