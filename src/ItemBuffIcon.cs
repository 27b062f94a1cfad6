/*
 * Drives one of three buff item icons, chosen by index: 0, 1 and 2 map to item IDs 409, 410 and
 * 408 and to use-state codes 1, 2 and 0. Show picks lit, grayed or hidden, and records whether the
 * idle state allows clicks. OnClickIcon toggles the item's use flag on the player and the matching
 * buff icon, but opens the purchase for that item when turning it on with a quantity of 0.
 */
using UnityEngine;

public class ItemBuffIcon : MonoBehaviour {

    public int index;
    public UITexture texlight;
    public UISprite sprIcon;
    public UILabel labCount;
    private bool m_bIsStateIdle;

    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Shown: lit and white. Not shown but idle: unlit, gray, still visible. Otherwise the whole
    /// object is hidden.
    /// </summary>
    public void Show(bool isShow, bool isStateIdle)
    {
        if (isShow)
        {
            texlight.gameObject.SetActive(true);
            sprIcon.gameObject.SetActive(true);
            labCount.gameObject.SetActive(true);
            sprIcon.color = Color.white;

            gameObject.SetActive(true);
        }
        else
        {
            if(isStateIdle)
            {
                texlight.gameObject.SetActive(false);
                sprIcon.gameObject.SetActive(true);
                labCount.gameObject.SetActive(true);
                sprIcon.color = Color.gray;

                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        m_bIsStateIdle = isStateIdle;
    }

    public void SetCount(int count)
    {
        labCount.text = count.ToString();
    }


    /// <summary>
    /// Clicks do nothing unless the last Show call passed isStateIdle true.
    /// </summary>
    public void OnClickIcon()
    {
        if (!m_bIsStateIdle)
        {
            return;
        }


        Player player = Player.Instance();
        if (index == 0)
        {
            // Turning off never checks quantity; only turning on looks up the inventory item.
            if (player.UsePeromon)
            {
                player.UsePeromon = false;
                player.ChangeUseItemState(GlobalData.Instance().UserIndexID, 1, player.UsePeromon);
                RF2UI_Control.instance().SetBuffIcon(index, false);
            }
            else
            {
                ItemData tItemData = Player.Instance().Inventory.GetItemDataFromID(409);

                // An item with quantity 0 opens the purchase flow instead of turning the buff on,
                // so the flag stays false.
                if (tItemData.Quantity == 0)
                {
                    RF2UI_Control.instance().Purchase_PrepareItem(1);
                }
                else
                {
                    player.UsePeromon = true;
                    player.ChangeUseItemState(GlobalData.Instance().UserIndexID, 1, player.UsePeromon);
                    RF2UI_Control.instance().SetBuffIcon(index, true);
                }   
            }
        }
        else if (index == 1)
        {
            if (player.UseLuckyItem)
            {
                player.UseLuckyItem = false;
                player.ChangeUseItemState(GlobalData.Instance().UserIndexID, 2, player.UseLuckyItem);
                RF2UI_Control.instance().SetBuffIcon(index, false);
            }
            else
            {
                ItemData tItemData = Player.Instance().Inventory.GetItemDataFromID(410);

                if (tItemData.Quantity == 0)
                {
                    RF2UI_Control.instance().Purchase_PrepareItem(2);
                }
                else
                {
                    player.UseLuckyItem = true;
                    player.ChangeUseItemState(GlobalData.Instance().UserIndexID, 2, player.UseLuckyItem);
                    RF2UI_Control.instance().SetBuffIcon(index, true);
                }
            }
        }
        else if (index == 2)
        {
            if (player.UseReelItem)
            {
                player.UseReelItem = false;
                player.ChangeUseItemState(GlobalData.Instance().UserIndexID, 0, player.UseReelItem);
                RF2UI_Control.instance().SetBuffIcon(index, false);
            }
            else
            {
                ItemData tItemData = Player.Instance().Inventory.GetItemDataFromID(408);

                if (tItemData.Quantity == 0)
                {
                    RF2UI_Control.instance().Purchase_PrepareItem(0);
                }
                else
                {
                    player.UseReelItem = true;
                    player.ChangeUseItemState(GlobalData.Instance().UserIndexID, 0, player.UseReelItem);
                    RF2UI_Control.instance().SetBuffIcon(index, true);
                }
            }
        }
    }
}
