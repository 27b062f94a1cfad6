/*
 * Fills a package's contents view. For one PackageData it loads an item prefab for each rod, line
 * and lure the package has, and parents it under mGrid. It then hands the ID to that item's
 * PackageInnerItem setter, and finally has the grid lay the children out.
 */
using UnityEngine;



/*
 *	INNER 
 */

public class PackageInner : MonoBehaviour
{

    /// <summary>
    /// Parent for the spawned items; SetInnerItem adds children here without removing earlier ones,
    /// so calling it twice appends a second set.
    /// </summary>
    public UIGrid mGrid;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetInnerItem(PackageData pData)
    {
        // Numbers only the items actually created, so with rodID 0, lineID 5 and lureID 9 the line
        // becomes Item_0 and the lure Item_1.
        int count = 0;

        if (pData.rodID > 0)
        {
            GameObject addItem = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "PackageInner_Item_Rod");
            addItem.transform.parent = mGrid.transform;
            // Setting transform.parent keeps the world position, so position, scale and rotation
            // are reset to sit at the grid's local origin.
            addItem.transform.localPosition = new Vector3(0f, 0f, 0f);
            addItem.transform.localScale = new Vector3(1f, 1f, 1f);
            addItem.transform.localRotation = Quaternion.identity;
            addItem.GetComponent<PackageInnerItem>().SetRod(pData.rodID);
            addItem.name = "Item_" + count;
            ++count;
        }

        if (pData.lineID > 0)
        {
            GameObject addItem = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "PackageInner_Item_Line");
            addItem.transform.parent = mGrid.transform;
            addItem.transform.localPosition = new Vector3(0f, 0f, 0f);
            addItem.transform.localScale = new Vector3(1F, 1F, 1F);
            addItem.transform.localRotation = Quaternion.identity;
            addItem.GetComponent<PackageInnerItem>().SetLine(pData.lineID);
            addItem.name = "Item_" + count;
            ++count;
        }

        if (pData.lureID > 0)
        {
            GameObject addItem = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "PackageInner_Item_Lure");
            addItem.transform.parent = mGrid.transform;
            addItem.transform.localPosition = new Vector3(0f, 0f, 0f);
            addItem.transform.localScale = new Vector3(1F, 1F, 1F);
            addItem.transform.localRotation = Quaternion.identity;
            addItem.GetComponent<PackageInnerItem>().SetLure(pData.lureID, pData.lureCount);
            addItem.name = "Item_" + count;
            ++count;
        }

        mGrid.Reposition();
    }
}
