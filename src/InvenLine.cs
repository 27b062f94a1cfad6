/*
 * Shows the details of one inventory line item and keeps the coin costs its actions will charge.
 * Awake fills the fixed captions through ChangeLang_InvenLine. ChangeLineSelectItem looks up the
 * line at an inventory index from the Player singleton and fills in its name, grade, stars,
 * durability, tension comparison, repair and upgrade prices and button groups. It caches the
 * selection and both prices in fields that the getters hand back. EquipLine switches the buttons
 * to the equipped look and turns on iTween_Equip_grp; while that object is active, refreshes leave
 * the button groups alone, and only selecting a different index turns it off again.
 */
using UnityEngine;

public class InvenLine : MonoBehaviour
{
    /// <summary>
    /// Captions are filled by position in ChangeLang_InvenLine, so this needs at least 14 entries,
    /// in the order that method assigns them.
    /// </summary>
    public UILabel[] labLocaliizeText;

    public UILabel labLineName;
    public UILabel labItemIndex;
    public UILabel labDur;
    public UILabel labCompareValue;
    public UILabel labLevelCount;
    public UILabel labCurTen;
    public UILabel labMaxDistance;
    public UILabel labCurrentLv;
    public UILabel labNextLv;
    public UILabel labTenCurrnt;
    public UILabel labTenNext;
    public UILabel labRepairPriceValue;
    public UILabel labUpgradePriceValue;

    public UISprite sprGrade;
    public UISprite[] sprStar;

    public GameObject goEquipGrp;
    public GameObject goEquippedGrp;
    public GameObject goSellBtn;
    public GameObject goUpgrade;
    public GameObject goUpgradeComplete;

    /// <summary>
    /// Starts at 0, so the first request for index 0 only refreshes the panel when force_change is
    /// true.
    /// </summary>
    int m_iSelectedIndex;
    LineData selectedLineData;

    /// <summary>
    /// Prices from the last successful refresh. Each is 0 when no repair or upgrade applies, and
    /// both keep their old values if a refresh returns early.
    /// </summary>
    int m_iCostCoin_Repair;
    int m_iCostCoin_Upgrade;

    /// <summary>
    /// While active, refreshes skip the equip, equipped and sell groups. EquipLine turns it on, and
    /// a change to a different index turns it off.
    /// </summary>
    public GameObject iTween_Equip_grp = null;

    void Awake()
    {
        ChangeLang_InvenLine();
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
    /// Text is fetched from the RF2UI_Control text sources on each call, so calling this again
    /// after a language change relabels the panel.
    /// </summary>
    public void ChangeLang_InvenLine()
    {
        // EQUIP
        labLocaliizeText[ 0 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 8 ); // STRENGTH
        labLocaliizeText[ 1 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 7 ); // WEIGHT
        labLocaliizeText[ 2 ].text = RF2UI_Control.instance().m_SourceTextData.Get_TEN(); // TENSION_STR
        labLocaliizeText[ 3 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank( 1 ); // TENSION_VALUE
        labLocaliizeText[ 4 ].text = RF2UI_Control.instance().m_SourceTextData.Get_TEN(); // TENSION_STR_2
        labLocaliizeText[ 5 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause( 4 ); // DISTANCE
        labLocaliizeText[ 6 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetRepair(); // REPAIR
        labLocaliizeText[ 7 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message( 3 ); // UPGRADE
        labLocaliizeText[ 8 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 6 ); // EQUIP_BTN
        labLocaliizeText[ 9 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 5 ); // SELL
        labLocaliizeText[ 10 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank( 1 ); // TENSION
        labLocaliizeText[ 11 ].text = RF2UI_Control.instance().m_SourceTextData.Get_TEN(); // TENSION_STR_3
        labLocaliizeText[ 12 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 26 ); // EQUIPPED_BTN
        labLocaliizeText[ 13 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 33 ); // UPGRADE_COMPLETE
    }

    /// <summary>
    /// Does nothing when idx matches the current selection unless force_change is set, which lets
    /// callers redraw after the item's own data has changed.
    /// </summary>
    public void ChangeLineSelectItem(int idx, bool force_change)
    {
        if (m_iSelectedIndex != idx || force_change)
        {
            if (m_iSelectedIndex != idx)
            {
                // Hidden before the lookup, so it is off even when the lookup below fails and the
                // method returns.
                iTween_Equip_grp.SetActive(false);
            }

            Player player = Player.Instance();
            bool isEquipped = false;

            LineData lineData = player.Inventory.GetLineDataFromIndex(idx);

            // An index with no line leaves the previous selection, labels and cached prices in
            // place.
            if (lineData == null)
                return;

            m_iSelectedIndex = idx;
            if (player.SelectedLineID == (int)lineData.id)
                isEquipped = true;

            selectedLineData = lineData;

            sprGrade.spriteName = GlobalData.Instance().getGradeIconName( lineData.LineGrade );
            labLineName.text = lineData.LineName_lang;

            // Stars are stored in tens, with a half star for each extra five. 35 gives 3 full and
            // 1 half, 47 gives 4 full and 1 half, and anything from 50 up fills all 5, because the
            // loop stops at five sprites.
            int lStar = lineData.LineGradeStar;
            int lStep = lStar / 10;
            int StarCount = lStep + (lStar - 10 * lStep) / 5;

            for (int i = 0; i < 5; i++)
            {
                // Each star is hidden first, so sprites left over from a higher-rated earlier item
                // do not stay visible.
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

            // The integer sum is done before the string concatenation, so this is a 1-based
            // position against the total: index 2 of 7 lines reads 3/7.
            labItemIndex.text = m_iSelectedIndex + 1 + "/" + player.Inventory.GetLineCount();
            // Levels are stored from 0 and shown from 1, so level 0 with a maximum of 4 reads 1/5.
            labLevelCount.text = ( lineData.UpgradeLevel + 1 ) + "/" + ( lineData.MaxUpgradeLevel + 1 );
            labCurTen.text = lineData.tension.ToString();

            //	Reset Values.
            int requestPrice = 0;

            //Durability
            labDur.text = "[FF0000]" + ( (int)lineData.CurDuration ).ToString() + "[-]/" + ( (int)lineData.CurMaxDuration ).ToString();

            // A repair price is only requested when durability differs from its maximum; a line at
            // full durability costs 0.
            if (lineData.CurMaxDuration != lineData.CurDuration)
            {
                requestPrice = MyInven.Instance.GetRepairPrice( (float)lineData.repairMaxPrice, lineData.CurDuration, lineData.CurMaxDuration );
            }
            else
            {
                requestPrice = 0;
            }

            labRepairPriceValue.text = requestPrice.ToString();
            m_iCostCoin_Repair = requestPrice;

            // d3 pads the rounded snap distance to three digits, so 84.6 shows as 085, followed by
            // the feet unit text.
            labMaxDistance.text = string.Format( "{0:d3} ", Mathf.RoundToInt( lineData.lineSnapDistance ) ) + RF2UI_Control.instance().m_SourceTextData.GetFt();

            // Compared against the line the player currently has selected. 12.4 against 10 rounds
            // to 2 and shows as a green +2, a lower value shows in red with its own minus sign,
            // and no change shows as a plain +0.
            int change = Mathf.RoundToInt( lineData.tension - (float)player.GetSelectLineData().tension );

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

            // Reset so that a line already at its top level caches an upgrade cost of 0.
            requestPrice = 0;

            // tensionUpgrade is read at UpgradeLevel + 1, so it needs an entry for every level up
            // to MaxUpgradeLevel.
            if (lineData.UpgradeLevel < (lineData.MaxUpgradeLevel))
            {
                labCurrentLv.text = ( lineData.UpgradeLevel + 1 ).ToString();
                labNextLv.text = ( lineData.UpgradeLevel + 2 ).ToString();
                labTenCurrnt.text = lineData.tensionUpgrade[ lineData.UpgradeLevel ].ToString();
                labTenNext.text = lineData.tensionUpgrade[ lineData.UpgradeLevel + 1 ].ToString();

                requestPrice = MyInven.Instance.GetUpgradePrice( lineData.coins, lineData.UpgradeLevel );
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

            // Leaves the buttons alone while the equip group is active, so a forced refresh of the
            // item just equipped does not undo what EquipLine set.
            if (!iTween_Equip_grp.activeSelf)
            {
                if (isEquipped)
                {
                    goEquipGrp.SetActive( false );
                    goSellBtn.SetActive( false );
                    goEquippedGrp.SetActive( true );

                    // Full alpha and unit scale are set so the equipped group shows at its normal
                    // look, whatever values it held before.
                    goEquippedGrp.GetComponent<UIWidget>().alpha = 1.0f;
                    goEquippedGrp.transform.localScale = Vector3.one;
                }
                else
                {
                    goEquipGrp.SetActive( true );
                    // The sell button is offered only for line ids above 200, and never for the
                    // equipped line.
                    goSellBtn.SetActive( ( (int)lineData.id > 200 ) );
                    goEquippedGrp.SetActive( false );
                }
            }
        }
    }

    /// <summary>
    /// Position of the player's selected line within the inventory, as GetLineIndex reports it.
    /// </summary>
    public int getEquippedIndex()
    {
        Player player = Player.Instance();
        return player.Inventory.GetLineIndex( player.SelectedLineID );
    }

    public LineData getSelectLine()
    {
        return selectedLineData;
    }

    public int getSelectIndex()
    {
        return m_iSelectedIndex;
    }

    /// <summary>
    /// Repair cost from the last refresh; 0 for a line at full durability.
    /// </summary>
    public int getRepairCost()
    {
        return m_iCostCoin_Repair;
    }

    public int getUpgradeCost()
    {
        return m_iCostCoin_Upgrade;
    }

    /// <summary>
    /// Shows the equipped state at once and activates the equip group, which keeps later refreshes
    /// of this index from resetting the buttons.
    /// </summary>
    public void EquipLine()
    {
        goEquipGrp.SetActive( false );
        goSellBtn.SetActive( false );
        goEquippedGrp.SetActive( true );

        iTween_Equip_grp.SetActive( true );
    }
}
