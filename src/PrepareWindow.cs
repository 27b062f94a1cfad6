/*
 * Drives the preparation window shown before a stage. It has three normal slots (ItemSlot, focus
 * index 0–2) and two special items (focus index 3–4, drawn by sprItemSpecial[index − 3]).
 * ShowPrepareWindow resets panel positions, sets the map art, initialises every slot, focuses slot
 * 0 and computes the energy cost. The focus index drives the info panel and the position of the
 * focus tail. Purchases go through RF2UI_Control with the focus index. UpdateItemCount then
 * refreshes counts and switches on a focused normal item.
 */
using UnityEngine;

public class PrepareWindow : MonoBehaviour {

	public UISprite sprMapBg;
	public UISprite sprMapName;
	public UISprite sprMapMode;
	public PrepareItem[] ItemSlot;
	public UISprite[] sprItemSpecial;
	public UILabel labPrepareTip;
	public UILabel labItemName;
	public UILabel labItemDesc;
	public UILabel labItemPrice;
	private int m_iFocusIndex;
	public UILabel[] labSpecialItemCount;
	private int m_iSpendEnergy;
	public UILabel labSpendEnergy;
	private int m_iEnergyCode = -1;
	public GameObject goFocusTail;
	public GameObject tweenNormalItem;
	public GameObject tweenSpecialItem;
	public GameObject tweenMapInfo;
	public GameObject tweenGirl;
	public GameObject tweenItemInfo;
	public GameObject goDeactiveNormal;
	public GameObject goActiveSpecial;
	public GameObject[] goNormalIndicate;
	public GameObject[] goSpecialIndicate;
	public GameObject goEmergencyInfo;
	public Transform TrBuyBtn;
	public GameObject goFishFocus;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Energy is synced every time the window becomes active, not only on first open.
	/// </summary>
	void OnEnable()
	{
		RF2UI_Control.instance ().facebook_json.Energy_Sync ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Puts the tweened panels back at fixed local positions and squashes the item info to 0.3
	/// height, so each opening starts from the same layout. The focus tail stays hidden until
	/// FinishOpen.
	/// </summary>
	public void ShowPrepareWindow()
	{
		tweenNormalItem.transform.localPosition = new Vector3( -600, 66, 0 );
		tweenSpecialItem.transform.localPosition = new Vector3( 400, 65, 0 );
		tweenMapInfo.transform.localPosition = new Vector3( 400, 229, 0 );
		tweenGirl.transform.localPosition = new Vector3( 480, -195, 0 );
		tweenItemInfo.transform.localScale = new Vector3( 1, 0.3f, 1 );
		goFocusTail.SetActive( false );

		// Names are built by concatenation, so MapIndex 2 gives "stage_02" and "map_name2".
		sprMapBg.spriteName = "stage_0" + RF2UI_Control.instance().selectMapControl.MapIndex;
		sprMapName.spriteName = "map_name" + RF2UI_Control.instance().selectMapControl.MapIndex;
		if( RF2UI_Control.instance().selectMapControl.CURR_MODE == 0 )
		{
			sprMapMode.spriteName = "sun_con";
		}
		else
		{
			sprMapMode.spriteName = "moon_con";
		}

		// Each slot receives its array position as its item index, so the order of ItemSlot
		// decides which item each slot shows.
		for( int i = 0; i < ItemSlot.Length; i ++ )
		{
			ItemSlot[i].SetItem ( i );
		}

		SetItemFocus( 0 );
		labSpecialItemCount[0].text = Player.Instance().QuickItemCount417.ToString();
		labSpecialItemCount[1].text = Player.Instance().QuickItemCount418.ToString();

		SetSpendEnergy();

		// Random.Range with ints excludes the upper bound, so tip keys run from 100 to 105.
		int iRandom = Random.Range(0,6);
		labPrepareTip.text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare( 100 + iRandom );

		goFishFocus.SetActive( false );
	}

	/// <summary>
	/// Picks energy code 3 for a tournament; otherwise it picks 1 when CURR_MODE is 0 and 2 for any
	/// other mode. The code is stored on selectMapControl and indexes spendEnergy. A cost of 5 is
	/// shown as "-5".
	/// </summary>
	public void SetSpendEnergy()
	{
		m_iEnergyCode = 0;
		if(RF2UI_Control.instance().m_bIsTournament)
		{
			m_iEnergyCode = 3;
		}
		else
		{
			if(RF2UI_Control.instance().selectMapControl.CURR_MODE == 0) //主船
			{
				m_iEnergyCode = 1;
			}
			else
			{
				m_iEnergyCode = 2;
			}
		}

		RF2UI_Control.instance().selectMapControl.SpendEnergyCode = m_iEnergyCode;
		m_iSpendEnergy = RF2UI_Control.instance().spendEnergy[m_iEnergyCode];

		labSpendEnergy.text = "-" + m_iSpendEnergy.ToString();
	}

	/// <summary>
	/// For index 4, i == index − 3 matches special sprite 1, which turns white, while every normal
	/// slot loses focus. For a normal index, index − 3 is negative, so both special sprites turn
	/// gray.
	/// </summary>
	public void SetItemFocus( int index )
	{
		m_iFocusIndex = index;
		for( int i = 0; i < ItemSlot.Length; i ++ )
		{
			if( i == m_iFocusIndex )
			{
				ItemSlot[i].SetFocus( true );
			}
			else
			{
				ItemSlot[i].SetFocus( false );
			}
		}

		for( int i = 0; i < sprItemSpecial.Length; i ++ )
		{
			if( i ==  m_iFocusIndex - 3  )
			{
				sprItemSpecial[i].color = Color.white;
			}
			else
			{
				sprItemSpecial[i].color = Color.gray;
			}
		}

		if( m_iFocusIndex < 3 )
		{
			goDeactiveNormal.SetActive( false );
			goActiveSpecial.SetActive( false );
			// Normal items take their text from consumable ID 408 + index and their price from
			// GetPrepareItemBucks. The two indicator sets are shown the opposite way round from
			// the special branch.
			labItemDesc.text = RF2UI_Control.instance().Get_Consumables_Info( 408 + m_iFocusIndex );
			labItemName.text = RF2UI_Control.instance().m_UI_SystemFont.GetConsumName( 408 + m_iFocusIndex );
			labItemPrice.text = RF2UI_Control.instance().GetPrepareItemBucks( m_iFocusIndex ).ToString();
			for( int i = 0; i < goNormalIndicate.Length; i ++ )
			{
				goNormalIndicate[i].SetActive( false );
			}
			for( int i = 0; i < goSpecialIndicate.Length; i ++ )
			{
				goSpecialIndicate[i].SetActive( true );
			}
			goEmergencyInfo.SetActive( false );
		}
		else
		{
			goDeactiveNormal.SetActive( true );
			goActiveSpecial.SetActive( true );

			// Index 3 uses text keys 7/8 and QuickItemPrice417. Any other index of 3 or more uses
			// keys 9/10 and QuickItemPrice418.
			if( m_iFocusIndex == 3 )
			{
				labItemName.text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(7);
				labItemDesc.text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(8);
				labItemPrice.text = Player.Instance().QuickItemPrice417.ToString();
			}
			else
			{
				labItemName.text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(9);
				labItemDesc.text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(10);
				labItemPrice.text = Player.Instance().QuickItemPrice418.ToString();
			}
			for( int i = 0; i < goNormalIndicate.Length; i ++ )
			{
				goNormalIndicate[i].SetActive( true );
			}
			for( int i = 0; i < goSpecialIndicate.Length; i ++ )
			{
				goSpecialIndicate[i].SetActive( false );
			}
			goEmergencyInfo.SetActive( true );
		}

		// The tail is moved last, after m_iFocusIndex holds its new value, because SetFocusTailPos
		// reads it.
		SetFocusTailPos();
	}

	/// <summary>
	/// The guard skips redrawing the panel when this item is already focused.
	/// </summary>
	public void OnClickSpecialItem0()
	{
		if( m_iFocusIndex != 3 )
			SetItemFocus( 3 );
	}

	public void OnClickSpecialItem1()
	{
		if( m_iFocusIndex != 4 )
			SetItemFocus( 4 );
	}

	public void OnClickBuyItem()
	{
		RF2UI_Control.instance().Purchase_PrepareItem( m_iFocusIndex );
	}

	/// <summary>
	/// Always walks the first three slots, so ItemSlot needs at least three entries. After a
	/// purchase, a focused normal item is then switched into use.
	/// </summary>
	public void UpdateItemCount()
	{
		for( int i = 0; i < 3; i ++ )
		{
			ItemSlot[i].UpDateItemCount();
		}
		labSpecialItemCount[0].text = Player.Instance().QuickItemCount417.ToString();
		labSpecialItemCount[1].text = Player.Instance().QuickItemCount418.ToString();

		if( m_iFocusIndex < 3 )
		{
			ItemSlot[m_iFocusIndex].UseItemAfterBuy();
		}
	}

	/// <summary>
	/// Positions the tail before showing it, then advances help talk 9 if it is the one playing.
	/// </summary>
	public void FinishOpen()
	{
		SetFocusTailPos();
		goFocusTail.SetActive( true );
		if(HelpMgr.Instance().CheckPlayingTalk(9))
		{
			HelpMgr.Instance().NextTalk();
		}
	}
	
	/// <summary>
	/// Copies only the x of the focused target's world position, keeping the tail's own y and z, so
	/// it slides sideways under the focus.
	/// </summary>
	private void SetFocusTailPos()
	{
		Vector3 temp = goFocusTail.transform.position;
		Vector3 item= Vector3.zero;
		if( m_iFocusIndex < 3 )
		{
			item = ItemSlot[ m_iFocusIndex ].transform.position;
		}
		else
		{
			item = sprItemSpecial[m_iFocusIndex - 3].transform.position;
		}
		temp.x = item.x;
		goFocusTail.transform.position = temp;
	}
}
