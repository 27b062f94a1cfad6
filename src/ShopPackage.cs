/*
 * Shows the shop detail panel for the package at an index in ShopInvenMgr's package list: price,
 * name, position and an optional discount badge. Each selection also spawns a PackageInner prefab
 * from an asset bundle under the FishingShop object to list the package contents. Before spawning,
 * DestroyInner removes the previous instance so only one exists at a time.
 */
using UnityEngine;

public class ShopPackage : MonoBehaviour
{
	public UILabel[] labLocaliizeText;
	public UILabel labPackageName;
	public UILabel labItemIndex;
	public UILabel labPrice;
    public UILabel labDiscountValue;
    public GameObject goDiscount;
    
    /// <summary>
    /// Starts at 0, so showing index 0 the first time needs force_change true.
    /// </summary>
    private int   m_iSelectedIndex   = 0;

    public UISprite Btn_Purchase;

    private PackageData selectedPackageData;

    public GameObject goInner;

    void     Awake()
    {
        ChangeLang_ShopPackage();
    }

    // Use this for initialization
    void Start () 
	{
	}

    public void     ChangeLang_ShopPackage()
    {
        labLocaliizeText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(9);
        labLocaliizeText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(16);
    }

    public void ChangePackageSelectItem(int idx, bool force_change)
    {
        if(m_iSelectedIndex != idx || force_change)
        {
            // An index past the end of the list returns before any state changes.
            if ( idx >= ShopInvenMgr.Instance.packageList.Count)
            {
                return;
            }

            FishingShop.Instance.ResetImpossible();

            m_iSelectedIndex        = idx;
            selectedPackageData     = ShopInvenMgr.Instance.packageList[m_iSelectedIndex];
            labPrice.text           = selectedPackageData.bucks.ToString();
            labPackageName.text     = selectedPackageData.packageName;
            labItemIndex.text       = (m_iSelectedIndex + 1) + "/" + ShopInvenMgr.Instance.packageList.Count;

            // The discount badge is shown only for a positive sale value, and hidden otherwise so
            // a previous package's badge does not linger.
            if (selectedPackageData.sale > 0 )
            {
                goDiscount.SetActive(true);
                labDiscountValue.text = selectedPackageData.sale.ToString();
            }
            else
            {
                goDiscount.SetActive(false);
            }

            DestroyInner();
            // The new contents object is parented to FishingShop, placed 1500 units down with unit
            // scale and no rotation, then filled from the same package entry.
            goInner = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "PackageInner");
            goInner.transform.parent = FishingShop.Instance.transform;
            goInner.transform.localPosition = new Vector3(0f, -1500f, 0);
            goInner.transform.localScale = Vector3.one;
            goInner.transform.localRotation = Quaternion.identity;
            goInner.GetComponent<PackageInner>().SetInnerItem( ShopInvenMgr.Instance.packageList[idx]);
        }
    }

    public int getSelectIndex()
    {
        return m_iSelectedIndex; 
    }

    /// <summary>
    /// Destroys the current contents object, if any, and clears the reference so a repeated call
    /// does nothing.
    /// </summary>
    public void DestroyInner()
    {
        if (goInner != null)
        {
            Destroy(goInner.gameObject);
            goInner = null;
        }
    }
}
