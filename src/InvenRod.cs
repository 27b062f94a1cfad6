/*
 * Shows the details of one inventory rod and keeps the coin costs of repairing and upgrading it.
 * Awake fills the fixed captions through ChangeLang_InvenRod. ChangeRodSelectItem looks up the rod
 * at an inventory index from the Player singleton and fills in its name, grade, stars, durability,
 * a power comparison with the selected rod, level and upgrade preview, prices and button groups.
 * It caches the selection and both prices for the getters. EquipRod switches to the equipped look
 * and turns on iTween_Equip_grp; while that is active, refreshes leave the buttons alone, and only
 * a change to a different index turns it off.
 */
using UnityEngine;

public class InvenRod : MonoBehaviour
{
    /// <summary>
    /// Needs at least 13 entries, filled by position in ChangeLang_InvenRod.
    /// </summary>
    public UILabel[] labLocaliizeText;

    public UILabel labRodName;
    public UILabel labItemIndex;
    public UILabel labDur;
    public UILabel labCompareValue;
    public UILabel labLevelCount;
    public UILabel labCurStr;
    public UILabel labCurrentLv;
    public UILabel labNextLv;
    public UILabel labStrCurrnt;
    public UILabel labStrNext;
    public UILabel labRepairPriceValue;
    public UILabel labUpgradePriceValue;

    public UISprite sprGrade;

    public GameObject goEquipGrp;
    public GameObject goEquippedGrp;
    public GameObject goSellBtn;
    public GameObject goUpgrade;
    public GameObject goUpgradeComplete;

    public UISprite[] sprStar;

    /// <summary>
    /// Starts at 0, so the first request for index 0 needs force_change to refresh.
    /// </summary>
    int m_iSelectedIndex;
    RodData selectedRodData;

    /// <summary>
    /// Costs from the last successful refresh, read by getRepairCost and getUpgradeCost. Each is 0
    /// when nothing is due, and both keep old values if a refresh returns early.
    /// </summary>
    int m_iCostCoin_Repair;
    int m_iCostCoin_Upgrade;

    /// <summary>
    /// While active, refreshes skip the equip, equipped and sell groups. EquipRod turns it on, and
    /// selecting a different index turns it off.
    /// </summary>
    public GameObject iTween_Equip_grp = null;

    void Awake()
    {
        ChangeLang_InvenRod();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Reads the current text sources on each call, so calling it again relabels the panel after a
    /// language change.
    /// </summary>
    public void ChangeLang_InvenRod()
    {
        // EQUIP
        labLocaliizeText[ 0 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 8 ); // STRENGTH
        labLocaliizeText[ 1 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 7 ); // WEIGHT
        labLocaliizeText[ 2 ].text = RF2UI_Control.instance().m_SourceTextData.Get_STR(); // POWER
        labLocaliizeText[ 3 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank( 1 ); // TENSION
        labLocaliizeText[ 4 ].text = RF2UI_Control.instance().m_SourceTextData.Get_STR(); // STRENGTHERAL
        labLocaliizeText[ 5 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank( 1 ); // TENSION_2
        labLocaliizeText[ 6 ].text = RF2UI_Control.instance().m_SourceTextData.Get_STR(); // STRENGTHERAL
        labLocaliizeText[ 7 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetRepair(); // REPAIR
        labLocaliizeText[ 8 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message( 3 ); // UPGRADE
        labLocaliizeText[ 9 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 6 ); // EQUIP
        labLocaliizeText[ 10 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 5 ); // SELL
        labLocaliizeText[ 11 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 25 ); // EQUIPPED
        labLocaliizeText[ 12 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 33 ); // UPGRADE_COMPLETE
    }

    /// <summary>
    /// Does nothing for an unchanged idx unless force_change is set, which lets callers redraw
    /// after repair, upgrade or equip changes.
    /// </summary>
    public void ChangeRodSelectItem(int idx, bool force_change)
    {
        if (m_iSelectedIndex != idx || force_change)
        {
            if (m_iSelectedIndex != idx)
            {
                // Hidden before the lookup, so it is off even if no rod is found below.
                iTween_Equip_grp.SetActive(false);
            }

            Player player = Player.Instance();
            bool isEquipped = false;

            RodData rodData = player.Inventory.GetRodDataFromIndex(idx);

            // An index with no rod keeps the previous selection, labels and cached costs.
            if (rodData == null)
                return;

            m_iSelectedIndex = idx;
            if (player.SelectedRodID == (int)rodData.id)
                isEquipped = true;

            selectedRodData = rodData;

            labRodName.text = rodData.RodName_lang;
            sprGrade.spriteName = GlobalData.Instance().getGradeIconName( rodData.RodGrade );
            // Stars come in tens, with a half for an extra five: 15 gives 1 full and 1 half, 40
            // gives 4 full, and 50 or above fills all five sprites.
            int lStar = rodData.RodGradeStar;
            int lStep = lStar / 10;
            int StarCount = lStep + (lStar - 10 * lStep) / 5;

            for (int i = 0; i < 5; i++)
            {
                sprStar[ i ].gameObject.SetActive( false );

                if (i < lStep)
                {
                    sprStar[ i ].spriteName = "shop_star_full";
                    sprStar[ i ].gameObject.SetActive( true );
                }
                else if (i < StarCount)
                {
                    sprStar[ i ].spriteName = "shop_star_half";
                    sprStar[ i ].gameObject.SetActive( true );
                }
            }

            // The sum is computed before the concatenation, giving a 1-based position: index 0 of
            // 3 rods reads 1/3.
            labItemIndex.text = m_iSelectedIndex + 1 + "/" + player.Inventory.GetRodCount();
            // Levels are 0-based in the data and shown 1-based, so level 2 of a maximum of 4 reads
            // 3/5.
            labLevelCount.text = ( rodData.UpgradeLevel + 1 ) + "/" + ( rodData.MaxUpgradeLevel + 1 );
            labCurStr.text = rodData.power.ToString();

            //	Reset Values.
            int requestPrice = 0;

            //Durability
            labDur.text = "[FF0000]" + ( (int)rodData.CurDuration ).ToString() + "[-]/" + ( (int)rodData.CurMaxDuration ).ToString();

            // A repair price is only asked for when durability differs from its maximum; otherwise
            // it is 0.
            if (rodData.CurMaxDuration != rodData.CurDuration)
            {
                requestPrice = MyInven.Instance.GetRepairPrice( (float)rodData.repairMaxPrice, rodData.CurDuration, rodData.CurMaxDuration );
            }
            else
            {
                requestPrice = 0;
            }

            m_iCostCoin_Repair = requestPrice;

            labRepairPriceValue.text = requestPrice.ToString();

            // Both powers are cast to int before subtracting. 15 against 12 gives a green +3, 12
            // against 15 gives a red -3, and equal values show a plain +0.
            int change = (int)rodData.power - (int)player.GetSelectRodData().power;

            if (change == 0)
            {
                labCompareValue.text = "+0";
            }
            else if (change > 0)
            {
                labCompareValue.text = "[00D900]+" + change + "[-]";
            }
            else
            {
                labCompareValue.text = "[FF0000]" + change + "[-]";
            }

            // Reset so a rod already at its top level caches an upgrade cost of 0.
            requestPrice = 0;

            // powerUpgrade is read at UpgradeLevel + 1, so it must hold an entry for each level up
            // to MaxUpgradeLevel.
            if (rodData.UpgradeLevel < (rodData.MaxUpgradeLevel))
            {
                labCurrentLv.text = ( rodData.UpgradeLevel + 1 ).ToString();
                labNextLv.text = ( rodData.UpgradeLevel + 2 ).ToString();
                labStrCurrnt.text = rodData.powerUpgrade[ rodData.UpgradeLevel ].ToString();
                labStrNext.text = rodData.powerUpgrade[ rodData.UpgradeLevel + 1 ].ToString();

                requestPrice = MyInven.Instance.GetUpgradePrice( rodData.coins, rodData.UpgradeLevel );
                labUpgradePriceValue.text = requestPrice.ToString();

                goUpgrade.SetActive( true );
                goUpgradeComplete.SetActive( false );
            }
            else
            {
                goUpgrade.SetActive( false );
                goUpgradeComplete.SetActive( true );
            }

            m_iCostCoin_Upgrade = requestPrice;

            // Leaves the buttons alone while the equip group is active, so a forced refresh right
            // after EquipRod keeps the equipped look.
            if (!iTween_Equip_grp.activeSelf)
            {
                if (isEquipped)
                {
                    goEquipGrp.SetActive( false );
                    goSellBtn.SetActive( false );
                    goEquippedGrp.SetActive( true );

                    // Sets full alpha and unit scale so the equipped group appears at its normal
                    // look, whatever values it held.
                    goEquippedGrp.GetComponent<UIWidget>().alpha = 1.0f;
                    goEquippedGrp.transform.localScale = Vector3.one;
                }
                else
                {
                    goEquipGrp.SetActive( true );
                    // Selling is offered only for rod ids above 100, and never for the equipped
                    // rod.
                    goSellBtn.SetActive( ( (int)rodData.id > 100 ) );
                    goEquippedGrp.SetActive( false );
                }
            }
        }
    }

    /// <summary>
    /// Inventory position of the player's selected rod, as GetRodIndex reports it.
    /// </summary>
    public int getEquippedIndex()
    {
        Player player = Player.Instance();
        return player.Inventory.GetRodIndex( player.SelectedRodID );
    }

    public RodData getSelectRod()
    {
        return selectedRodData;
    }

    public int getSelectIndex()
    {
        return m_iSelectedIndex;
    }

    /// <summary>
    /// Repair cost from the last refresh; 0 when the rod is at full durability.
    /// </summary>
    public int getRepairCost()
    {
        return m_iCostCoin_Repair;
    }

    /// <summary>
    /// Upgrade cost from the last refresh; 0 once the rod has reached MaxUpgradeLevel.
    /// </summary>
    public int getUpgradeCost()
    {
        return m_iCostCoin_Upgrade;
    }

    /// <summary>
    /// Shows the equipped state at once and activates the equip group, so refreshes of the same
    /// index keep it.
    /// </summary>
    public void EquipRod()
    {
        goEquipGrp.SetActive( false );
        goSellBtn.SetActive( false );
        goEquippedGrp.SetActive( true );

        iTween_Equip_grp.SetActive( true );
    }
}
