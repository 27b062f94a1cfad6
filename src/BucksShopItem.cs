/*
 * Fills one shop entry from a BucksShopData record and turns clicks on its buy buttons into
 * purchase calls. SetInfo must run first: it caches the product, tab and price that SetTodayRemain
 * and OnClickBuy later read, and chooses which bonus, event and price widgets are visible.
 * SetTodayRemain applies a daily limit to tab 3 entries by dimming and disabling both buy buttons
 * at zero.
 */
using UnityEngine;

public class BucksShopItem : MonoBehaviour
{
    public UILabel  labName;
    public UILabel  labBonusValue;
    public UILabel  labBonusPercentValue;
    public UILabel  labBonusText;
    public UILabel  labPriceCash;
    public UILabel  labPriceBucks;
    public UILabel  labEventOrgBonusPercentValue;
    public UILabel  labEventBonusValue;
    public UILabel  labEventPercentValue;
    public UILabel  labOffEventBucksValue;
    public UILabel  labTodayRemain;
    public UISprite sprIcon;
    public GameObject   goBonusGrp;
    public GameObject   goBonusInner;
    public GameObject   goEventGrp;
    public GameObject   goButtonBucks;
    public GameObject   goButtonCash;
    public GameObject   goOffEvent;
    public GameObject   goHitCash;
    public GameObject   goHitBucks;

    private string      m_sName;
    private int         m_iTabID;
    private int         m_iProductID;
    /// <summary>
    /// Price sent at purchase time. Cash items use payAmount; bucks items use eventPayAmount when
    /// it is above zero, else payAmount. Any other paySortID leaves the previous value.
    /// </summary>
    private int         m_iPrice;

    // Use this for initialization
    void Start ()
    {
    
    }
    public void SetInfo(BucksShopData data)
    {
        m_sName = data.productName;
        m_iTabID = data.tabID;
        m_iProductID = data.productID;

        string productName = string.Empty;
        string plugAttachName = string.Empty;

        // Sort IDs 0, 1 and 7 show the granted amount followed by plugAttachName, e.g. getAmount
        // 500 starts the label with "500 ". Any other sort ID shows the record's productName.
        if (data.getSortID == 0)
        {
            productName = data.getAmount.ToString() + " " + plugAttachName;
        }
        else if (data.getSortID == 1)
        {
            productName = data.getAmount.ToString() + " " + plugAttachName;
        }
        else if(data.getSortID == 7)
        {
            productName = data.getAmount.ToString() + " " + plugAttachName;
        }
        else
        {
            productName = data.productName;
        }
        
        labName.text = productName;
        sprIcon.spriteName = "bshop_icon_" + data.iconID;
        sprIcon.MakePixelPerfect();

        // An event outranks a plain bonus, and the event group shows combined values. For example,
        // bonusPercent 10 with eventPercent 5 shows "15%", and the original 10 keeps its own
        // label.
        if (data.eventPercent > 0)
        {
            labEventOrgBonusPercentValue.text = data.bonusPercent.ToString();
            labEventPercentValue.text = (data.eventPercent + data.bonusPercent).ToString() + "%";
            labEventBonusValue.text = "+" + (data.eventAmount + data.bonusAmount).ToString() + " " + plugAttachName;
            goBonusGrp.SetActive(false);
            goEventGrp.SetActive(true);
        }
        else if (data.bonusPercent > 0)
        {
            labBonusValue.text = "+" + data.bonusAmount.ToString() + " " + plugAttachName;
            labBonusPercentValue.text = data.bonusPercent.ToString();
            labBonusText.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(28); //"추가 혜택";
            goBonusInner.SetActive(true);
            goBonusGrp.SetActive(true);
            goEventGrp.SetActive(false);
        }
        else
        {
            goBonusGrp.SetActive(false);
            goEventGrp.SetActive(false);
        }

        // Only paySortID -1 (cash) and 1 (bucks) set price widgets and m_iPrice.
        if (data.paySortID == -1)
        {
            //구글상품
            int nIndex = data.productID - 1;

            // The cash price string comes from RechargePurchase by zero-based index, so productID
            // 1 reads index 0. m_iPrice still takes payAmount.
            labPriceCash.text = RechargePurchase.Instance.GetCashPrice(nIndex);

            goButtonCash.SetActive(true);
            goButtonBucks.SetActive(false);

            if (data.hit == 1)
            {
                goHitCash.SetActive(true);
            }
            else
            {
                goHitCash.SetActive(false);
            }

            m_iPrice = data.payAmount;
        }
        else if (data.paySortID == 1)
        {
            //벅스상품
            labPriceBucks.text = data.payAmount.ToString();

            // A positive eventPayAmount is shown as the discount and charged. For example,
            // payAmount 100 with eventPayAmount 80 charges 80.
            if (data.eventPayAmount > 0)
            {
                labOffEventBucksValue.text = data.eventPayAmount.ToString();
                goOffEvent.SetActive(true);
                m_iPrice = data.eventPayAmount;
            }
            else
            {
                goOffEvent.SetActive(false);
                m_iPrice = data.payAmount;
            }

            goButtonCash.SetActive(false);
            goButtonBucks.SetActive(true);

            if (data.hit == 1)
            {
                goHitBucks.SetActive(true);
            }
            else
            {
                goHitBucks.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Only tab 3 entries with a remain label react. Counts below zero are clamped, so -2 shows 0
    /// in place of '#' and locks the buttons.
    /// </summary>
    public void SetTodayRemain(int remainCount)
    {
        if ( m_iTabID == 3 && labTodayRemain != null)
        {
            if (remainCount <= 0)
                remainCount = 0;

            string strMsg = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(29);
            strMsg = strMsg.Replace("#", remainCount.ToString());

            labTodayRemain.text = strMsg;

 
            // At zero, both buttons lose their colliders, so they get no clicks, and drop to half
            // alpha. Both buttons are toggled, including the one SetInfo hid.
            if (remainCount == 0)
            {
                goButtonBucks.collider.enabled = false;
                goButtonCash.collider.enabled = false;

                goButtonBucks.GetComponent<UISprite>().alpha = 0.5f;
                goButtonCash.GetComponent<UISprite>().alpha = 0.5f;
            }
            else
            {
                goButtonBucks.collider.enabled = true;
                goButtonCash.collider.enabled = true;
                goButtonBucks.GetComponent<UISprite>().alpha = 1.0f;
                goButtonCash.GetComponent<UISprite>().alpha = 1.0f;
            }
        }
    }

    /// <summary>
    /// Dispatch goes by the clicked object's name, so the buttons must keep these names. Only the
    /// cash path passes the product name.
    /// </summary>
    public void OnClickBuy(GameObject go)
    {
        switch (go.name)
        {
            case "220_btn_cash":
                {
                    RF2UI_Control.instance().BuyBucks(m_iProductID, m_iTabID, m_iPrice, m_sName);
                    break;
                }

            case "220_btn_bucks":
                {
                    RechargePurchase.Instance.PurchaseItemByBucks(m_iProductID, m_iTabID, m_iPrice);
                    break;
                }
        }
    }

}
