/*
 * Shows the details of one inventory lure: its name, grade, stars, target grade range, owned
 * quantity, purchase prices and one bonus line, along with the equip, sell and buy buttons. Awake
 * fills the fixed captions. ChangeLureSelectItem reads the lure at an index from the Player
 * inventory and derives the lowest and highest target grades from its targetPercentNew table. It
 * caches the selection for getSelectLure and getSelectIndex. EquipLure switches to the equipped
 * look and activates iTween_Equip_grp, which keeps refreshes from touching the button groups until
 * a different index is chosen.
 */
using UnityEngine;

public class InvenLure : MonoBehaviour
{
    /// <summary>
    /// Needs at least 8 entries, filled by position in ChangeLang_ShopLure.
    /// </summary>
    public UILabel[] labLocaliizeText;

    public UILabel labLureName;
    public UILabel labItemIndex;
    public UILabel labOwnedValue;
    public UILabel labMaxRatio;
    public UILabel labBonusValue;
    public UILabel labBuyCount;
    public UILabel labCostCoin;
    public UILabel labCostBucks;

    public UISprite sprLureGrade;
    public UISprite sprMinGrade;
    public UISprite sprMaxGrade;
    public UISprite sprTargetMaxGrade;
    public UISprite[] sprStar;

    public GameObject goEquipGrp;
    public GameObject goEquippedGrp;
    public GameObject goSellBtn;
    public GameObject goButtonCoin;
    public GameObject goButtonBucks;

    int m_iSelectedIndex;
    LureData selectedLureData;

    /// <summary>
    /// While active, refreshes leave the equip, equipped and sell groups alone. EquipLure turns it
    /// on, and choosing a different index turns it off.
    /// </summary>
    public GameObject iTween_Equip_grp = null;

    void Awake()
    {
        ChangeLang_ShopLure();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeLang_ShopLure()
    {
        labLocaliizeText[ 0 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 10 ); // CATCH
        labLocaliizeText[ 1 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 11 ); // RATIO
        labLocaliizeText[ 2 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 15 ); // BONUS
        labLocaliizeText[ 3 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 14 ); // QUANTITY
        labLocaliizeText[ 4 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 27 ); // BUY_COUNT_UNIT
        labLocaliizeText[ 5 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 6 ); // EQUIP
        labLocaliizeText[ 6 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 5 ); // SELL
        labLocaliizeText[ 7 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 33 ); // UPGRADE_COMPLETE
    }

    /// <summary>
    /// Skips all work when idx is already selected unless force_change is set. m_iSelectedIndex
    /// starts at 0, so the first show of index 0 needs force_change.
    /// </summary>
    public void ChangeLureSelectItem(int idx, bool force_change)
    {
        if (m_iSelectedIndex != idx || force_change)
        {
            if (m_iSelectedIndex != idx)
            {
                iTween_Equip_grp.SetActive(false);
            }

            Player player = Player.Instance();
            bool isEquipped = false;
            LureData lureData = player.Inventory.GetLureDataFromIndex(idx);

            // A missing lure leaves the previous selection and labels as they are.
            if (lureData == null)
                return;

            m_iSelectedIndex = idx;
            if (player.SelectedLureID == (int)lureData.id)
                isEquipped = true;

            // With an empty lure inventory, the quantity is set to 0 on the LureData object
            // itself, not just in the label.
            if (player.Inventory.GetLureCount() == 0)
                lureData.Quantity = 0;

            selectedLureData = lureData;

            sprLureGrade.spriteName = GlobalData.Instance().getGradeIconName( lureData.LureGrade );
            labLureName.text = lureData.LureName_lang;

            // Stars use tens for full stars and an extra five for a half: 20 gives 2 full, 25
            // gives 2 full and 1 half, and 50 or more fills all five sprites.
            int lStar = lureData.LureGradeStar;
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

            // -1 marks a grade not found yet; maxRatio holds the rise at the highest grade found.
            int minIndex = -1;
            int maxIndex = -1;
            int maxRatio = 0;

            int count2 = 0;

            // One slot for each entry of targetPercentNew from index 3 on, so the table needs at
            // least 3 entries or the array size would be negative.
            int[] gradeRateArray = new int[ lureData.targetPercentNew.Length - 3 ];
            if (gradeRateArray != null)
            {
                int length = gradeRateArray.Length;

                // Each slot is the rise from the previous entry. With targetPercentNew
                // {0,0,0,0,40,100}, the slots are 0, 40 and 60; entries 0 and 1 are never read.
                for (int i = 3; i < lureData.targetPercentNew.Length; i++)
                {
                    gradeRateArray[ i - 3 ] = lureData.targetPercentNew[ i ] - lureData.targetPercentNew[ i - 1 ];
                }

                // A single pass walks from both ends. The first positive slot from the front gives
                // the lowest grade, and the first from the back gives the highest grade and its
                // rise. The slots 0, 40, 60 give minIndex 1, maxIndex 2 and maxRatio 60.
                for (int i = 0; i < length; i++)
                {
                    count2 = length - 1 - i;

                    if (gradeRateArray[ i ] > 0 && minIndex == -1)
                    {
                        minIndex = i;
                    }
                    if (gradeRateArray[ count2 ] > 0 && maxIndex == -1)
                    {
                        maxIndex = count2;
                        maxRatio = gradeRateArray[ count2 ];
                    }
                }
            }

            // A single positive slot puts everything on one grade, so 100 is shown. With no
            // positive slot, both indexes stay -1, which also gives 100 and grade icons requested
            // for -1.
            if (minIndex == maxIndex)
                maxRatio = 100;

            sprMinGrade.spriteName = GlobalData.Instance().getGradeIconName( minIndex );
            sprMaxGrade.spriteName = GlobalData.Instance().getGradeIconName( maxIndex );
            sprTargetMaxGrade.spriteName = GlobalData.Instance().getGradeIconName( maxIndex );

            // The label carries only the closing text ending in %), for example 60%).
            labMaxRatio.text = maxRatio + "%)";

            labItemIndex.text = m_iSelectedIndex + 1 + "/" + player.Inventory.GetLureCount();

            // Any quantity of 0 or less is displayed as 0.
            if (lureData.Quantity > 0)
            {
                labOwnedValue.text = lureData.Quantity.ToString() + " " + RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 31 );
            }
            else
            {
                labOwnedValue.text = "0 " + RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 31 );
            }

            // The buy amount text is fixed at 50 units for every lure.
            labBuyCount.text = "50 " + RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 31 );

            labCostCoin.text = lureData.coins.ToString();
            labCostBucks.text = lureData.bucks.ToString();

            // ShopInvenMgr decides by lure id whether this lure is bought with bucks; exactly one
            // of the two buy buttons is shown.
            bool isBucks = ShopInvenMgr.Instance.IsBucksBuyLure( (int)lureData.id );

            if (isBucks)
            {
                goButtonCoin.SetActive( false );
                goButtonBucks.SetActive( true );
            }
            else
            {
                goButtonBucks.SetActive( false );
                goButtonCoin.SetActive( true );
            }

            // Only the first positive bonus in this order is shown: flick action, flick time, reel
            // performance, experience, power, tension. Fractions show as percents, so a
            // reelPerfPlus of 0.15 reads +15%, while flickActionPlus is cut to a whole number, so
            // 2.7 reads +2.
            if ((float)lureData.flickActionPlus > 0f)
            {
                labBonusValue.text = RF2UI_Control.instance().m_SourceTextData.Get_ICOSTH() + " +" + ( (int)(float)lureData.flickActionPlus );
            }
            else if ((float)lureData.flickTimePlus > 0f)
            {
                labBonusValue.text = RF2UI_Control.instance().m_SourceTextData.Get_SetTheHookTime() + " +" + lureData.flickTimePlus.ToString();
            }
            else if ((float)lureData.reelPerfPlus > 0f)
            {
                labBonusValue.text = RF2UI_Control.instance().m_SourceTextData.Get_IRP() + " +" + Mathf.RoundToInt( (float)lureData.reelPerfPlus * 100 ) + "%";
            }
            else if ((float)lureData.expGetPlus > 0f)
            {
                labBonusValue.text = RF2UI_Control.instance().m_SourceTextData.Get_ItemGet() + " +" + Mathf.RoundToInt( (float)lureData.expGetPlus * 100 ) + "%";
            }
            else if ((int)lureData.powerPlus > 0)
            {
                labBonusValue.text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo( 4 ) + " +" + lureData.powerPlus.ToString();
            }
            else if ((int)lureData.tensionPlus > 0)
            {
                labBonusValue.text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo( 5 ) + " +" + lureData.tensionPlus.ToString();
            }
            else
            {
                // Text used when the lure has no positive bonus at all.
                labBonusValue.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 32 );
            }

            if (!iTween_Equip_grp.activeSelf)
            {
                if (isEquipped)
                {
                    goEquipGrp.SetActive( false );
                    goSellBtn.SetActive( false );
                    goEquippedGrp.SetActive( true );

                    goEquippedGrp.GetComponent<UIWidget>().alpha = 1.0f;
                    goEquippedGrp.transform.localScale = Vector3.one;
                }
                else
                {
                    goEquipGrp.SetActive( true );
                    // Selling is offered only for lure ids above 300, and never for the equipped
                    // lure.
                    goSellBtn.SetActive( ( (int)lureData.id > 300 ) );
                    goEquippedGrp.SetActive( false );
                }
            }
        }
    }

    /// <summary>
    /// Position of the player's selected lure in the inventory, as GetLureIndex reports it.
    /// </summary>
    public int getEquippedIndex()
    {
        Player player = Player.Instance();
        return player.Inventory.GetLureIndex( player.SelectedLureID );
    }

    public LureData getSelectLure()
    {
        return selectedLureData;
    }

    public int getSelectIndex()
    {
        return m_iSelectedIndex;
    }

    /// <summary>
    /// Shows the equipped state immediately and turns on the equip group, so refreshes of this
    /// index keep that state.
    /// </summary>
    public void EquipLure()
    {
        goEquipGrp.SetActive( false );
        goSellBtn.SetActive( false );
        goEquippedGrp.SetActive( true );

        iTween_Equip_grp.SetActive( true );
    }
}
