/*
 * Drives the equipment inventory screen with four tabs (rod, line, lure, reel). Each tab fills its
 * scroll grid with item cards the first time it is opened, then scrolls to the equipped item. The
 * per-tab components (InvenRod, InvenLine, InvenLure, InvenReel) hold the current selection, and
 * this class reads it to equip, repair, upgrade or sell. Selling is a chain: an OnClickSell method
 * opens the sell popup, SendSellItem sends request 5020, OnSellComplete applies the server result,
 * and CompleteSell removes the sold card. m_iTapIndex selects which tab's arrays and component
 * every method uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyInven : MonoBehaviour
{
	/// <summary>
	/// Labels are set in pairs by ChangeLang_Inven: entries 0 and 1 share one text, 2 and 3 the
	/// next, and so on. Entry 8 has its own key.
	/// </summary>
	public UILabel[] labLocaliizeText;
	/// <summary>
	/// The side-menu, display, grid and scroll-view arrays are all indexed by tab number: 0 rod, 1
	/// line, 2 lure, 3 reel.
	/// </summary>
	public UISprite[] sideMenuIcon;
	public GameObject[] sideMenuFocus;
	public GameObject[] sideMenuNoFocus;
	public GameObject[] goDisplay;
	public GameObject[] Inven_Scroll_Grid;
	public UIPanelNGUI[] Panel_Scroll_View;
	public GameObject VFX_rod_repair;
	public GameObject VFX_rod_upgrade;
	public GameObject VFX_line_repair;
	public GameObject VFX_line_upgrade;
	public Camera Camera_Item;
	public Camera Camera_Front;
	/// <summary>
	/// Holds only the reels the player can use, built by SetReelInven. Card i in the reel grid
	/// matches entry i here, not raw reel index i.
	/// </summary>
	public List<ReelInvenData> reelInvenList = new List<ReelInvenData>();
	/// <summary>
	/// Tab currently shown. It is -1 until the first ChangeInvenTab call.
	/// </summary>
	private int m_iTapIndex;
	private int m_iRepairGear;
	/// <summary>
	/// Cost and target of the last repair or upgrade request, kept so that EndRepairEff and
	/// EndUpgradeEff can report them to the server.
	/// </summary>
	private int m_iRepairCost;
	private int m_iRepairID;
	private int m_iUpgradeGear;
	private int m_iUpgradeCost;
	private int m_iUpgradeID;
	private int m_iEquippedIndex;
	/// <summary>
	/// Card position that WaitAndPrintKind scrolls the active panel to.
	/// </summary>
	private int m_iTargetIndex;

	private InvenRod invenRod;
	private InvenLine invenLine;
	private InvenLure invenLure;
	private InvenReel invenReel;

	public static MyInven Instance
	{
		// Finds the scene instance on first access and caches it. FindObjectOfType yields null
		// when no MyInven exists, so callers get null in that case.
		get
		{
			if (sInstance == null)
			{
				sInstance = FindObjectOfType(typeof(MyInven)) as MyInven;
			}
			return sInstance;
		}
	}
	private static MyInven sInstance = null;



	private int nextTapIndex;

	private SellEquipment_Panel Sell_Panel;
	/// <summary>
	/// Describe the pending sale. They are set by the OnClickSell methods, read when the popup
	/// opens, and read again by OnSellComplete and CompleteSell after the server replies.
	/// </summary>
	public int SellItemType;
	public int SellItemID;
	public int SellItemCount;
	/// <summary>
	/// True while a sell request is waiting for its reply. IsPossClose refuses to close the screen
	/// during that time.
	/// </summary>
	private bool bWaitNet;

	void Awake()
	{
		ChangeLang_Inven();
		// Starting at -1 means the first ChangeInvenTab call, even for tab 0, never takes the
		// same-tab early return.
		m_iTapIndex = -1;
	}

	void Start ()
	{

	}

	public void ChangeLang_Inven()
	{
		labLocaliizeText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(0);
		labLocaliizeText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(0);
		labLocaliizeText[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(1);
		labLocaliizeText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(1);
		labLocaliizeText[4].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(2);
		labLocaliizeText[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(2);
		labLocaliizeText[6].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(3);
		labLocaliizeText[7].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(3);
		labLocaliizeText[8].text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("IconName_9");
	}

	/// <summary>
	/// Switches the screen to tab kind. Calling it for the tab already shown does nothing.
	/// </summary>
	public void ChangeInvenTab(int kind)
	{
		if (m_iTapIndex == kind)
		{
			return;
		}

		bWaitNet = false;

		// The selected tab's icon is dimmed to alpha 0.5 and its focus sprite and display are
		// turned on; the other tabs get the opposite. Every grid is hidden here, and only the
		// selected grid is shown again after it has been filled.
		for( int i=0; i<4; ++i)
		{
			if(i == kind)
			{
				sideMenuIcon[i].alpha = 0.5f;
				sideMenuFocus[i].SetActive(true);
				sideMenuNoFocus[i].SetActive(false);
				goDisplay[i].SetActive(true);
			}
			else
			{
				sideMenuIcon[i].alpha = 1f;
				sideMenuFocus[i].SetActive(false);
				sideMenuNoFocus[i].SetActive(true);
				goDisplay[i].SetActive(false);
			}

			Inven_Scroll_Grid[i].SetActive(false);
		}

		m_iTapIndex = kind;

		if(m_iTapIndex == 0)
		{

			// Cards are built only while the component reference is still null, so each tab fills
			// its grid once per instance of this screen.
			if(invenRod == null)
			{
				invenRod = goDisplay[0].transform.GetComponent<InvenRod>();
				SetRodItem();
			}
			// Selects card 0 first, then records the equipped card as the scroll target for
			// WaitAndPrintKind.
			invenRod.ChangeRodSelectItem(0, true);
			Inven_Scroll_Grid[0].SetActive(true);

			m_iEquippedIndex = invenRod.getEquippedIndex();
			m_iTargetIndex = m_iEquippedIndex;
		}

		else if(m_iTapIndex == 1)
		{
			if(invenLine == null)
			{
				invenLine = goDisplay[1].transform.GetComponent<InvenLine>();
				SetLineItem();
			}
			invenLine.ChangeLineSelectItem(0, true);
			Inven_Scroll_Grid[1].SetActive(true);

			m_iEquippedIndex = invenLine.getEquippedIndex();
			m_iTargetIndex = m_iEquippedIndex;
		}

		else if(m_iTapIndex == 2)
		{
			if(invenLure == null)
			{
				invenLure = goDisplay[2].transform.GetComponent<InvenLure>();
				SetLureItem();
			}
			invenLure.ChangeLureSelectItem(0, true);
			Inven_Scroll_Grid[2].SetActive(true);

			m_iEquippedIndex = invenLure.getEquippedIndex();
			m_iTargetIndex = m_iEquippedIndex;
		}

		else if(m_iTapIndex == 3)
		{
			if(invenReel == null)
			{
				// 유저가 가진 릴만 보이게
				SetReelInven();

				invenReel = goDisplay[3].transform.GetComponent<InvenReel>();
				SetReelItem();
			}
			invenReel.ChangeReelSelectItem(0, true);
			Inven_Scroll_Grid[3].SetActive(true);

			m_iEquippedIndex = invenReel.getEquippedIndex();
			m_iTargetIndex = m_iEquippedIndex;
		}

		// Scrolling waits in a coroutine because the scroll panel's SpringPanel may not exist yet.
		StartCoroutine(WaitAndPrintKind(0.2f, kind, false));
	}

	/// <summary>
	/// Re-applies the current selection on the active tab with the refresh flag set. It does
	/// nothing if the tab has not been built or no tab is active.
	/// </summary>
	public void ReflashItemInfo()
	{
		if(m_iTapIndex == 0)
		{
			if(invenRod != null)
			{
				invenRod.ChangeRodSelectItem(invenRod.getSelectIndex(), true);
			}
		}

		else if(m_iTapIndex == 1)
		{
			if(invenLine != null)
			{
				invenLine.ChangeLineSelectItem(invenLine.getSelectIndex(), true);
			}
		}

		else if(m_iTapIndex == 2)
		{
			if(invenLure != null)
			{
				invenLure.ChangeLureSelectItem(invenLure.getSelectIndex(), true);
			}
		}

		else if(m_iTapIndex == 3)
		{
			if(invenReel != null)
			{
				invenReel.ChangeReelSelectItem(invenReel.getSelectIndex(), true);
			}
		}
	}


	/// <summary>
	/// Turns the scroll panel's x position into a card index and selects that card without the
	/// refresh flag.
	/// </summary>
	public void ChangedScrollBarValue()
	{
		int index = 0;
		Vector3 tps = Panel_Scroll_View[m_iTapIndex].transform.localPosition;
		
		switch(m_iTapIndex)
		{
		case 0:
			{
				// Rod and line cards are 372 wide and the offset is half a card. Example: x = -744
				// gives (-744-186)/372 = -2.5, which truncates to -2, so index 2. Any x from 0
				// down to -557 gives index 0.
				index = (int)((tps.x - 186f) / 372f);

				if(index<0)
				{
					index *= -1;
				}
				
				if(invenRod != null)
				{
					invenRod.ChangeRodSelectItem(index, false);
				}
			}break;

		case 1:
			{
				index = (int)((tps.x - 186f) / 372f);

				if(index<0)
				{
					index *= -1;
				}
				
				if(invenLine != null)
				{
					invenLine.ChangeLineSelectItem(index, false);
				}
			}break;

		case 2:
			{
				// Lure and reel cards are 420 wide. Example: x = -840 gives (-840-210)/420 = -2.5,
				// which truncates to -2, so index 2.
				index = (int)((tps.x - 210f) / 420f);

				if(index<0)
				{
					index *= -1;
				}
				
				invenLure.ChangeLureSelectItem(index, false);
			}break;

		case 3:
			{
				index = (int)((tps.x - 210f) / 420f);

				if(index<0)
				{
					index *= -1;
				}

				invenReel.ChangeReelSelectItem(index, false);
			}break;
		}
	}


	// Create Prefab
	private void SetRodItem()
	{
		Player m_pPlayer = Player.Instance();

		// Builds one card per rod in the player's inventory, in inventory order, so card i is rod
		// index i. CompleteSell relies on this order.
		int iTotalCount = m_pPlayer.Inventory.GetRodCount();
		
		for(int i=0; i<iTotalCount; i++)
		{
			GameObject goTemp = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "ShopItemRod");
			goTemp.transform.parent = Inven_Scroll_Grid[0].transform;
			goTemp.transform.localPosition = Vector3.zero;
			goTemp.transform.localScale = Vector3.one;

			goTemp.name = "item_";

            // Padding to two digits makes item_02 sort before item_10 when the names are compared
            // as text.
            if (i < 10)
            {
                goTemp.name = goTemp.name + "0" + i;
            }
            else
            {
                goTemp.name = goTemp.name + i;
            }

			Transform traTemp = goTemp.transform.GetChild(0);
			// The model's prefab path comes from the original rod data for that rod's id. The
			// model goes under the card's first child at 0.8 scale.
			RawRodData tmp_rData_org = GlobalData.Instance().GetRodDataOriginal((int)m_pPlayer.Inventory.GetRodDataFromIndex(i).id);
			

			GameObject goTempTemp = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Rod_prefab/", tmp_rData_org.abPrefabPath);
			goTempTemp.AddComponent<TempAniFramePause>();
			goTempTemp.transform.parent = traTemp;
			goTempTemp.transform.localPosition = Vector3.zero;
			goTempTemp.transform.localScale = Vector3.one * 0.8f;
			goTempTemp.transform.localRotation = Quaternion.identity;
			// Puts the model on the card's layer, so it renders together with the card.
			GlobalData.Instance().SetLayerRecursively(goTempTemp, goTemp.layer);
		}

		// Lays out the new cards once, after all of them have been added.
		Inven_Scroll_Grid[0].GetComponent<UIGrid>().Reposition();
	}

	private void SetLineItem()
	{
		Player m_pPlayer = Player.Instance();

		int iTotalCount = m_pPlayer.Inventory.GetLineCount();
		
		for(int i=0; i<iTotalCount; i++)
		{
			GameObject goTemp = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "ShopItemLine");
			goTemp.transform.parent = Inven_Scroll_Grid[1].transform;
			goTemp.transform.localPosition = Vector3.zero;
			goTemp.transform.localScale = Vector3.one;

			goTemp.name = "item_";

            if (i < 10)
            {
                goTemp.name = goTemp.name + "0" + i;
            }
            else
            {
                goTemp.name = goTemp.name + i;
            }

			Transform traTemp = goTemp.transform.GetChild(0);
			RawLineData tmp_rData_org = GlobalData.Instance().GetLineDataOriginal((int)m_pPlayer.Inventory.GetLineDataFromIndex(i).id);
			

			// Same card build as SetRodItem, but at full scale, and the model's Animation
			// component is removed afterward.
			GameObject goTempTemp = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fishline_prefab/", tmp_rData_org.abPrefabPath);
			goTempTemp.transform.parent = traTemp;
			goTempTemp.transform.localPosition = Vector3.zero;
			goTempTemp.transform.localScale = Vector3.one;
			goTempTemp.transform.localRotation = Quaternion.identity;
			GlobalData.Instance().SetLayerRecursively(goTempTemp, goTemp.layer);

			// 애니메이션이 있는 프리팹에는 반드시 애니메이션 삭제!!!! (이전 Tag = Line_Info)
			Destroy(goTempTemp.GetComponent<Animation>());

		}

		Inven_Scroll_Grid[1].GetComponent<UIGrid>().Reposition();
	}
	
	private void SetLureItem()
	{

		Player m_pPlayer = Player.Instance();

		int lureCount = m_pPlayer.Inventory.GetLureCount();
		int resID = 0;
		
		for(int i=0; i<lureCount; i++)
		{
			GameObject goTemp = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "ShopItemLure");
			goTemp.transform.parent = Inven_Scroll_Grid[2].transform;
			goTemp.transform.localPosition = Vector3.zero;
			goTemp.transform.localScale = Vector3.one;

			goTemp.name = "item_";

            if (i < 10)
            {
                goTemp.name = goTemp.name + "0" + i;
            }
            else
            {
                goTemp.name = goTemp.name + i;
            }

			// 에어백 제거
			Destroy(goTemp.transform.GetChild(1).gameObject);

			Transform traTemp = goTemp.transform.GetChild(0);
			Vector3 tmp_v3 = traTemp.localPosition;
			
			resID = (int)m_pPlayer.Inventory.GetLureDataFromIndex(i).id;
			// These lure ids move the model holder sideways (+60 or +40 on x, or +150/+100 for id
			// 335) before the model is attached. Other ids keep the card's default position.
			if(resID == 301 ||resID == 307 ||resID == 312 ||resID == 320 ||resID == 326)
			{
				tmp_v3.x += 60f;
				
				traTemp.localPosition = tmp_v3;
			}
			else if(resID == 347 ||resID == 348 || resID == 333 || resID == 336)
			{
				tmp_v3.x += 40f;
				
				traTemp.localPosition = tmp_v3;
			}
			else if(resID==335)
			{
				tmp_v3.x += 150f;
				tmp_v3.y += 100f;
				
				traTemp.localPosition = tmp_v3;
			}
			
			RawLureData tmp_rData_org = GlobalData.Instance().GetLureDataOriginal(resID);

			GameObject goTempTemp = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Lure_prefab/", tmp_rData_org.abPrefabPath);
			goTempTemp.transform.parent = traTemp;
			goTempTemp.transform.localPosition = Vector3.zero;
			goTempTemp.transform.localScale = Vector3.one;
			goTempTemp.transform.localRotation = Quaternion.identity;
			
			GlobalData.Instance().SetLayerRecursively(goTempTemp, goTemp.layer);

            // UI-Lure 에는 충돌 처리 재거 10.09
            goTempTemp.rigidbody.useGravity = false;
            // Physics is removed so the lure model stays put inside the UI card.
            Destroy(goTempTemp.rigidbody);
            Destroy(goTempTemp.GetComponent<CapsuleCollider>());
			
			// Lure ids above 336 carry a VFX_LureParticle component; its _isBattle is set to false
			// for this display.
			if(resID > 336)
			{	// 신규 인트로루어쪽 파티클제어 10.29
				// UI 쪽에는 파티클제어 잠시 꺼둠
				goTempTemp.GetComponent<VFX_LureParticle>()._isBattle = false;
			}
		}
		
		Inven_Scroll_Grid[2].GetComponent<UIGrid>().Reposition();
	}
	
	private void SetReelItem()
	{
		int iTotalCount = reelInvenList.Count;
		
		for(int i=0; i<iTotalCount; i++)
		{
			GameObject goTemp = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "ShopItemReel");
			goTemp.transform.parent = Inven_Scroll_Grid[3].transform;
			goTemp.transform.localPosition = Vector3.zero;
			goTemp.transform.localScale = Vector3.one;

			goTemp.name = "item_";

            if (i < 10)
            {
                goTemp.name = goTemp.name + "0" + i;
            }
            else
            {
                goTemp.name = goTemp.name + i;
            }

			Transform traTemp = goTemp.transform.GetChild(0);

			// Instantiates from reel_pref_org using the entry's raw reel index, so only reels
			// listed by SetReelInven get cards.
			GameObject goTempTemp = Instantiate(RF2UI_Control.instance().reel_pref_org[reelInvenList[i].index]) as GameObject;
			goTempTemp.transform.parent = traTemp;
			goTempTemp.transform.localPosition = Vector3.zero;
			goTempTemp.transform.localScale = Vector3.one;
			goTempTemp.transform.localRotation = Quaternion.identity;
			GlobalData.Instance().SetLayerRecursively(goTempTemp, goTemp.layer);
		}
		
		Inven_Scroll_Grid[3].GetComponent<UIGrid>().Reposition();
	}

	public void OnClickClose()
	{
		ShopInvenMgr.Instance.CloseAll();
	}

	/// <summary>
	/// Routes a side-tab click by the button's GameObject name. Names that match no case are
	/// ignored.
	/// </summary>
	public void OnClickSideTab(GameObject go)
	{
		switch(go.name)
		{
		case "185_0_Rod_deActive":
			ChangeInvenTab(0);
			break;
		case "185_1_Line_deActive":
			ChangeInvenTab(1);
			break;
		case "185_2_Lure_deActive":
			ChangeInvenTab(2);
			break;
		case "185_3_Reel_deActive":
			ChangeInvenTab(3);
			break;
		}
	}

	/// <summary>
	/// Waits frame by frame until the tab's scroll view has a SpringPanel. It then springs the
	/// panel to the card at m_iTargetIndex, updates the selection from the panel position, and
	/// starts help talk 19. When forceChangeInfo is set, it also refreshes the selected item's
	/// info.
	/// </summary>
	IEnumerator WaitAndPrintKind(float waitTime, int kind, bool forceChangeInfo)
	{
		while(Panel_Scroll_View[kind].gameObject.GetComponent<SpringPanel>() == null)
		{
			yield return new WaitForEndOfFrame();
		}

		Vector3 targetPos = Panel_Scroll_View[kind].transform.localPosition;

		if(m_iEquippedIndex < 0)
		{
			m_iEquippedIndex = 0;
		}

		if(m_iTapIndex == 0 || m_iTapIndex == 1)
		{
			// This is the reverse of ChangedScrollBarValue: target 2 on a rod tab gives x = -744.
			targetPos.x = -372f * (float)m_iTargetIndex;
		}
		else
		{
			targetPos.x = -420f * (float)m_iTargetIndex;
		}

		Panel_Scroll_View[kind].gameObject.GetComponent<SpringPanel>().target = targetPos;
		Panel_Scroll_View[kind].gameObject.GetComponent<SpringPanel>().enabled = true;
		
		ChangedScrollBarValue();

		HelpMgr.Instance().StartTalk(19);

		if(forceChangeInfo)
		{
			ReflashItemInfo();
		}
	}

	/// <summary>
	/// Price to upgrade from UpgradeLevel. For the first four levels it is ceil(coins × (level+1) ×
	/// 0.1). From level 4 on, half of coins (integer division) is added. Example with coins 100:
	/// level 0 costs 10, level 3 costs 40, level 4 costs ceil(50 + 50) = 100.
	/// </summary>
	public int GetUpgradePrice(int coins, int UpgradeLevel)
	{
		int price = UpgradeLevel+1;
		int UpgradePrice = 0;

		if(price<5)
		{
			UpgradePrice = Mathf.CeilToInt((float)coins * ((float)UpgradeLevel+1f) * 0.1f);
		}
		else
		{
			UpgradePrice = Mathf.CeilToInt(coins / 2 + (float)coins * ((float)UpgradeLevel+1f) * 0.1f);
		}

		return UpgradePrice;
	}

	/// <summary>
	/// Scales repairMaxPrice by the missing durability, rounded up. Example: max 200, durability
	/// 30.4 of 100 gives ceil(69.6) = 70, and 200 × 70/100 = 140. A fully repaired item costs 0.
	/// </summary>
	public int GetRepairPrice(float repairMaxPrice, float currentD, float maxD)
	{
		int tmp = 0;
		tmp = Mathf.CeilToInt((float)repairMaxPrice * ((float)(Mathf.CeilToInt(maxD - currentD)) / (float)(maxD)));
		return tmp;
	}

	// 유저가 가진 릴만 보이게
	void SetReelInven()
	{
		Player m_pPlayer = Player.Instance();
		
		if(reelInvenList == null)
		{
			reelInvenList = new List<ReelInvenData>();
		}

		reelInvenList.Clear();

		int maxCnt = RF2UI_Control.instance().mReelData.transform.childCount;
		int[] getReel = new int[5]{0, 1, 2, 4, 8};
		for(int i=0; i<maxCnt; i++)
		{
			// Entry 0 is always listed. Entry i is listed when MaxReelType has bit getReel[i].
			// Example: MaxReelType 5 passes entries 1 (1&5) and 3 (4&5), giving reel indices 0, 1
			// and 3.
			if((i == 0) || ((m_pPlayer.MaxReelType & getReel[i]) > 0))
			{
				ReelInvenData newData = new ReelInvenData();
				newData.index = i;
				newData.rData = RF2UI_Control.instance().mReelData.transform.GetChild(i).GetComponent<ReelData>();
				reelInvenList.Add(newData);
			}
		}
	}

	public void OnclickEquipRod()
	{
		Player m_pPlayer = Player.Instance();
		
		// The rod is equipped locally first. It is then reported to the server for every entry in
		// the server rod list with a matching rID, using gear type 0 and that entry's rIndex.
		int sltRod = (int)invenRod.getSelectRod().id;
		
		m_pPlayer.SelectRodID( sltRod );
		// Server로 장착 보내기
		try 
		{
			for(int i=0;i<RF2UI_Control.instance().facebook_json.result_Json_5002.data_rod.Length;i++)
			{
				if(RF2UI_Control.instance().facebook_json.result_Json_5002.data_rod[i].rID == sltRod)
					RF2UI_Control.instance().facebook_json.Equip_change(0,
					long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_rod[i].rIndex.ToString()));
			}
		}
		catch
		{}
		// The empty catch swallows any error in the server step, so the local equip and the card
		// refresh still run.
		invenRod.EquipRod();
		invenRod.ChangeRodSelectItem( invenRod.getSelectIndex(), true);
	}
	
	public void OnclickEquipLine()
	{
		Player m_pPlayer = Player.Instance();
		
		// Same flow as OnclickEquipRod, with gear type 1.
		int sltLine = (int)invenLine.getSelectLine().id;
		
		m_pPlayer.SelectLineID(sltLine);
		// Server로 장착 보내기
		try 
		{
			for(int i=0;i<RF2UI_Control.instance().facebook_json.result_Json_5002.data_line.Length;i++)
			{
				if(RF2UI_Control.instance().facebook_json.result_Json_5002.data_line[i].rID == sltLine)
					RF2UI_Control.instance().facebook_json.Equip_change(1,
					long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_line[i].rIndex.ToString()));
			}
		}
		catch
		{}
		invenLine.EquipLine();
		invenLine.ChangeLineSelectItem( invenLine.getSelectIndex() , true);
	}

	public void OnclickEquipLure()
	{
		Player m_pPlayer = Player.Instance();
		
		// Same flow as OnclickEquipRod, with gear type 2.
		int sltLure = (int)invenLure.getSelectLure().id;
		
		m_pPlayer.SelectLureID( sltLure );
		// Server로 장착 보내기
		try 
		{
			for(int i=0;i<RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure.Length;i++)
			{
				if(RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rID == sltLure)
					RF2UI_Control.instance().facebook_json.Equip_change(2,
					long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rIndex.ToString()));
			}
		}
		catch
		{}
		invenLure.EquipLure();
		invenLure.ChangeLureSelectItem( invenLure.getSelectIndex(), true);
	}

	public void OnclickEquipReel()
	{
		Player m_pPlayer = Player.Instance();

		// Converts the selected card back to the raw reel index through reelInvenList. That index
		// becomes the reel skin type and is saved to both data and option files.
		int sltReel = reelInvenList[invenReel.getSelectIndex()].index;

		SettingData.Instance().reelSkinType = sltReel;
		
		RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type7(m_pPlayer.Power);

		FileIO.Instance().DataSave();
		FileIO.Instance().OptionSave();
				
		// 장착시 서버로 정보 보냄
		try 
		{
			// Server reel entries are matched by the skin index plus 800, using gear type 3.
			int reelID = sltReel+800;
			for(int i=0;i<RF2UI_Control.instance().facebook_json.result_Json_5002.data_reel.Length;i++)
			{
				if(RF2UI_Control.instance().facebook_json.result_Json_5002.data_reel[i].rID == reelID)
					RF2UI_Control.instance().facebook_json.Equip_change(3,
					long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_reel[i].rIndex.ToString()));
			}
		}
		catch
		{}
		invenReel.EquipReel();
		invenReel.ChangeReelSelectItem( invenReel.getSelectIndex(), true);
	}


	/// <summary>
	/// A positive cost passes through Change_Coins_Check and plays the repair effect, or else shows
	/// popup 27 with yes/no buttons. A cost of 0 shows popup 29. A negative cost does nothing. Gear
	/// type 0 and the rod id are stored for EndRepairEff.
	/// </summary>
	public void OnclickRepairRod()
	{
		Player m_pPlayer = Player.Instance();
		
		RodData sltRodData = invenRod.getSelectRod();
		
		m_iRepairCost = invenRod.getRepairCost();
		m_iRepairGear = 0;
		m_iRepairID = (int)sltRodData.id;
		
		if( m_iRepairCost > 0)
		{
			if( m_pPlayer.Change_Coins_Check( -m_iRepairCost) )
			{
				VFX_rod_repair.SetActive(true);
			}
			else
			{
				RF2UI_Control.instance().popup_control.ShowGeneralPopup( 27, RF2UI_Popup_Control.PopupType.PB_YESNO);
			}
		}
		else if(m_iRepairCost == 0)
		{
			// 최소 금액 보다 적습니다.
			RF2UI_Control.instance().popup_control.ShowGeneralPopup( 29, RF2UI_Popup_Control.PopupType.PB_OK);
		}
	}
	/// <summary>
	/// Same as OnclickRepairRod for lines, with gear type 1 and the line repair effect.
	/// </summary>
	public void OnclickRepairLine()
	{
		Player m_pPlayer = Player.Instance();
		
		LineData sltLineData = invenLine.getSelectLine();
		
		m_iRepairCost = invenLine.getRepairCost();
		m_iRepairGear = 1;
		m_iRepairID = (int)sltLineData.id;
		
		if(m_iRepairCost > 0)
		{
			if( m_pPlayer.Change_Coins_Check( -m_iRepairCost) )
			{
				VFX_line_repair.SetActive(true);
			}
			else
			{
				RF2UI_Control.instance().popup_control.ShowGeneralPopup( 27, RF2UI_Popup_Control.PopupType.PB_YESNO);
			}
		}
		else if(m_iRepairCost == 0)
		{
			// 최소 금액 보다 적습니다.
			RF2UI_Control.instance().popup_control.ShowGeneralPopup( 29, RF2UI_Popup_Control.PopupType.PB_OK);
		}
		
	}

	/// <summary>
	/// Upgrade counterpart of OnclickRepairRod. It has no case for a zero cost, so costs of 0 or
	/// less do nothing.
	/// </summary>
	public void OnClickUpgradeRod()
	{
		Player m_pPlayer = Player.Instance();
		
		RodData sltRodData = invenRod.getSelectRod();
		
		m_iUpgradeCost = invenRod.getUpgradeCost();
		m_iUpgradeGear = 0;
		m_iUpgradeID = (int)sltRodData.id;
		
		if(m_iUpgradeCost > 0)
		{
			if( m_pPlayer.Change_Coins_Check( -m_iUpgradeCost) )
			{
				VFX_rod_upgrade.SetActive(true);
			}
			else
			{
				RF2UI_Control.instance().popup_control.ShowGeneralPopup( 27, RF2UI_Popup_Control.PopupType.PB_YESNO);
			}
		}
	}
	/// <summary>
	/// Same as OnClickUpgradeRod for lines, with gear type 1.
	/// </summary>
	public void OnClickUpgradeLine()
	{
		Player m_pPlayer = Player.Instance();
		
		LineData sltLineData = invenLine.getSelectLine();
		
		m_iUpgradeCost = invenLine.getUpgradeCost();
		m_iUpgradeGear = 1;
		m_iUpgradeID = (int)sltLineData.id;

		if(m_iUpgradeCost > 0)
		{
			if( m_pPlayer.Change_Coins_Check( -m_iUpgradeCost) )
			{
				VFX_line_upgrade.SetActive(true);
			}
			else
			{
				RF2UI_Control.instance().popup_control.ShowGeneralPopup( 27, RF2UI_Popup_Control.PopupType.PB_YESNO);
			}
		}
	}

	/// <summary>
	/// Marks popup 1 complete and sends the stored upgrade gear and id. Any exception is swallowed.
	/// </summary>
	public void EndUpgradeEff()
	{
		try
		{
			RF2UI_Control.instance().popup_control.SetPopupComplete(1);
			RF2UI_Control.instance().facebook_json.Equip_Upgrade(m_iUpgradeGear, m_iUpgradeID, 0); 
		}
		catch
		{}
	}
	/// <summary>
	/// Repair counterpart of EndUpgradeEff, using popup 3 and the stored repair fields.
	/// </summary>
	public void EndRepairEff()
	{
		try
		{
			RF2UI_Control.instance().popup_control.SetPopupComplete(3);
			RF2UI_Control.instance().facebook_json.Equip_Repair(m_iRepairGear, m_iRepairID, 0); 
		}
		catch
		{}
	}
	//Lure Buy
	public void OnclickBuyLure()
	{
		RF2UI_Control.instance().BuyLure(invenLure.getSelectLure(), invenLure.getSelectIndex());
	}

	// 충전하러 가기 버튼 눌렀을 때 충전 팝업 전 단계
	public void GoRecharge()
	{
		Camera_Front.gameObject.SetActive(false);
		Camera_Item.gameObject.SetActive(false);
	}

	public void BackFromRecharge()
	{
		Camera_Front.gameObject.SetActive(true);
		Camera_Item.gameObject.SetActive(true);
	}

	/// <summary>
	/// While a sell request is waiting, the screen stays open. If the sell popup is open, the first
	/// close request only dismisses the popup.
	/// </summary>
	public bool IsPossClose()
	{
		if (bWaitNet)
			return false;

		if (Sell_Panel != null)
		{
			DestorySellPopup();
			return false;
		}

		return true;
	}

	/// <summary>
	/// For rods (0) and lines (1), the value is the base price plus the cost of every upgrade
	/// already bought, times the sell ratio, rounded up. Example: base 100 at level 2 gives 100 +
	/// 10 + 20 = 130 before the ratio. Lures (2) use only the base price. Any other type gives 0.
	/// </summary>
	private int getSellPrice(int type, int basePrice, int upgradeLv)
	{
		int lvPrice = 0;
		int sellPrice = 0;

		if (type == 0 || type == 1)	//	Line or Rod
		{
			for (int i = 0; i < upgradeLv; i++)
				lvPrice += GetUpgradePrice(basePrice, i);
			sellPrice = Mathf.CeilToInt((basePrice + lvPrice) * ShopInvenMgr.Instance.sellEquipmentRatio);
		}
		else if (type == 2)	//	Lure
			sellPrice = Mathf.CeilToInt(basePrice * ShopInvenMgr.Instance.sellEquipmentRatio);

		return sellPrice;
	}

	public void OnClickSellRod()
	{
		RodData sltRodData = invenRod.getSelectRod();

		SellItemType = 0;
		SellItemID = (int)sltRodData.id;
		SellItemCount = 1;

		OpenSellPopup(0, SellItemID, getSellPrice(SellItemType, (int)sltRodData.coins, sltRodData.UpgradeLevel), 1);
	}

	public void OnClickSellLine()
	{
		LineData sltLineData = invenLine.getSelectLine();

		SellItemType = 1;
		SellItemID = (int)sltLineData.id;
		SellItemCount = 1;

		OpenSellPopup(1, SellItemID, getSellPrice(SellItemType, (int)sltLineData.coins, sltLineData.UpgradeLevel), 1);
	}

	public void OnClickSellLure()
	{
		LureData sltLureData = invenLure.getSelectLure();

		// A lure sale needs at least 50 remaining. The popup opens at a count of 50, with the full
		// remaining count as the maximum. With fewer than 50, popup 10128 is shown instead.
		if(Player.Instance().GetRemainLureCount((int)sltLureData.id) >= 50)
		{
			SellItemType = 2;
			SellItemID = (int)sltLureData.id;
			SellItemCount = 50;

			int max = Player.Instance().GetRemainLureCount(SellItemID);

			OpenSellPopup(2, SellItemID, getSellPrice(SellItemType, (int)sltLureData.coins, 0), max);
		}
		else
		{
			RF2UI_Control.instance().popup_control.ShowGeneralPopup( 10128, RF2UI_Popup_Control.PopupType.PB_OK);
		}
	}

	/// <summary>
	/// Runs after a sale is confirmed. For rods and lines, it removes the sold card and its
	/// inventory entry and then re-scrolls the tab. Lures only refresh the info.
	/// </summary>
	public void CompleteSell()
	{
		DestorySellPopup();

		if (SellItemType == 0)
		{
			Player m_pPlayer = Player.Instance();

			int iTotalCount = m_pPlayer.Inventory.GetRodCount();
			int index = invenRod.getSelectIndex();
			int wannabe_index = index;

			// Moves every card from the sold one onward left by one card width (372). This runs
			// before the sold card is removed, while the count still includes it.
			for (int i=index; i < iTotalCount; i++)
			{
				Transform traTemp = Inven_Scroll_Grid[0].transform.GetChild(i);
				Vector3 tmp_v3 = traTemp.localPosition;
				tmp_v3.x -= 372f;
				traTemp.localPosition = tmp_v3;
			}

			GameObject m_pRodObj = Inven_Scroll_Grid[0].transform.GetChild(index).gameObject;
			// The card is destroyed immediately, so the grid's children are re-indexed at once and
			// card i still matches inventory index i.
			NGUITools.DestroyImmediate(m_pRodObj);
			m_pPlayer.RemoveRodFromIndex(index);

			iTotalCount = m_pPlayer.Inventory.GetRodCount();

			// When the last card is sold, the target falls back to the new last card. Example:
			// five rods, sell index 4, count becomes 4, target is 3.
			if (index >= iTotalCount)
				wannabe_index = iTotalCount - 1;

			m_iEquippedIndex = invenRod.getEquippedIndex();
			m_iTargetIndex = wannabe_index;

			StartCoroutine(WaitAndPrintKind(0.2f, 0, true));
		}
		else if (SellItemType == 1)
		{
			Player m_pPlayer = Player.Instance();

			int iTotalCount = m_pPlayer.Inventory.GetLineCount();
			int index = invenLine.getSelectIndex();
			int wannabe_index = index;

			for (int i=index; i < iTotalCount; i++)
			{
				Transform traTemp = Inven_Scroll_Grid[1].transform.GetChild(i);
				Vector3 tmp_v3 = traTemp.localPosition;
				tmp_v3.x -= 372f;
				traTemp.localPosition = tmp_v3;
			}

			GameObject m_pLineObj = Inven_Scroll_Grid[1].transform.GetChild(index).gameObject;
			NGUITools.DestroyImmediate(m_pLineObj);
			m_pPlayer.RemoveLineFromIndex(index);

			iTotalCount = m_pPlayer.Inventory.GetLineCount();

			if (index >= iTotalCount)
				wannabe_index = iTotalCount - 1;

			m_iEquippedIndex = invenLine.getEquippedIndex();
			m_iTargetIndex = wannabe_index;

			StartCoroutine(WaitAndPrintKind(0.2f, 1, true));
		}
		else if (SellItemType == 2)
			ReflashItemInfo();
	}

	/// <summary>
	/// Blocks closing, shows the loading indicator and sends request 5020. The reply goes to
	/// OnSellComplete.
	/// </summary>
	public void SendSellItem(int count)
	{
		bWaitNet = true;
		SellItemCount = count;
		Support.StartIndicator();
		RF2UI_Control.instance().facebook_json.SetJsonData(5020, true, OnSellComplete);
	}

	/// <summary>
	/// The indicator and the wait flag are cleared before parsing, whatever the reply. On ret 1,
	/// coins are taken from the server and, for lures, so is the remaining count. On ret 0 or 2,
	/// the popup closes and popup 32 is shown. Other ret values change nothing else.
	/// </summary>
	private void OnSellComplete(string wwwdata)
	{
		Support.StopIndicator();
		bWaitNet = false;

		Result_5020 data = JsonFx.Json.JsonReader.Deserialize<Result_5020>(wwwdata);

		if (data.ret == 1)
		{
			Player m_pPlayer = Player.Instance();
			m_pPlayer.Coins = data.data.SC;

			if (SellItemType == 2)
				m_pPlayer.Inventory.SetRemainLureCount(SellItemID, data.data.rCount);

			Sell_Panel.SetSellDone();
		}
		else if (data.ret==0 || data.ret == 2)
		{
			DestorySellPopup();
			RF2UI_Control.instance().popup_control.ShowGeneralPopup( 32, RF2UI_Popup_Control.PopupType.PB_OK);
		}
	}

	/// <summary>
	/// Creates the popup only if none exists, then fills it from the SellItemType and SellItemID
	/// fields set just before.
	/// </summary>
	public void OpenSellPopup(int type, int sellID, int price, int maxCount)
	{
		if (Sell_Panel == null)
		{
			RF2UI_Control.instance().popup_control.Popup_Back.SetActive(true);
			GameObject prefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Popup2/", "SellEquipment");
			prefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;
			prefab.transform.localPosition = RF2UI_Control.instance().popup_control.PopupPoint.transform.localPosition;
			prefab.transform.localRotation = RF2UI_Control.instance().popup_control.PopupPoint.transform.localRotation;
			prefab.transform.localScale = RF2UI_Control.instance().popup_control.PopupPoint.transform.localScale;
			// Keeps the backdrop two depth levels below the popup panel, so it draws behind the
			// popup.
			RF2UI_Control.instance().popup_control.Popup_Back.GetComponent<UIPanelNGUI>().depth = prefab.GetComponent<UIPanelNGUI>().depth - 2;
			
			Sell_Panel = prefab.GetComponent<SellEquipment_Panel>();
		}

		Sell_Panel.SetSellEquipment(SellItemType, SellItemID, price, maxCount);
	}

	public void DestorySellPopup()
	{
		if (Sell_Panel != null)
		{
		    RF2UI_Control.instance().popup_control.Popup_Back.SetActive(false);
			Destroy(Sell_Panel.gameObject);
		}

		// Cleared even when no popup existed, so the next OpenSellPopup always checks from a known
		// state.
		Sell_Panel = null;
	}
}
