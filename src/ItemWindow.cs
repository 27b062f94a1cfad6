/*
 * Drives an in-battle item panel of nine toggle slots, each tied to an inventory item whose ID is
 * 408 plus the slot index (0 to 8). Each frame, Update refreshes the counts, switches off any slot
 * whose count hit zero, and greys out every inactive slot. Clicks arrive by button object name:
 * OnClickItemWindow checks stock, flips the matching flag on the shared Player singleton and
 * reports it through ChangeUseItemState. Some slots also spend one item when first enabled. A
 * separate arrow button collapses or expands a preview, and its collider is moved to match.
 */
using UnityEngine;
using JsonFx.Json;

public class ItemWindow : MonoBehaviour
{
	/// <summary>
	/// Tween on the arrow button; its BoxCollider is shifted between x = 26 and x = -26 to follow
	/// the preview state.
	/// </summary>
	public UIPlayTween BTN_arrow_Sprite;
	/// <summary>
	/// Slot sprites indexed 0 to 8 in slot order; the code reads all nine indices, so the array
	/// needs at least nine entries.
	/// </summary>
	public UISprite[] Sprite_ItemColor;
	/// <summary>
	/// Count labels; label i shows the quantity of item ID 408 + i, and its length sets how many
	/// slots are counted.
	/// </summary>
	public UILabel[] Label_ItemCount;
	public GameObject HelpFocus;
	
	/// <summary>
	/// Grey tint for slots whose item is switched off; active slots use Color.white.
	/// </summary>
	private Color disEnableColor = new Color (0.4627451f, 0.4627451f, 0.4627451f, 1.0f);

	/// <summary>
	/// The preview flag is set to true before SetPreView runs, so on start the else branch places
	/// the collider at x = -26 and the arrow tween is not played.
	/// </summary>
	void Start () 
	{    	
		Player.Instance().IsShowItemWindowPreView = true;
		SetPreView();
		ViewHelpFocus(false);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Polling every frame means a slot whose stock drops to zero is switched off on the next
		// frame.
		SetItemCount();
	}

	/// <summary>
	/// Turns off the slot at index only if its flag is currently on, so repeated calls for an empty
	/// item do nothing after the first. Indices 0 to 2 also call SetBuffIcon with the icon numbers
	/// 2, 0 and 1. Indices outside 0 to 8 are ignored.
	/// </summary>
	void UseItemOff(int index)
	{
		Player Instance = Player.Instance();
		
		if(index == 0&&Instance.UseReelItem)
		{
			Instance.UseReelItem = false;
			RF2UI_Control.instance().SetBuffIcon(2,false);
			Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID,index,Instance.UseReelItem);
		} 
		else if(index == 1&&Instance.UsePeromon)
		{
			Instance.UsePeromon = false;
			RF2UI_Control.instance().SetBuffIcon(0,true);
			Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID,index,Instance.UsePeromon);
		}                                                           
		else if(index == 2&&Instance.UseLuckyItem)
		{
			Instance.UseLuckyItem = false;
			RF2UI_Control.instance().SetBuffIcon(1,true);
			Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID,index,Instance.UseLuckyItem);
		}
		else if(index == 3&&Instance.UseFiveColoredSand)
		{
			Instance.UseFiveColoredSand = false;
			Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID,index,Instance.UseFiveColoredSand);
		}
		else if(index == 4&&Instance.UseLineCoating)
		{
			Instance.UseLineCoating = false;
			Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID,index,Instance.UseLineCoating);
		}
		else if(index == 5&&Instance.UseStrengthBooster)
		{
			Instance.UseStrengthBooster = false;
			Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID,index,Instance.UseStrengthBooster);
		}
		else if(index == 6&&Instance.UseTensionBooster)
		{
			Instance.UseTensionBooster = false;
			Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID,index,Instance.UseTensionBooster);
		}
		else if(index == 7&&Instance.UseEXPBooster)
		{
			Instance.UseEXPBooster = false;
			Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID,index,Instance.UseEXPBooster);
		}
		else if(index == 8&&Instance.UseCoinBooster)
		{
			Instance.UseCoinBooster = false;
			Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID,index,Instance.UseCoinBooster);
		}
	}
	
	/// <summary>
	/// Stock counts come first, because a zero count can clear a flag through UseItemOff. The
	/// colour pass after that reads the flags as they stand.
	/// </summary>
	void SetItemCount()
	{
		int Count = 0;
		ItemData item;
		for(int i=0;i<Label_ItemCount.Length;i++)
		{
			// Labels 1 and 2 are never written here, and those two slots are never switched off
			// for a zero count by this loop.
			if(i==1||i==2)
				continue;
			
			Count = 0;
			
			// For example, i = 3 looks up ID 411, the sand item consumed in the item_slot_4 case;
			// a missing entry counts as 0.
			item  = Player.Instance().Inventory.GetItemDataFromID(408 +i);
			if(item != null)
			{
				Count = item.Quantity;	
			}
			Label_ItemCount[i].text = Count.ToString();
			
			// A zero count forces the matching flag off and reports the change, so an item cannot
			// stay active with no stock.
			if(Count == 0)
			{
				UseItemOff(i);
			}

		}
		
		// Sprite indices 0 to 8 follow the same slot order as UseItemOff and OnClickItemWindow.
		int index = 0;
		Player Instance = Player.Instance();
//		Item_Reel
		index = 0;
		if (Instance.UseReelItem)
		{
			Sprite_ItemColor[index].color = Color.white;
		}
		else
		{
			Sprite_ItemColor[index].color = disEnableColor;
		}
		index = 1;
//        Item_Pheromone
		if (Instance.UsePeromon)
		{
			Sprite_ItemColor[index].color = Color.white;
		}
		else
		{
			Sprite_ItemColor[index].color = disEnableColor;
		}
		index = 2;
//        Item_Charm
		if (Instance.UseLuckyItem)
		{
			Sprite_ItemColor[index].color = Color.white;
		}
		else
		{
			Sprite_ItemColor[index].color = disEnableColor;
		}
		index = 3;
//        Sand
		if (Instance.UseFiveColoredSand)
		{
			Sprite_ItemColor[index].color = Color.white;
		}
		else
		{
			Sprite_ItemColor[index].color = disEnableColor;
		}
		index = 4;
//        Item_Lural
		if (Instance.UseLineCoating)
		{
			Sprite_ItemColor[index].color = Color.white;
		}
		else
		{
			Sprite_ItemColor[index].color = disEnableColor;
		}
		index = 5;
//        Item_StrengthBooster
		if (Instance.UseStrengthBooster)
		{
			Sprite_ItemColor[index].color = Color.white;
		}
		else
		{
			Sprite_ItemColor[index].color = disEnableColor;
		}
		index = 6;
//        Item_TensionBooster
		if (Instance.UseTensionBooster)
		{
			Sprite_ItemColor[index].color = Color.white;
		}
		else
		{
			Sprite_ItemColor[index].color = disEnableColor;
		}
		index = 7;
//        Item_Exp
		if (Instance.UseEXPBooster)
		{
			Sprite_ItemColor[index].color = Color.white;
		}
		else
		{
			Sprite_ItemColor[index].color = disEnableColor;
		}	
		index = 8;
//        Item_Money
		if (Instance.UseCoinBooster)
		{
			Sprite_ItemColor[index].color = Color.white;
		}
		else
		{
			Sprite_ItemColor[index].color = disEnableColor;
		}
	}
	
	/// <summary>
	/// A false preview flag plays the arrow tween forward and moves the collider to x = 26. A true
	/// flag only moves the collider to x = -26. The size is 80 x 80 in both cases.
	/// </summary>
	public void SetPreView()
	{
        if (!Player.Instance().IsShowItemWindowPreView)
        {
            BTN_arrow_Sprite.Play(true);
			BTN_arrow_Sprite.gameObject.GetComponent<BoxCollider>().center = new Vector3(26,0,0);
			BTN_arrow_Sprite.gameObject.GetComponent<BoxCollider>().size   = new Vector3(80,80,0);
        }
		else
		{
			BTN_arrow_Sprite.gameObject.GetComponent<BoxCollider>().center = new Vector3(-26,0,0);
			BTN_arrow_Sprite.gameObject.GetComponent<BoxCollider>().size   = new Vector3(80,80,0);
		}
	}
	
	/// <summary>
	/// Tween-finished callback for the arrow. It derives the preview flag from the arrow's final
	/// rotation rather than toggling it, so the flag and the collider position always match the
	/// resting pose.
	/// </summary>
	public void TweenEnd_Arrow(GameObject go)
	{	
		// The exact float comparison only holds when the tween ends on exactly 0; any other angle
		// counts as expanded.
		if(go.transform.localEulerAngles.z == 0f)
		{
			Player.Instance().IsShowItemWindowPreView = false;
			go.GetComponent<BoxCollider>().center = new Vector3(26,0,0);
			go.GetComponent<BoxCollider>().size   = new Vector3(80,80,0);
		}
		else
		{
			Player.Instance().IsShowItemWindowPreView = true;
			go.GetComponent<BoxCollider>().center = new Vector3(-26,0,0);
			go.GetComponent<BoxCollider>().size   = new Vector3(80,80,0);
		}
	}
		
	/// <summary>
	/// Returns true when item ID 408 + index has a quantity above zero. A missing item counts as
	/// zero; in that case it opens the consumable panel and returns false.
	/// </summary>
	private	bool checkCountItem(int index)
	{
		int Count = 0;
		ItemData item;
		item  = Player.Instance().Inventory.GetItemDataFromID(408 + index);
		if(item != null)
		{
			Count = item.Quantity;
		}
		if(Count == 0)
		{
			// The panel argument is twice the slot index; for example, slot index 3 opens
			// ShowConsumable(6).
			RF2UI_Control.instance().ShowConsumable(index*2);
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Maps button names item_slot_1 to item_slot_9 onto indices 0 to 8. Any other name does
	/// nothing. An out-of-stock slot returns before any flag changes, so ChangeUseItemState is only
	/// reported after a real toggle.
	/// </summary>
	public void OnClickItemWindow(GameObject go)
	{
		int index = 0;
		Player Instance = Player.Instance();
		ItemData item;
		switch (go.name)
		{
		case "item_slot_1":	//Item_Reel
				index = 0;
				if(!checkCountItem(index))
					return;
				
				if (!Instance.UseReelItem)
				{

					Instance.UseReelItem = true;
					Sprite_ItemColor[index].color = Color.white;	
					
					// This lookup runs after checkCountItem has passed for ID 408, so the buff
					// icon is set whenever the reel is enabled.
					item  = Player.Instance().Inventory.GetItemDataFromID(408);						
					if(item != null)
					{
						RF2UI_Control.instance().SetBuffIcon(2,true);
						
					}
					
				}
				else
				{
					Instance.UseReelItem = false;
					Sprite_ItemColor[index].color = disEnableColor;	
					RF2UI_Control.instance().SetBuffIcon(2,false);
				}
                Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID, index, Instance.UseReelItem);
				break;
		case "item_slot_2":  //item_Pheromone
				index = 1;
				if(!checkCountItem(index))
					return;
				
				if (!Instance.UsePeromon)
				{
					Instance.UsePeromon = true;
					Sprite_ItemColor[index].color = Color.white;
					// UseOnePeromon marks that one pheromone has already been spent. Later enables
					// skip removing an item and skip the icon animation.
					if(!Instance.UseOnePeromon)
					{

						item  = Instance.Inventory.GetItemDataFromID(409);
						if(item!=null&&item.Quantity>0)
						{
							Instance.RemoveItemFromID(409, 1); 
							RF2UI_Control.instance().facebook_json.UseUserItemType(409);
							Instance.UseOnePeromon = true;
						}	
						
						// Replays the scale tweens on the first two children of buff group 0. This
						// happens on the first enable even if no item was removed.
						for(int i=0;i<2;i++)
						{
							RF2UI_Control.instance().BuffIconView_Grp[0].transform.GetChild(i).GetComponent<TweenScale>().ResetToBeginning();
							RF2UI_Control.instance().BuffIconView_Grp[0].transform.GetChild(i).GetComponent<TweenScale>().PlayForward();
						}
					}	
					if(Instance.UseOnePeromon)
					RF2UI_Control.instance().SetBuffIcon(0,true);
				}
				else
				{	
					Instance.UsePeromon = false;
					Sprite_ItemColor[index].color = disEnableColor;
					// Once an item has been spent, switching the slot off leaves buff icon 0 in
					// place.
					if(!Instance.UseOnePeromon)
						RF2UI_Control.instance().SetBuffIcon(0,false);
				}
                Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID, index, Instance.UsePeromon);
				break;
		case "item_slot_3":  //Item_Charm
				index = 2;
				if(!checkCountItem(index))
					return;
				if (!Instance.UseLuckyItem)
				{
					Instance.UseLuckyItem = true;
					Sprite_ItemColor[index].color = Color.white;
					// Same one-time spend as the pheromone slot, using item 410, UseOneLuckyItem
					// and buff group 1.
					if(!Instance.UseOneLuckyItem)
					{
						item  = Instance.Inventory.GetItemDataFromID(410);
						if( item!=null&&item.Quantity>0)
						{
							Instance.RemoveItemFromID(410, 1); 
							RF2UI_Control.instance().facebook_json.UseUserItemType(410);
							Instance.UseOneLuckyItem = true;
						}
					   for(int i=0;i<2;i++)
						{
							RF2UI_Control.instance().BuffIconView_Grp[1].transform.GetChild(i).GetComponent<TweenScale>().ResetToBeginning();
							RF2UI_Control.instance().BuffIconView_Grp[1].transform.GetChild(i).GetComponent<TweenScale>().PlayForward();
						}
					}
					
					if(Instance.UseOneLuckyItem)
					RF2UI_Control.instance().SetBuffIcon(1,true);
				}
				else
				{
					Instance.UseLuckyItem = false;
					Sprite_ItemColor[index].color = disEnableColor;
					if(!Instance.UseOneLuckyItem)
					RF2UI_Control.instance().SetBuffIcon(1,false);
				}
                Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID, index, Instance.UseLuckyItem);
				break;
		case "item_slot_4":	//Sand
				index = 3;
				if(!checkCountItem(index))
					return;
				if (!Instance.UseFiveColoredSand)
				{
					Instance.UseFiveColoredSand = true;
					Sprite_ItemColor[index].color = Color.white;
					
					item  = Player.Instance().Inventory.GetItemDataFromID(411);						
					// Sand is spent only when IsAllPoint is still false. Setting it to true first
					// means re-enabling the slot does not spend a second unit while it stays set.
					if( item!=null&&item.Quantity > 0&&!BattleUI.Instance().castSpot.transform.GetChild(0).gameObject.GetComponent<VFX_CastingSpotMgr>().IsAllPoint)
					{
						BattleUI.Instance().castSpot.transform.GetChild(0).gameObject.GetComponent<VFX_CastingSpotMgr>().IsAllPoint =true;
						Instance.RemoveItemFromID(411, 1); 
						RF2UI_Control.instance().facebook_json.UseUserItemType(411);
					}
				}
				else
				{
					Instance.UseFiveColoredSand = false;
					Sprite_ItemColor[index].color = disEnableColor;
				}
                Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID, index, Instance.UseFiveColoredSand);
				// Runs on both enable and disable, after the state has been reported.
				BattleUI.Instance().castSpot.transform.GetChild(0).gameObject.GetComponent<VFX_CastingSpotMgr>().toggleSpotPoint();
				
				break;
		case "item_slot_5":	//Item_Lural
				index = 4;
				if(!checkCountItem(index))
					return;
				// Slots 5 to 9 only toggle the flag and colour here; no item is removed in this
				// method for them.
				if (!Instance.UseLineCoating)
				{
					Instance.UseLineCoating = true;
					Sprite_ItemColor[index].color = Color.white;
				}
				else
				{
					Instance.UseLineCoating = false;
					Sprite_ItemColor[index].color = disEnableColor;
				}
				Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID, index, Instance.UseLineCoating);
				break;
		case "item_slot_6":	//Item_StrengthBooster
				index = 5;
				if(!checkCountItem(index))
					return;
				if (!Instance.UseStrengthBooster)
				{
					Instance.UseStrengthBooster = true;
					Sprite_ItemColor[index].color = Color.white;
				}
				else
				{
					Instance.UseStrengthBooster = false;
					Sprite_ItemColor[index].color = disEnableColor;
				}
				Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID, index, Instance.UseStrengthBooster);
				break;		
		case "item_slot_7":	//Item_TensionBooster
				index = 6;
				if(!checkCountItem(index))
					return;
				if (!Instance.UseTensionBooster)
				{
					Instance.UseTensionBooster = true;
					Sprite_ItemColor[index].color = Color.white;
				}
				else
				{
					Instance.UseTensionBooster = false;
					Sprite_ItemColor[index].color = disEnableColor;
				}
                Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID, index, Instance.UseTensionBooster);
				break;
		case "item_slot_8":	//Item_Exp
				index = 7;
				if(!checkCountItem(index))
					return;
				if (!Instance.UseEXPBooster)
				{
					Instance.UseEXPBooster = true;
					Sprite_ItemColor[index].color = Color.white;
				}
				else
				{
					Instance.UseEXPBooster = false;
					Sprite_ItemColor[index].color = disEnableColor;
				}
                Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID, index, Instance.UseEXPBooster);
				break;
		case "item_slot_9":	//Item_Money
				index = 8;
				if(!checkCountItem(index))
					return;
				if (!Instance.UseCoinBooster)
				{
					Instance.UseCoinBooster = true;
					Sprite_ItemColor[index].color = Color.white;
				}
				else
				{
					Instance.UseCoinBooster = false;
					Sprite_ItemColor[index].color = disEnableColor;
				}
				Instance.ChangeUseItemState(GlobalData.Instance().UserIndexID, index, Instance.UseCoinBooster);
				break;		
		}
		
	}

    /// <summary>
    /// Reacts only to a button named BTN_Purchase; other names fall through with no effect.
    /// </summary>
    public void OnlClick_Purchase(GameObject go)
	{
		switch (go.name)
		{
		case "BTN_Purchase":
				RF2UI_Control.instance().ShowConsumable_AutoReleaseHook();
				break;
		}
	}

    /// <summary>
    /// Start calls this with false, so the help highlight begins hidden.
    /// </summary>
    public void ViewHelpFocus(bool isShow)
	{
		HelpFocus.SetActive(isShow);
	}
}
