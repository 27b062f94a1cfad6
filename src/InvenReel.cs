/*
 * Shows one reel from MyInven's reel list with its name, list position and bonus text, and marks
 * which one is equipped. Awake fills three fixed captions. ChangeReelSelectItem reads the list
 * entry at an index, treats it as equipped when its index field matches SettingData's
 * reelSkinType, and caches the ReelData for getSelectReel. EquipReel switches to the equipped look
 * and turns on iTween_Equip_grp; while that object is active, refreshes leave the two button
 * groups alone.
 */
using UnityEngine;

public class InvenReel : MonoBehaviour
{
    public UILabel[] labLocaliizeText;

    public UILabel labReelName;
    public UILabel labItemIndex;
    public UILabel labBonusValue;

    public GameObject goEquipGrp;
    public GameObject goEquippedGrp;

    int m_iSelectedIndex;
    ReelData selectedReelData;

    public GameObject iTween_Equip_grp = null;

    void Awake()
    {
        ChangeLang_InvenReel();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeLang_InvenReel()
    {
        labLocaliizeText[ 0 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 14 ); // QUANTITY
        labLocaliizeText[ 1 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 6 ); // EQUIP
        labLocaliizeText[ 2 ].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 5 ); // SELL
    }

    /// <summary>
    /// Runs when idx changes or force_change is set. An idx at or past the list's count returns
    /// before the selection changes.
    /// </summary>
    public void ChangeReelSelectItem(int idx, bool force_change)
    {
        if (m_iSelectedIndex != idx || force_change)
        {
            int count = MyInven.Instance.reelInvenList.Count;

            if (idx >= count)
                return;

            m_iSelectedIndex = idx;

            ReelInvenData reelInvenData = MyInven.Instance.reelInvenList[ idx ];

            bool isEquipped = false;
            // Equipped status comes from the entry's index field compared with the saved reel skin
            // setting, not from the entry's position in the list.
            if (SettingData.Instance().reelSkinType == reelInvenData.index)
                isEquipped = true;

            ReelData reelData = reelInvenData.rData;

            selectedReelData = reelData;

            labReelName.text = reelData.ReelName_lang;

            labItemIndex.text = m_iSelectedIndex + 1 + "/" + count;

            // Reel id 0 shows no bonus text.
            if (reelData.id == 0)
            {
                labBonusValue.text = string.Empty;
            }
            else
            {
                // Only the first positive bonus in this order is shown: power, tension, flick
                // time, flick action, reel performance, experience. If none is positive, the label
                // is not assigned and keeps its previous text.
                if ((int)reelData.powerPlus > 0)
                {
                    labBonusValue.text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo( 4 ) + " +" + reelData.powerPlus.ToString();
                }
                else if ((int)reelData.tensionPlus > 0)
                {
                    labBonusValue.text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo( 5 ) + " +" + reelData.tensionPlus.ToString();
                }
                else if ((float)reelData.flickTimePlus > 0f)
                {
                    labBonusValue.text = RF2UI_Control.instance().m_SourceTextData.Get_SetTheHookTime() + " +" + reelData.flickTimePlus.ToString();
                }
                else if ((float)reelData.flickActionPlus > 0f)
                {
                    labBonusValue.text = RF2UI_Control.instance().m_SourceTextData.Get_ICOSTH() + " +" + ( (int)reelData.flickActionPlus );
                }
                else if ((float)reelData.reelPerfPlus > 0f)
                {
                    // A fraction is shown as a rounded percent; 0.2 reads +20%.
                    labBonusValue.text = RF2UI_Control.instance().m_SourceTextData.Get_IRP() + " +" + Mathf.RoundToInt( reelData.reelPerfPlus * 100 ) + "%";
                }
                else if ((float)reelData.expGetPlus > 0f)
                {
                    labBonusValue.text = RF2UI_Control.instance().m_SourceTextData.Get_ItemGet() + " +" + Mathf.RoundToInt( reelData.expGetPlus * 100 ) + "%";
                }
            }

            // This class never turns iTween_Equip_grp off, so after EquipReel has run, this method
            // does not set the groups below again while that object stays active.
            if (!iTween_Equip_grp.activeSelf)
            {
                if (isEquipped)
                {
                    goEquipGrp.SetActive( false );
                    goEquippedGrp.SetActive( true );

                    goEquippedGrp.GetComponent<UIWidget>().alpha = 1.0f;
                    goEquippedGrp.transform.localScale = Vector3.one;
                }
                else
                {
                    goEquipGrp.SetActive( true );
                    goEquippedGrp.SetActive( false );
                }
            }
        }
    }

    /// <summary>
    /// Linear search for the entry whose index matches reelSkinType. It returns 0 when none
    /// matches, which is the same result as a match on the first entry.
    /// </summary>
    public int getEquippedIndex()
    {
        int count = MyInven.Instance.reelInvenList.Count;
        for (int i = 0; i < count; i++)
        {
            if (SettingData.Instance().reelSkinType == MyInven.Instance.reelInvenList[ i ].index)
            {
                return i;
            }
        }

        return 0;
    }

    public ReelData getSelectReel()
    {
        return selectedReelData;
    }

    public int getSelectIndex()
    {
        return m_iSelectedIndex;
    }

    /// <summary>
    /// Shows the equipped look at once and activates the equip group.
    /// </summary>
    public void EquipReel()
    {
        goEquipGrp.SetActive( false );
        goEquippedGrp.SetActive( true );

        iTween_Equip_grp.SetActive( true );
    }
}
