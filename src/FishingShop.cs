/*
 * Drives a five-tab equipment shop screen for rods, lines, lures, reels and packages, plus a side
 * entry that opens the bucks recharge screen. ChangeShopTab is the hub: it restyles the side menu,
 * builds a tab's item grid the first time that tab is opened, selects item 0 through the tab's
 * controller, then starts a coroutine that scrolls to a remembered target index.
 * ChangedScrollBarValue maps a scroll panel's x position back to an item index, and OnClickBuy and
 * ReflashItemInfo send the current selection to whichever controller m_iTapIndex names. The
 * per-tab controller references stay null until their tab is first built, and m_iTapIndex is -1
 * until a tab is chosen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FishingShop : MonoBehaviour {
	
	
	#region singleton
	static FishingShop sInstance = null;
	/// <summary>
	/// Looks the component up in the scene on first use and caches it; Unity's overloaded null
	/// check makes a destroyed instance compare equal to null, so a later access searches again,
	/// and the result is null if none exists.
	/// </summary>
	static public FishingShop Instance
	{
		get
		{
			if ( sInstance == null )
			{
				sInstance = GameObject.FindObjectOfType( typeof(FishingShop) ) as FishingShop;
	
			}
	
			return sInstance;
		}
	}
	#endregion
	
	#region UI
	public UILabel[] labLocaliizeText;
	public UISprite[] sideMenuIcon;
	
	public GameObject[] sideMenuFocus;
	public GameObject[] sideMenuNoFocus;
	
	public GameObject[] goDisplay;
	public GameObject[] Shop_Scroll_Grid;

    public GameObject goUnlockRank;
    public UILabel labUnlockRankValue;

    public GameObject goImpossibleBuy;
    public UILabel labLimitBuy;
    public GameObject[] goImpossibleIcon;

    public GameObject goDiscount;
    public UILabel labDiscountValue;

    public Camera Camera_Front;
    public Camera Camera_Item;

    public void ResetImpossible(){
        goUnlockRank.SetActive(false);
        goImpossibleBuy.SetActive(false);
        goDiscount.SetActive(false);
    }

    /// <summary>
    /// Shows the level one higher than the value passed, so unlockLv 4 is displayed as 5 after the
    /// localized prefix.
    /// </summary>
    public void SetUnlockLv(int unlockLv)
    {
        goUnlockRank.SetActive(true);
        labUnlockRankValue.text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank(1) + " " + (unlockLv + 1);       
    }

    /// <summary>
    /// Uses text key 17 and icon 0, which matches SetLimitBuy with reason 0 except that the label
    /// is always written here.
    /// </summary>
    public void SetAlreadyBuy(){
        labLimitBuy.text = "[FFFFFF]" + RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(17) + "[-]";
        goImpossibleBuy.SetActive(true);
        goImpossibleIcon[0].SetActive(true);
        goImpossibleIcon[1].SetActive(false);
        goImpossibleIcon[2].SetActive(false);  
        goImpossibleIcon[3].SetActive(false);             
    }

    /// <summary>
    /// The text key is 17 + reason*2, so reason 1, 2 and 3 read keys 19, 21 and 23; any other
    /// reason leaves the label text as it was.
    /// </summary>
    public void SetLimitBuy(int reason){
        string str = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(17 + (reason*2));

        if(reason == 1)//yellow
        {
            labLimitBuy.text = "[FFE400]"+ str + "[-]";  
        }
        else if(reason == 2)//green
        {
            labLimitBuy.text = "[00D900]"+ str + "[-]"; 
        }
        else if(reason == 3)//white
        {
            labLimitBuy.text = "[FFFFFF]" + str + "[-]"; 
        } 

        // Exactly one icon is active, the one whose index equals reason, so goImpossibleIcon needs
        // at least four entries.
        for (int i = 0; i < 4; ++i)
        {
            if(i == reason) 
                goImpossibleIcon[i].SetActive(true); 
            else
                goImpossibleIcon[i].SetActive(false); 
        }

        goImpossibleBuy.SetActive(true);
    }

    /// <summary>
    /// Zero or a negative value hides the discount badge.
    /// </summary>
    public void SetDiscount(int dicountValue)
    {
        if(dicountValue > 0){
            goDiscount.SetActive(true); 
            labDiscountValue.text = dicountValue.ToString();
        }
        else{
            goDiscount.SetActive(false); 
        }
    }
	#endregion

	#region Rod_Line_Lure_Reel
	
	/// <summary>
	/// Index of the open tab, 0 to 4; it starts at -1 so the first ChangeShopTab call never returns
	/// early.
	/// </summary>
	int m_iTapIndex;
	
	/// <summary>
	/// Each controller is fetched from its goDisplay entry when its tab is first opened; null
	/// therefore means that tab's grid has not been built yet.
	/// </summary>
	ShopRod shopRod = null;
	ShopLine shopLine = null;
	ShopLure shopLure = null;
	ShopReel shopReel = null;
	ShopPackage shopPackage = null;
	
	/// <summary>
	/// Item indices each tab scrolls to when opened, filled by the matching Set...Item method.
	/// </summary>
	int m_iTargetRodIndex;
	int m_iTargetLineIndex;
	int m_iTargetLureIndex;
	int m_iTargetPackageIndex;
	int m_iTargetReelIndex;
	
	#endregion
	
	/// <summary>
	/// Labels are localized here so they hold text before the first tab is shown.
	/// </summary>
	void Awake(){
		ChangeLang_Shop();
		
		m_iTapIndex = -1;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Consecutive label pairs 0-1 through 8-9 receive the same string, and the array needs at
	/// least 14 entries.
	/// </summary>
	public void ChangeLang_Shop(){
        labLocaliizeText[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(0);
        labLocaliizeText[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(0);
        labLocaliizeText[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(1);
        labLocaliizeText[3].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(1);
        labLocaliizeText[4].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(2);
		labLocaliizeText[5].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(2);
        labLocaliizeText[6].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(3);
		labLocaliizeText[7].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(3);
        labLocaliizeText[8].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(4);
		labLocaliizeText[9].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(4);
		
        labLocaliizeText[10].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(12);	
        labLocaliizeText[11].text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("IconName_0");	
        labLocaliizeText[12].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(13);
        labLocaliizeText[13].text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(16);
    }

	/// <summary>
	/// Selecting the tab that is already open does nothing, so the grid and selection are not
	/// rebuilt.
	/// </summary>
	public void ChangeShopTab(int kind){
		if(m_iTapIndex == kind){
			return;
		}

        goUnlockRank.SetActive(false);
        goImpossibleBuy.SetActive(false);
		
		// All five grids are hidden here, and only the chosen one is reactivated after it has been
		// built.
		for(int i=0; i<5; ++i){
			if(i == kind){

				sideMenuIcon[i].alpha = 0.5f;
				sideMenuFocus[i].SetActive(true);
				sideMenuNoFocus[i].SetActive(false);
				
				goDisplay[i].SetActive(true);
			}else{

				sideMenuIcon[i].alpha = 1f;
				sideMenuFocus[i].SetActive(false);
				sideMenuNoFocus[i].SetActive(true);
				
				goDisplay[i].SetActive(false);
			}
			
			Shop_Scroll_Grid[i].SetActive(false);
		}
		
		// Once the package controller exists, DestroyInner is called on every tab change,
		// including a switch to the package tab.
		if(shopPackage != null)
			shopPackage.DestroyInner();
		
		m_iTapIndex = kind;

		if(m_iTapIndex == 0){ //Rod
			// Only the first visit builds the grid; later visits reuse the spawned items and just
			// select item 0 again.
			if(shopRod == null){
				shopRod = goDisplay[0].transform.GetComponent<ShopRod>(); 
				
				SetRodItem();
			}

			shopRod.ChangeRodSelectItem(0, true);
			
			Shop_Scroll_Grid[0].SetActive(true);
		}else if(m_iTapIndex == 1){ // Line
			if(shopLine == null){
				shopLine = goDisplay[1].transform.GetComponent<ShopLine>(); 
				
				SetLineItem();
			}

			shopLine.ChangeLineSelectItem(0, true);
			
			Shop_Scroll_Grid[1].SetActive(true);
		}else if(m_iTapIndex == 2){ // Luer
			if(shopLure == null){
				shopLure = goDisplay[2].transform.GetComponent<ShopLure>(); 
				
				SetLureItem();
			}
			
			shopLure.ChangeLureSelectItem(0, true);
			
			Shop_Scroll_Grid[2].SetActive(true);
		}else if(m_iTapIndex == 3){ // Reel
			if(shopReel == null){
				shopReel = goDisplay[3].transform.GetComponent<ShopReel>(); 			
				
				SetReelItem();
			}
			
			shopReel.ChangeReelSelectItem(0, true);
			
			Shop_Scroll_Grid[3].SetActive(true);
		}else if(m_iTapIndex==4 ){ // Tacklebox

			if(shopPackage == null){
				shopPackage = goDisplay[4].transform.GetComponent<ShopPackage>(); 

				SetPackageItem();
			}
			
			shopPackage.ChangePackageSelectItem(0, true);
			
			Shop_Scroll_Grid[4].SetActive(true);
		}
        // The coroutine waits until the scroll panel is ready, then moves it to this tab's target
        // index.
        StartCoroutine(WaitAndPrintKind(0.2f, kind));		

	}

	/// <summary>
	/// Dispatches on the clicked object's name; unmatched names are ignored, and the Etc entry
	/// opens the recharge screen instead of a tab.
	/// </summary>
	public void OnClickSideTab(GameObject go){
		string sClickName = go.name;
		
		switch(sClickName){
		case "185_0_Rod_deActive":
			ChangeShopTab(0);
			break;
		case "185_1_Line_deActive":
			ChangeShopTab(1);
			break;
		case "185_2_Lure_deActive":
			ChangeShopTab(2);
			break;
		case "185_3_Reel_deActive":
			ChangeShopTab(3);
			break;
		case "185_4_Tacklebox_deActive":
			ChangeShopTab(4);
			break;
		case "185_5_Etc_deActive":
			RF2UI_Control.instance().ShowRechargeBucks();
			break;
		}
	}
	
	//from Buy button pressed
	public void OnClickBuy(){
		
		if(m_iTapIndex == 0){
			RF2UI_Control.instance().BuyRod(shopRod.getSelectRod(), shopRod.getSelectIndex());
		}else if(m_iTapIndex == 1){
			RF2UI_Control.instance().BuyLine(shopLine.getSelectLine(), shopLine.getSelectIndex());
		}else if(m_iTapIndex == 2){
			RF2UI_Control.instance().BuyLure(shopLure.getSelectLure(), shopLure.getSelectIndex());
		}else if(m_iTapIndex == 3){
			RF2UI_Control.instance().BuyReel(shopReel.getSelectReel(), shopReel.getSelectIndex());
		}else if(m_iTapIndex==4){
			ShopInvenMgr.Instance.BuyPackage(shopPackage.getSelectIndex());
		}
	}

	/// <summary>
	/// Re-applies the current selection with the second argument true, as tab opening does, instead
	/// of false as scroll updates do.
	/// </summary>
	public void ReflashItemInfo(){
		if(m_iTapIndex == 0){
			if(shopRod != null){
				shopRod.ChangeRodSelectItem(shopRod.getSelectIndex(), true);				
			}
		}else if(m_iTapIndex == 1){
			if(shopLine != null){
				shopLine.ChangeLineSelectItem(shopLine.getSelectIndex(), true);
			}
		}else if(m_iTapIndex == 2){
			if(shopLure != null){
				shopLure.ChangeLureSelectItem(shopLure.getSelectIndex(), true);
			}
		} else if(m_iTapIndex == 3){
			if(shopReel != null){
				shopReel.ChangeReelSelectItem(shopReel.getSelectIndex(), true);
			}
		} else if(m_iTapIndex == 4 && shopPackage != null){
			shopPackage.ChangePackageSelectItem(shopPackage.getSelectIndex(), true);
		}
	}
	
	/// <summary>
	/// Turns the panel x into an index by truncating toward zero and taking the absolute value: rod
	/// x -744 gives (-744-186)/372 = -2.5, truncated to -2, giving 2; lure x -840 gives -1050/420 =
	/// -2.5, giving 2; x 0 gives -0.5, giving 0.
	/// </summary>
	public void ChangedScrollBarValue(){
		int iSelectIndex;
		
		Vector3 targetCenterPos = Panel_Scroll_View[m_iTapIndex].transform.localPosition;
		
		switch(m_iTapIndex){
		case 0:
			iSelectIndex = (int)((targetCenterPos.x - 186f) / 372f);
			if(iSelectIndex < 0) { iSelectIndex = -1 * iSelectIndex; }
			if(shopRod != null){
				shopRod.ChangeRodSelectItem(iSelectIndex, false);
			}
			break;
		case 1:
			iSelectIndex = (int)((targetCenterPos.x - 186f) / 372f);
			if(iSelectIndex < 0) { iSelectIndex = -1 * iSelectIndex; }
			
			if(shopLine != null){
				shopLine.ChangeLineSelectItem(iSelectIndex, false);
			}
			break;
		case 2:
			iSelectIndex = (int)((targetCenterPos.x - 210f) / 420f);
			if(iSelectIndex < 0) { iSelectIndex = -1 * iSelectIndex; }
			
			// Lure, reel and package have no null guard, so these cases rely on their tab already
			// being built.
			shopLure.ChangeLureSelectItem(iSelectIndex, false);
			break;
		case 3:
			iSelectIndex = (int)((targetCenterPos.x - 210f) / 420f);
			if(iSelectIndex < 0) { iSelectIndex = -1 * iSelectIndex; }
			
			shopReel.ChangeReelSelectItem(iSelectIndex, false);
			break;
			
		case 4:
			iSelectIndex = (int)((targetCenterPos.x - 210f) / 420f);
			if(iSelectIndex < 0) { iSelectIndex = -1 * iSelectIndex; }
			
			shopPackage.ChangePackageSelectItem(iSelectIndex, false);
			break;
		}
	}
	
	//set Rod data
	private void SetRodItem(){
		FishingStore storeInfo = FishingStore.Instance();
		int iItemCount = storeInfo.GetRodCount();
		
		for(int i=0; i<iItemCount; i++){
            // Each store rod gets a container prefab in grid 0 named item_ plus a two-digit index,
            // so i 7 becomes item_07 and i 12 becomes item_12.
            GameObject obj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "ShopItemRod");
			obj.transform.parent = Shop_Scroll_Grid[0].transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.name = "item_";
			if(i < 10){
				obj.name += "0" + i;
			}else{
				obj.name += ("" + i);
			}
			
			// The rod model is attached under the container's first child, not the container
			// itself.
			Transform tr = obj.transform.GetChild(0);
			int rodId = (int)storeInfo.SalesGoods.GetRodDataFromIndex(i).id;
			RawRodData rodRaw = GlobalData.Instance().GetRodDataOriginal(rodId);

            GameObject rodObj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Rod_prefab/", rodRaw.abPrefabPath);
            rodObj.AddComponent<TempAniFramePause>();
			rodObj.transform.parent = tr;
			rodObj.transform.localPosition = Vector3.zero;
			rodObj.transform.localScale = Vector3.one * 0.8f;
			rodObj.transform.localRotation = Quaternion.identity;

			// Copies the container's layer onto the whole model so it renders with the rest of the
			// item.
			SetLayerRecursively(rodObj, obj.layer);
			
			// If no rod matches the selected shop rod ID, the target index keeps its earlier
			// value, 0 by default.
			if(rodId == ShopInvenMgr.Instance.selectShopRodID){
				m_iTargetRodIndex = i;
			}
		}
		
		// Lays out the spawned children, which were all placed at zero.
		Shop_Scroll_Grid[0].GetComponent<UIGrid>().Reposition();
	}
	
	//set Line data
	private void SetLineItem(){
		FishingStore storeInfo = FishingStore.Instance();
		int iItemCount = storeInfo.GetLineCount();
		
		for(int i=0; i<iItemCount; i++){
            GameObject obj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "ShopItemLine");
			obj.transform.parent = Shop_Scroll_Grid[1].transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.name = "item_";
			if(i < 10){
				obj.name += "0" + i;
			}else{
				obj.name += ("" + i);
			}
			
			Transform tr = obj.transform.GetChild(0);
			
			int lineId = (int)storeInfo.SalesGoods.GetLineDataFromIndex(i).id;
			RawLineData lineRaw= GlobalData.Instance().GetLineDataOriginal(lineId);
			
            GameObject lineObj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fishline_prefab/", lineRaw.abPrefabPath);
			lineObj.transform.parent = tr;
			lineObj.transform.localPosition = Vector3.zero;
			lineObj.transform.localScale = Vector3.one;
			lineObj.transform.localRotation = Quaternion.identity;
			
			SetLayerRecursively(lineObj, obj.layer);
            
            // The line model's Animation component is removed after the model is parented.
            Destroy(lineObj.GetComponent<Animation>());
			
			if(lineId == ShopInvenMgr.Instance.selectShopLineID){
				m_iTargetLineIndex = i;
			}
		}
		
		Shop_Scroll_Grid[1].GetComponent<UIGrid>().Reposition();
	}
	
	//set Lure data
	private void SetLureItem(){
		FishingStore storeInfo = FishingStore.Instance();
		int iItemCount = storeInfo.GetLureCount();
		int lureId = 0;

		for(int i=0; i<iItemCount; i++){
            GameObject obj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "ShopItemLure");
			obj.transform.parent = Shop_Scroll_Grid[2].transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.name = "item_";
			if(i < 10){
				obj.name += "0" + i;
			}else{
				obj.name += ("" + i);
			}
			Transform tr = obj.transform.GetChild(0);

			Vector3 localpos = tr.localPosition;

			lureId = (int)storeInfo.SalesGoods.GetLureDataFromIndex(i).id;

			// These lure IDs shift the holder child before the model is attached, so the offset
			// moves the whole model.
			if(
				lureId == 301 || //nobody
				lureId == 307 || //TobbyFR
				lureId == 312 || //TobbyWV
				lureId == 320 || //TobbyKILL
				lureId == 326 //TOBBY
				){ 
				localpos.x += 60.0f; // adjust position
				tr.localPosition = localpos;

			}else if(
				lureId == 347 || // Dante 
				lureId == 348 || //Ace Choe
				lureId == 333 || // dorothy
				lureId == 336 // urchin
				){
				localpos.x += 40.0f;
				tr.localPosition = localpos;
			}else if(lureId == 335){ //brice
				localpos.x += 150.0f;
				localpos.y += 100.0f;
				tr.localPosition = localpos;
			}

			
			RawLureData lureRaw= GlobalData.Instance().GetLureDataOriginal(lureId);
			
            GameObject lureObj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Lure_prefab/", lureRaw.abPrefabPath);
			lureObj.transform.parent = tr;
			lureObj.transform.localPosition = Vector3.zero;
			lureObj.transform.localScale = Vector3.one;
			lureObj.transform.localRotation = Quaternion.identity;
			
			SetLayerRecursively(lureObj, obj.layer);
			
			// Gravity is disabled first because Destroy only takes effect later in the frame.
			lureObj.rigidbody.useGravity = false;
			Destroy(lureObj.rigidbody);
			Destroy(lureObj.GetComponent<CapsuleCollider>());
            // Lure IDs above 336 are given VFX_LureParticle with _isBattle cleared.
            if(lureId > 336) // lures with particle effects
            {
                lureObj.GetComponent<VFX_LureParticle>()._isBattle = false;  
            }
			
			if(lureId == ShopInvenMgr.Instance.selectShopLureID){
				m_iTargetLureIndex = i;
			}
		}
		
		Shop_Scroll_Grid[2].GetComponent<UIGrid>().Reposition();
	}
	
	//set Reel data
	private void SetReelItem(){
		// The reel count comes from mReelData's children, and models are instantiated from
		// reel_pref_org by the same index, so that array needs at least this many entries.
		int reelCount = RF2UI_Control.instance().mReelData.transform.childCount;
		
		for(int i=0; i<reelCount; i++){
            GameObject obj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "ShopItemReel");
			obj.transform.parent = Shop_Scroll_Grid[3].transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.name = "item_";
			if(i < 10){
				obj.name += "0" + i;
			}else{
				obj.name += ("" + i);
			}
			
			Transform tr = obj.transform.GetChild(0);
			
			GameObject reelObj = Instantiate(RF2UI_Control.instance().reel_pref_org[i]) as GameObject;
			reelObj.transform.parent = tr;
			reelObj.transform.localPosition = Vector3.zero;
			reelObj.transform.localScale = Vector3.one;
			reelObj.transform.localRotation = Quaternion.identity;
			
			SetLayerRecursively(reelObj, obj.layer);
		}
		
		// The reel tab targets the saved reel skin type directly instead of matching an ID.
		m_iTargetReelIndex = SettingData.Instance().reelSkinType;
		
		Shop_Scroll_Grid[3].GetComponent<UIGrid>().Reposition();
	}
	
	#region Package
	
	/// <summary>
	/// Converts 0-255 channels to Unity's 0-1 range, so (255, 153, 0) becomes (1, 0.6, 0).
	/// </summary>
	Color MakeColor(float r, float g, float b){
		return new Color(r / 255f, g / 255f, b / 255f);
	}
	
	//set Package data
	private void SetPackageItem(){
		int iItemCount = ShopInvenMgr.Instance.packageList.Count;
		
		Color[] colList = new Color[]{
			MakeColor(0f, 126f, 201f), 
			MakeColor(25f, 154f, 143f), //shop_aqua_grean
			MakeColor(25f, 154f, 47f),  // shop_standing_bran
			MakeColor(144f, 199f, 18f),  // shop_catch...
			MakeColor(255, 224, 0),  // shop_golden_dolphin
			MakeColor(255f, 153f, 0f),  // shop_cuda
			MakeColor(154f, 25f, 25f),  // shop_netherworld tuna
			MakeColor(255f, 0f, 206f)  // shop_mango_tuna
		};
		
		Player player = Player.Instance();
		int iTargetIndexByRod = 0;
		int iTargetIndexByLine = 0;
		
		float worldPosxw = 0f;

		for(int i=0; i<iItemCount; i++){
            GameObject obj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/ShopItem/", "PackageItem");

			obj.transform.parent = Shop_Scroll_Grid[4].transform;
            // Packages are also placed by hand 420 apart, at x 0, 420, 840 and so on.
            obj.transform.localPosition = new Vector3(worldPosxw, 0f, 0f);
			obj.transform.localScale = Vector3.one;
			obj.name = "item_";
			if(i < 10){
				obj.name += "0" + i;
			}else{
				obj.name += ("" + i);
			}
			
			// The first eight packages each get their own color; every later one reuses the last
			// color.
			if(i<8){
				obj.GetComponent<PackageItem>().InitBox(colList[i], ShopInvenMgr.Instance.packageList[i].sale);
			}else{
				obj.GetComponent<PackageItem>().InitBox(colList[colList.Length - 1], ShopInvenMgr.Instance.packageList[i].sale);
			}

            worldPosxw+=420f;
			
			RawRodData rodData = GlobalData.Instance().GetRodDataOriginal(ShopInvenMgr.Instance.packageList[i].rodID);
			RodData userRod = player.GetSelectRodData();

			// A package counts as not better than the equipped rod when its grade is lower, or
			// equal with no more stars; the target then becomes the index after the last such
			// package.
			if(rodData.RodGrade < userRod.RodGrade 
				|| (rodData.RodGrade == userRod.RodGrade &&rodData.RodGradeStar <= userRod.RodGradeStar) ){
				iTargetIndexByRod = i + 1; 
				
			}
			
			RawLineData lineData = GlobalData.Instance().GetLineDataOriginal(ShopInvenMgr.Instance.packageList[i].lineID);
			LineData userLine = player.GetSelectLineData();
			
			if(lineData.LineGrade < userLine.LineGrade 
				|| (lineData.LineGrade == userLine.LineGrade && lineData.LineGradeStar <= userLine.LineGradeStar)){
				iTargetIndexByLine = i + 1; 
			}
		}
		
		
		// The higher of the rod and line targets wins, clamped to the last package: with 5
		// packages, rod target 2 and line target 5 give 5, clamped to 4.
		m_iTargetPackageIndex = Mathf.Max(iTargetIndexByRod, iTargetIndexByLine);
		if(m_iTargetPackageIndex >= iItemCount){
			m_iTargetPackageIndex = iItemCount - 1;
		}
		
		Shop_Scroll_Grid[3].GetComponent<UIGrid>().Reposition();
	}
	#endregion

	#region Color&Layer
	/// <summary>
	/// Walks the hierarchy depth first, setting the layer on every descendant; a null root is
	/// ignored.
	/// </summary>
	private void SetLayerRecursively( GameObject obj, int newLayer ){
		if (null == obj){
			return;
		}
	
		obj.layer = newLayer;
		
		foreach (Transform child in obj.transform){
			if (null == child){
				continue;
			}
			
			SetLayerRecursively( child.gameObject, newLayer );
		}
	}
	
	/// <summary>
	/// Polls each frame until the current panel carries a SpringPanel, and uses m_iTapIndex as it
	/// is when the wait ends.
	/// </summary>
	private IEnumerator WaitAndPrintKind(float waitTime, int kind) {
		while(Panel_Scroll_View[m_iTapIndex].gameObject.GetComponent<SpringPanel>() == null){
           yield return new WaitForEndOfFrame();
        }

		Vector3 targetPos = Panel_Scroll_View[m_iTapIndex].transform.localPosition;
		
		// Target x is minus the spacing times the index, the inverse of ChangedScrollBarValue:
		// lure index 3 gives -1260, which maps back to 3; any tab other than 0, 1, 2 and 4 uses
		// the reel index.
		if(m_iTapIndex == 0){
			targetPos.x = -372f * m_iTargetRodIndex;
		}else if(m_iTapIndex == 1){
			targetPos.x = -372f * m_iTargetLineIndex;
		}else if(m_iTapIndex == 2){
			targetPos.x = -420f * m_iTargetLureIndex;
		}else if(m_iTapIndex == 4){
			targetPos.x = -420f * m_iTargetPackageIndex;
		}else{
			targetPos.x = -420f * m_iTargetReelIndex;
		}
		
		Panel_Scroll_View[m_iTapIndex].gameObject.GetComponent<SpringPanel>().target = targetPos;
        Panel_Scroll_View[m_iTapIndex].gameObject.GetComponent<SpringPanel>().enabled = true; 

        // ChangedScrollBarValue reads the panel's present localPosition, not targetPos.
        ChangedScrollBarValue();		
        HelpMgr.Instance().StartTalk(18);
	}
    #endregion

    public void OnClickClose(){
        ShopInvenMgr.Instance.CloseAll();        
    }
	
    #region RechargeBucks
	/// <summary>
	/// Hides both shop cameras while the recharge screen is up; BackFromRecharge shows them again.
	/// </summary>
	public void GoRecharge(){
		Camera_Front.gameObject.SetActive(false);
		Camera_Item.gameObject.SetActive(false);
	}
	
	public void BackFromRecharge(){
		Camera_Front.gameObject.SetActive(true);
		Camera_Item.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Returns -1 before any tab has been opened.
	/// </summary>
	public int GetCurrentTab()
	{
		return m_iTapIndex;
	}

    #endregion
    
    #region ScrollControl
    
    private static Dictionary<string, int> targetIndex;
    /// <summary>
    /// One scroll panel per tab, indexed by m_iTapIndex; its local x drives the selection in
    /// ChangedScrollBarValue and the coroutine.
    /// </summary>
    public UIPanelNGUI[] Panel_Scroll_View;
#endregion
}
