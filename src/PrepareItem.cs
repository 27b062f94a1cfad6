/*
 * Runs one consumable slot on the preparation screen. The slot reads its item's quantity from the
 * player's inventory at ID 408 plus its index. It mirrors one of three Player "use" flags, chosen
 * by that index, into m_bIsUseItem, and shows the count, a check mark and a board tint. SetItem
 * must run first to fix the index. Clicks toggle the flag and then ask the owning PrepareWindow to
 * move focus here.
 */
using UnityEngine;

public class PrepareItem : MonoBehaviour {

	public UISprite sprFocus;
	public UISprite sprBoard;
	public UILabel labItemCount;
	public GameObject goCheck;
	public bool m_bIsUseItem;
	/// <summary>
	/// Color takes 0–1 floats, so each component is written as a 0–255 value divided by 255; for
	/// example 229/255 ≈ 0.898.
	/// </summary>
	private Color focusColor = new Color( (float)(255.0f / 255.0f), (float)(229.0f / 255.0f), (float)(21.0f / 255.0f), (float)(255.0f / 255.0f) );
	private Color UseBoardColor = new Color((float)(243.0f / 255.0f), (float)(253.0f / 255.0f), (float)(147.0f / 255.0f), (float)1);
	private bool m_bIsFocus;
	private int m_iItemIndex;
	private int m_iItemCount;
	public PrepareWindow prepareWindow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The sprite colour is reapplied on every call, even when the focus state has not changed.
	/// </summary>
	public void SetFocus( bool isFocus )
	{
		if( m_bIsFocus != isFocus )
		{
			m_bIsFocus = isFocus;
		}

		if( m_bIsFocus )
		{
			sprFocus.color = focusColor;
		}
		else
		{
			sprFocus.color = Color.white;
		}
	}

	/// <summary>
	/// Toggles the Player flag picked by m_iItemIndex (0, 1 or 2). It turns on only when it is off
	/// and at least one item is owned; otherwise it turns off. So with a count of 0 and the flag
	/// off, it stays false. The new state is reported through ChangeUseItemState and then redrawn.
	/// Any other index changes nothing but still redraws.
	/// </summary>
	public void OnClickUse()
	{
		Player player = Player.Instance();
		switch( m_iItemIndex )
		{
		case 0:
			if(player.UseReelItem == false && m_iItemCount > 0)
			{
				player.UseReelItem = true;
			}
			else
			{
				player.UseReelItem = false;
			}
			m_bIsUseItem = player.UseReelItem;
			player.ChangeUseItemState(GlobalData.Instance().UserIndexID, m_iItemIndex, player.UseReelItem );
			break;
		case 1:
			if(player.UsePeromon == false && m_iItemCount > 0)
			{
				player.UsePeromon = true;
			}
			else
			{
				player.UsePeromon = false;
			}			
			m_bIsUseItem = player.UsePeromon;
			player.ChangeUseItemState(GlobalData.Instance().UserIndexID, m_iItemIndex, player.UsePeromon );
			break;
		case 2://lucky
			if(player.UseLuckyItem == false && m_iItemCount > 0)
			{
				player.UseLuckyItem = true;
			}
			else
			{
				player.UseLuckyItem = false;
			}
			m_bIsUseItem = player.UseLuckyItem;
			player.ChangeUseItemState(GlobalData.Instance().UserIndexID, m_iItemIndex, player.UseLuckyItem );
			break;
		}
		SetItemUse();
	}

	public void SetItemUse()
	{
		if( m_bIsUseItem )
		{
			goCheck.SetActive( true );
			sprBoard.color = UseBoardColor;
		}
		else
		{
			goCheck.SetActive( false );
			sprBoard.color = Color.gray;
		}
	}

	/// <summary>
	/// Resets the count and flag, then looks up ID 408 + index; index 1 reads ID 409. A missing
	/// entry leaves the count at 0. If the Player flag is on while the count is 0, it is cleared
	/// and reported, so a slot is never shown in use with none left.
	/// </summary>
	public void SetItem( int index )
	{
		Player player = Player.Instance();
		m_iItemCount = 0;
		m_iItemIndex = index;
		m_bIsUseItem = false;
		ItemData mItemData = player.Inventory.GetItemDataFromID( 408 + m_iItemIndex );
		if (mItemData != null)
		{
			m_iItemCount = mItemData.Quantity;
		}

		if( index == 0 )
		{
			if(player.UseReelItem && m_iItemCount == 0)
			{
				player.UseReelItem = false;
				player.ChangeUseItemState(GlobalData.Instance().UserIndexID, m_iItemIndex, player.UseReelItem );
			}
			m_bIsUseItem = player.UseReelItem;
		}
		else if( index == 1 )
		{
			if(player.UsePeromon && m_iItemCount == 0)
			{
				player.UsePeromon = false;
				player.ChangeUseItemState(GlobalData.Instance().UserIndexID, m_iItemIndex, player.UsePeromon );
			}	
			m_bIsUseItem = player.UsePeromon;
		}
		else if( index == 2 )
		{
			if(player.UseLuckyItem && m_iItemCount == 0)
			{
				player.UseLuckyItem = false;
				player.ChangeUseItemState(GlobalData.Instance().UserIndexID, m_iItemIndex, player.UseLuckyItem );
			}
			m_bIsUseItem = player.UseLuckyItem;
		}
		labItemCount.text = m_iItemCount.ToString();
		
		SetItemUse();
	}

	/// <summary>
	/// Toggles use first, then moves focus only when this slot is not already focused.
	/// </summary>
	public void OnClickItem()
	{
		OnClickUse();
		if( !m_bIsFocus )
		{
			prepareWindow.SetItemFocus( m_iItemIndex );
		}
	}

	/// <summary>
	/// Refreshes only the count and label, leaving the use flag alone. If the lookup returns null,
	/// the previous count is kept.
	/// </summary>
	public void UpDateItemCount()
	{
		Player player = Player.Instance();
		ItemData mItemData = player.Inventory.GetItemDataFromID( 408 + m_iItemIndex );
		if (mItemData != null)
		{
			m_iItemCount = mItemData.Quantity;
		}

		labItemCount.text = m_iItemCount.ToString();
	}

	//after buy item auto use that item
	public void UseItemAfterBuy()
	{
		// The guard keeps a just-bought item from being toggled off when it was already in use.
		if( !m_bIsUseItem )
		{
			OnClickUse();
		}
	}
}
