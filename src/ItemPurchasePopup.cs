/*
 * Runs a quantity picker for buying one kind of item. ShowPopup sets the item kind and unit price
 * and starts the count at 1. The plus and minus buttons change the count through CheckCount, and
 * OnClickPurchase sends the chosen count through RF2UI_Control and closes the popup. The count,
 * unit price and total live in fields shared by these methods. While HelpMgr reports talk 9
 * playing, the price is zero, a mask is shown and a fixed item number is sent.
 */
using UnityEngine;

public class ItemPurchasePopup : MonoBehaviour
{
    public UILabel labTitle;
    public UILabel labInfo;
    public UILabel labCountValue10;
    public UILabel labCountValue1;
    public UILabel labPrice;

    public GameObject[] goItemIcon;
    public GameObject goBuyButton;
    public GameObject goMask;

    int m_iItemKind;
    int m_iItemCount;
    int m_iPricePerOne;
    int m_iPrice;

    public GameObject goIconNormal;
    public GameObject goIconSpecial;

    public TweenScale Tween_scale_panel = null;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Splits the count into a tens label and a ones label: 7 gives 0 and 7, 13 gives 1 and 3, and
    /// 125 shows 12 in the tens label.
    /// </summary>
    void SetCountLabel()
    {
        int tenCount = m_iItemCount / 10;
        int oneCount = m_iItemCount % 10;

        labCountValue10.text = tenCount.ToString();
        labCountValue1.text = oneCount.ToString();
        labPrice.text = m_iPrice.ToString();
    }

    public void ShowPopup(int itemKind, int price)
    {
        m_iItemKind = itemKind;

        // During talk 9, the unit price is forced to 0 and the mask object is shown.
        if (HelpMgr.Instance().CheckPlayingTalk(9))
        {
            price = 0;
            goMask.SetActive(true);
        }
        else
        {
            goMask.SetActive(false);
        }
        
        m_iPricePerOne = price;
        // The count starts at 0 so the CheckCount(1) below brings it to 1 at the unit price.
        m_iItemCount = 0;

        labTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 9 ); // POPUP_TITLE
        labInfo.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip( 30 ); // POPUP_INFO

        // Only the icon whose position equals itemKind is shown.
        for (int i = 0; i < goItemIcon.Length; i++)
        {
            if (i == itemKind)
            {
                goItemIcon[ i ].SetActive( true );
            }
            else
            {
                goItemIcon[ i ].SetActive( false );
            }
        }
        
        // Kinds below 3 use the normal icon frame; all others use the special one.
        if (itemKind < 3)
        {
            goIconNormal.SetActive(true);
            goIconSpecial.SetActive(false);
        }
        else
        {
            goIconNormal.SetActive(false);
            goIconSpecial.SetActive(true);
        }

        CheckCount(1);

        this.gameObject.SetActive(true);

        // Panel Action!
        if(!this.Tween_scale_panel.gameObject.activeSelf)
        {
            this.Tween_scale_panel.gameObject.SetActive(true);
        }
        // Restarts the scale tween from its beginning each time the popup opens.
        this.Tween_scale_panel.ResetToBeginning();
        this.Tween_scale_panel.PlayForward();

        // Re-enabled on each show because OnClickPurchase disables it.
        goBuyButton.collider.enabled = true;
    }

    public void OnClickPurchase()
    {
        // Disabled first so a second click cannot send the purchase again before the popup closes.
        goBuyButton.collider.enabled = false;

        if (HelpMgr.Instance().CheckPlayingTalk(9))
        {
            // During talk 9, a fixed item number is sent instead of the one looked up for
            // m_iItemKind.
            RF2UI_Control.instance().facebook_json.Equip_Buy_Coin_Enegry_Item(2,1000706, m_iItemCount);
        }
        else
        {
            RF2UI_Control.instance().facebook_json.Equip_Buy_Coin_Enegry_Item(2,RF2UI_Control.instance().GetPrepareItemNindex(m_iItemKind), m_iItemCount);
        }
        
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// A new count is kept only if it stays above 0 and Player.Change_Bucks accepts the negated
    /// total; otherwise the count, price and labels stay as they were. With 3 items at 50 each, +10
    /// asks for 13 × 50 = 650, while -10 would give -7 and is refused.
    /// </summary>
    public void CheckCount(int amount)
    {
        int itemCount = m_iItemCount + amount;

        int requestPrice = itemCount * m_iPricePerOne;

        if (itemCount > 0 && Player.Instance().Change_Bucks(-requestPrice))
        {
            m_iItemCount = itemCount;
            m_iPrice = requestPrice;
            SetCountLabel();
        }
    }

    public void OnClickPlus10()
    {
        CheckCount(10);
    }

    public void OnClickPlus1()
    {
        CheckCount(1);
    }

    public void OnClickMinus10()
    {
        CheckCount(-10);
    }

    public void OnClickMinus1()
    {
        CheckCount(-1);
    }

    public void OnClickClose()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns true when it closed an open popup, so the caller knows the back key was used here.
    /// </summary>
    public bool CheckBackKey()
    {
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
            return true;
        }

        return false;
    }
}
