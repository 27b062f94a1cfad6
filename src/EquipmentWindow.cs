/*
 * Drives the equipment screen. It previews the player's selected rod, line and lure as 3D prefabs
 * under anchor transforms, shows durability and quantity labels with red warning markers, shows
 * the active reel skin and shows the combined repair cost. Start sets the titles, then calls
 * ChangeData and SetPreView. ChangeData rebuilds a preview only when the selected id differs from
 * the cached m_iSelect* value. It also computes mCoinValue and mBucksValue, which
 * OnClickBTN_AllRepair reads later. Update polls the player's coins to keep the coin label
 * current. TweenEnd_Arrow runs after the arrow tween and stores the preview toggle on the Player.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentWindow : MonoBehaviour {
	
	//----< Rod >------------			
	public Transform trf_Rod_Point; 
	public Transform trf_Line_Point;
	public Transform trf_Lure_Point;
	/// <summary>
	/// Indexed by SettingData.reelSkinType, and only the matching entry is left active.
	/// </summary>
	public GameObject[] reel_grp;
		
	//------------------
	// UILabel
	//--------------------
	public UILabel Label_Rod;
	public UILabel Label_Line;
	public UILabel Label_Lure;
	public UILabel Label_Coin_Cost;
	public UILabel Label_Title_Equip;
	public UILabel Label_Title_Repair;
	public UILabel Label_My_Coin;
	/// <summary>
	/// Warning markers that ChangeData switches on for low durability or low lure quantity.
	/// </summary>
	public GameObject	red_rod;
	public GameObject	red_line;
	public GameObject	red_lure;
	
	public UIPlayTween BTN_arrow_Sprite;
	
	//------< 변수 >------
	private int m_iSelectRod	= -1;
	private int m_iSelectLine	= -1;
	private int m_iSelectLure	= -1;
	
	/// <summary>
	/// Cached so the label text is rewritten only when the coin count actually changes.
	/// </summary>
	private int m_iMyCoin		= 0;
	
	//-----------< 대충 루어 위치 잡아준다. >--------------------
	private Vector3[] vLurePos = new Vector3[]{new Vector3(-30.19688f, -16.00569f, -46.64729f), 
	new Vector3(-24.65317f, -15.45129f, -46.64729f) ,
	new Vector3(-35.74057f, -22.65811f, -46.64729f) ,
	new Vector3(-32.41435f, -13.78819f, -46.64729f) ,
	new Vector3(-34.07744f, -15.45128f, -46.64729f) ,
	new Vector3(-31.85997f, -14.34254f, -46.64729f) ,
	new Vector3(-31.85997f, -14.34254f, -46.64729f) ,
	new Vector3(-24.65315f, -11.57069f, -46.64729f) ,
	new Vector3(-32.9687f, -15.45129f, -46.64729f) ,
	new Vector3(-36.29492f, -18.77753f, -46.64729f) ,
	new Vector3(-34.07747f, -16.00566f, -46.64729f) ,
	new Vector3(-34.07747f, -16.00566f, -46.64729f) ,
	new Vector3(-24.65317f, -10.46198f, -46.64729f) ,
	new Vector3(-31.85999f, -16.00569f, -46.64729f) ,
	new Vector3(-35.1862f, -18.22318f, -46.64729f) ,
	new Vector3(-33.5231f, -13.2339f, -46.64729f) ,
	new Vector3(-33.5231f, -13.2339f, -46.64729f) ,
	new Vector3(-31.30562f, -13.78827f, -46.64729f) ,
	new Vector3(-34.07747f, -14.34265f, -46.64729f) ,
	new Vector3(-38.51244f, -22.6582f, -46.64729f) ,
	new Vector3(-26.31628f, -13.23392f, -46.64729f) ,
	new Vector3(-32.96873f, -16.00578f, -46.64729f) ,
	new Vector3(-32.96873f, -16.00578f, -46.64729f) ,
	new Vector3(-32.96873f, -16.00578f, -46.64729f) ,
	new Vector3(-36.29497f, -22.6582f, -46.64729f) ,
	new Vector3(-35.18625f, -15.4514f, -46.64729f) ,
	new Vector3(-25.2076f, -14.34267f, -46.64729f) ,
	new Vector3(-30.7513f, -15.45142f, -46.64729f) ,
	new Vector3(-32.41443f, -16.56017f, -46.64729f) ,
	new Vector3(-35.18628f, -18.77766f, -46.64729f) ,
	new Vector3(-37.40376f, -19.88641f, -46.64729f) ,
	new Vector3(-34.07756f, -17.11456f, -46.64729f) ,
	new Vector3(-31.30571f, -14.89711f, -46.64729f) ,
	new Vector3(-24.65326f, -13.23402f, -46.64729f) ,
	new Vector3(-31.86008f, -18.22334f, -46.64729f) ,
	new Vector3(-5.804688f, 8.94075f, -46.64729f) ,
	new Vector3(-25.20763f, -15.45151f, -46.64729f)};
	
	//-----------------------
	// Equipment UI 초기화
	//---------------------------------
	void Start () 
	{
		Label_Title_Equip.text 		= 	RF2UI_Control.instance().m_SourceTextData.Get_EquipTxt( 0 );
		Label_Title_Repair.text		= 	RF2UI_Control.instance().m_SourceTextData.Get_EquipTxt( 1 );
	
		// 데이터 새로 적용
		ChangeData();
		// 보여주기/보여주지 않기
		SetPreView();
	}

	void Update () {
		
		// The cast truncates the coin value before comparing, so fractional changes never refresh
		// the label.
		if ( m_iMyCoin != (int)Player.Instance().Coins )
		{
			m_iMyCoin = (int)Player.Instance().Coins;
			Label_My_Coin.text = m_iMyCoin.ToString();
		}
	}
	
	#region ____________________________________________________ Equipment Pre View _____________________________________________________
	
	//----< Rod prefab을 생성 한다. >--------------
	public void CreateRodPrf()
	{
		RodData tRodData = Player.Instance().GetSelectRodData();
		
		// GetChild(0) below requires the rod anchor to already hold a child. Destroy is deferred
		// to the end of the frame, so the old rod still exists while the new one is attached.
		if ( m_iSelectRod != (int)tRodData.id  )
		{	
			// 기존 낚시대 없애고~
			Destroy( trf_Rod_Point.GetChild(0).gameObject );
			
			m_iSelectRod = (int)tRodData.id;
			
			//------< 새로 생성 >---------
			GameObject asset;
			asset = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Rod_prefab/",tRodData.abPrefabPath);
			
			// 파지를 위해 살짝 손좀 봤슴당..ㅎㅎ
			asset.AddComponent<TempAniFramePause>();
							
			Transform myTransform	= asset.transform;
			// After reparenting, the local transform is reset so the prefab sits exactly on the
			// anchor at unit scale, whatever it was saved with.
			asset.transform.parent	= trf_Rod_Point.transform;
			myTransform.localPosition	= Vector3.zero;
			myTransform.localRotation	= Quaternion.identity;
			myTransform.localScale		= Vector3.one;
			
			// Every object in the prefab hierarchy takes the anchor's layer, so it is drawn by
			// whichever camera renders that layer.
			SetLayerRecursively(asset, trf_Rod_Point.gameObject.layer);
		}
	}
	//----< Line prefab을 생성 한다. >--------------
	public void CreateLinePrf()
	{
		LineData tLineData = Player.Instance().GetSelectLineData();
		
		if ( m_iSelectLine != (int)tLineData.id  )
		{	
			// 기존 낚시줄 없애고~
			Destroy( trf_Line_Point.GetChild(0).gameObject );
			
			m_iSelectLine = (int)tLineData.id;
			
			// --< 원래 라인 데이터에서 path 구한다. >--------
			RawLineData tRawLineData  = GlobalData.Instance().GetLineDataOriginal( m_iSelectLine );
			
			
			//------< 새로 생성 >-------		
			GameObject asset;
			asset = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fishline_prefab/",tRawLineData.abPrefabPath);
			
			Transform myTransform	= asset.transform;
			asset.transform.parent	= trf_Line_Point.transform;
			myTransform.localPosition	= Vector3.zero;
			myTransform.localRotation	= Quaternion.identity;
			myTransform.localScale		= Vector3.one;
			
			SetLayerRecursively(asset, trf_Line_Point.gameObject.layer);
		}
	}	
	
	//----< Lure prefab을 생성 한다. >--------------
	public void CreateLurePrf()
	{
		LureData tLureData = Player.Instance().GetSelectLureData();
		
		// With no lure selected, any existing preview is removed and nothing is created.
		if ( tLureData == null  )
		{
			if ( trf_Lure_Point.childCount > 0 )
				Destroy( trf_Lure_Point.GetChild(0).gameObject );	// 루어가 없다면
		}
		else
		{	
			// Rebuilds when the id changed or when the anchor is empty, so a lure cleared earlier
			// comes back even if its id matches the cache.
			if ( tLureData != null && ( m_iSelectLure != tLureData.id || trf_Lure_Point.childCount == 0)  )
			{
				// 기존 루어 있다면 없애기.
				if ( trf_Lure_Point.childCount > 0 )
					Destroy( trf_Lure_Point.GetChild(0).gameObject );

				m_iSelectLure = (int)tLureData.id;
			
				//------< 새로 생성 >-------		
				GameObject asset;
				asset = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Lure_prefab/",tLureData.abPrefabPath);
			
				Transform myTransform				= asset.transform;
				asset.transform.parent				= trf_Lure_Point.transform;
				myTransform.localPosition			= Vector3.zero;
				myTransform.localRotation			= Quaternion.identity;
				myTransform.localScale				= Vector3.one;
				
				SetLayerRecursively(asset, trf_Lure_Point.gameObject.layer);
				
				//---< 물리법칙때문에 멈추게 해야 함 >----
				asset.rigidbody.useGravity		= false;
				Destroy( asset.rigidbody );
				Destroy( asset.GetComponent<CapsuleCollider>() );
				
				//----< 0_mulching_x 에서 x의 값을 구한다. >--
				string[] temp_name = asset.name.Split('_');				
				// int.Parse throws if the name does not start with digits, and the result is used
				// directly as the vLurePos index.
				int temp_num = int.Parse( temp_name[0].ToString() );
				
				//----< 위치 조정 해준다. >-------
				trf_Lure_Point.localPosition = vLurePos[temp_num];
			}
			else
			{
				// Same lure is still shown, so its transform is reset and the anchor position is
				// reapplied from the same name-based index.
				if ( trf_Lure_Point.childCount > 0 )
				{
					if ( trf_Lure_Point.GetChild(0).localPosition != Vector3.zero )
					{
						trf_Lure_Point.GetChild(0).localPosition 	= Vector3.zero;
						trf_Lure_Point.GetChild(0).localRotation 	= Quaternion.identity;
						trf_Lure_Point.GetChild(0).localScale		= Vector3.one;
					}
				
					//----< 0_mulching_x 에서 x의 값을 구한다. >--
					string[] temp_name = trf_Lure_Point.GetChild(0).name.Split('_');				
					int temp_num = int.Parse( temp_name[0].ToString() );
					
					//----< 위치 조정 해준다. >-------
					trf_Lure_Point.localPosition = vLurePos[temp_num];
				}
			}
		}
	}
	
	
	//----< Prefab 들을 UI Layer로 set 하도록 한자  >------- 
	private void SetLayerRecursively(GameObject obj, int newLayer)
	{
        // Depth-first walk that sets the layer on the object itself, then on each child subtree.
        if (null == obj)
        {
            return;
        }
 
        obj.layer = newLayer;
 
        foreach (Transform child in obj.transform)
        {
            if (null == child)
            {
                continue;
            }
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }
	
	#endregion ____________________________________________________________________________________________________________________
	
	
	#region ________________________________________________< 데이터 갱신 >__________________________________________________________
	
	//---------< 모든 데이터 갱신 >-------------
	public void ChangeData()
	{
		//----< Rod 갱신 >---------------------		
		CreateRodPrf();
		//----< Line 갱신 >---------------------
		CreateLinePrf();
		//----< Lure 갱신 >---------------------
		CreateLurePrf();
		
		// Fetched again after the Create calls so the labels and costs reflect the current
		// selection.
		RodData tRodData = Player.Instance().GetSelectRodData();		
		LineData tLineData = Player.Instance().GetSelectLineData();		
		LureData tLureData = Player.Instance().GetSelectLureData();	
		
		//---< Label 갱신 >-------
		Label_Rod.text			= (int)tRodData.CurDuration + "/" + tRodData.CurMaxDuration;
		Label_Line.text			= (int)tLineData.CurDuration + "/" + tLineData.CurMaxDuration;
		
		if ( tLureData == null  )
		{
			Label_Lure.gameObject.SetActive(false);
			red_lure.SetActive(true);
		}
		else
		{	
			Label_Lure.gameObject.SetActive(true);
			
			int iCount = tLureData.Quantity;
			Label_Lure.text = iCount.ToString();
			
			// The red marker shows when 5 or fewer lures remain, and also when no lure is
			// selected.
			if ( iCount > 5 )
			{
				red_lure.SetActive(false);
			}
			else
			{
				red_lure.SetActive(true);	
			}
			
		}
		
		//----------------< red 효과 check >--------------------------------------------
		int _min = Mathf.CeilToInt( tRodData.CurMaxDuration * 0.1f);
		
		if ( tRodData.CurDuration <= _min )
		{
			red_rod.SetActive(true);
		}
		else
		{
			red_rod.SetActive(false);
		}
		
		_min = Mathf.CeilToInt( tLineData.CurMaxDuration * 0.1f);
		
		if ( tLineData.CurDuration <= _min )
		{
			red_line.SetActive(true);
		}
		else
		{
			red_line.SetActive(false);
		}

		//----< 릴 갱신 >---------------------------------------------
		for (int i = 0; i < reel_grp.Length; i++)
		{
			// Exactly one reel group is active when reelSkinType is within the array range, and
			// none otherwise.
			if ( SettingData.Instance().reelSkinType != i)
			{
				reel_grp[i].SetActive(false);
			}
			else
			{
				reel_grp[i].SetActive(true);
			}
		}
	
		
		//----< 가격 계산 >----------------------------------	
		int[] arRodValue 	= RF2UI_Control.instance().GetRodRepairCost( tRodData );		
		int[] arLineValue 	= RF2UI_Control.instance().GetLineRepairCost( tLineData );
			
			
		// Index 0 of each cost array is summed as coins and index 1 as bucks. These totals are
		// cached for the repair buttons and stay stale until ChangeData runs again.
		mCoinValue		= arRodValue[0] + arLineValue[0];
		mBucksValue		= arRodValue[1] + arLineValue[1];
			
		Label_Coin_Cost.text	= mCoinValue.ToString();
		
		// Refreshing the cache here keeps Update from rewriting the same value on the next frame.
		m_iMyCoin = (int)Player.Instance().Coins;
		Label_My_Coin.text = m_iMyCoin.ToString();
	}
	
	
	#endregion
	
	#region ____________________________________________< 이거 보여줄지 말지  결정 해야합니다.... >__________________________________________
	//--------------< 보여줄지 말지 결정 >---------------------
	public void SetPreView()
	{
		// When the preview is hidden, the arrow tween is played forward and the collider center
		// moves to +26. Otherwise the center sits at -26. The size is 80 by 170 in both cases.
		if ( !Player.Instance().IsShowEquipMentPreView )
		{
			BTN_arrow_Sprite.Play(true);
			BTN_arrow_Sprite.gameObject.GetComponent<BoxCollider>().center = new Vector3(26.0f,0,0);
			BTN_arrow_Sprite.gameObject.GetComponent<BoxCollider>().size = new Vector3(80,170,0);
		}
		else
		{
			BTN_arrow_Sprite.gameObject.GetComponent<BoxCollider>().center = new Vector3(-26.0f,0,0);	
			BTN_arrow_Sprite.gameObject.GetComponent<BoxCollider>().size = new Vector3(80,170,0);
		}
	}
	
	// 화살표 클릭시 작동 한다.. //--- from UIPlayTween call func
	public void TweenEnd_Arrow( GameObject go )
	{
		// The visible state is read from the arrow's final z rotation, using an exact float
		// comparison with 0. A zero angle is stored as hidden.
		if ( go.transform.localEulerAngles.z == 0 )
		{
			Player.Instance().IsShowEquipMentPreView = false;
			go.GetComponent<BoxCollider>().center = new Vector3(26.0f,0,0);
			go.GetComponent<BoxCollider>().size = new Vector3(80,170,0);
		}
		else
		{
			Player.Instance().IsShowEquipMentPreView = true;
			go.GetComponent<BoxCollider>().center = new Vector3(-26.0f,0,0);	
			go.GetComponent<BoxCollider>().size = new Vector3(80,170,0);
		}
	}
	
	
	#endregion
	
	
	
	
	//==============================================================================
	//	Name	: OnClickBTN_AllRepair(GameObject go)
	//	Desc	: Repair button Click Callback
	//------------------------------------------------------------------------------
	int mCoinValue;
	int mBucksValue;
	
	public void OnClickBTN_AllRepair(GameObject go)
	{
		// Dispatches on the clicked object's name, so renaming a button in the scene disconnects
		// it. Names with no case do nothing.
		switch ( go.name )
		{
		//------------------< repair processing >---------------------
		case "220_2_0_orange_btn":
		case "220_2_0_blue_btn":
			// 결정된 가격이 코인 이상이 되지 않았을 때
			if ( mCoinValue > 0 )
			{
				// 가격 확인 하기
				if ( Player.Instance().Change_Coins_Check(-mCoinValue) )
				{				
					RF2UI_Control.instance().popup_control.SetAllRepairValue_Coin((int)Player.Instance().GetSelectRodData().id, (int)Player.Instance().GetSelectLineData().id, mCoinValue);
					RF2UI_Control.instance().popup_control.ShowRepairPopup(99, mCoinValue);				
				}
				else // 넘어가지 않았을 때는 부족해 팝업으로 넘어간다.
				{
					RF2UI_Control.instance().popup_control.ShowGeneralPopup( 27,
						RF2UI_Popup_Control.PopupType.PB_YESNO );
				}
			}
			else
			{
				// 개별 수리 물건을 먼저 선택하세요.
				RF2UI_Control.instance().popup_control.ShowGeneralPopup( 29,
					RF2UI_Popup_Control.PopupType.PB_OK );
			}
			break;		
			
			
		case "220_2_1_green_btn":
			
			// The bucks path mirrors the coin path but uses Change_Bucks, the bucks popups and
			// popup 4 on failure.
			if ( mBucksValue > 0 )
			{
				// 가격 확인 하기
				if ( Player.Instance().Change_Bucks(-mBucksValue) )
				{	
					RF2UI_Control.instance().popup_control.SetAllRepairValue_Bucks((int)Player.Instance().GetSelectRodData().id, (int)Player.Instance().GetSelectLineData().id, mBucksValue);
					RF2UI_Control.instance().popup_control.ShowBucksSyncPopup( 2000100,
						RF2UI_Popup_Control.PopupType.PB_YESNO );
				}
				else // 넘어가지 않았을 때는 부족해 팝업으로 넘어간다.
				{
					RF2UI_Control.instance().popup_control.ShowGeneralPopup( 4,
						RF2UI_Popup_Control.PopupType.PB_YESNO );
				}		
			}
			else
			{
				// 개별 수리 물건을 먼저 선택하세요.
				RF2UI_Control.instance().popup_control.ShowGeneralPopup( 29,
					RF2UI_Popup_Control.PopupType.PB_OK );
			}			
			break;
			
		
		
		//------------------< Select slot 클릭시 샵화면으로 이동 합니다.. >---------------
		case "equip_slot_1":
			// Each equipment slot opens the inventory filtered to its item type.
			ShopInvenMgr.Instance.ShowMyInven((int)INVEN_TYPE.ROD);
			
			break;
			
		case "equip_slot_2":
			ShopInvenMgr.Instance.ShowMyInven((int)INVEN_TYPE.LINE);
			break;
		
		case "equip_slot_3":
			ShopInvenMgr.Instance.ShowMyInven((int)INVEN_TYPE.LURE);
			break;
		
		case "equip_slot_4":
			ShopInvenMgr.Instance.ShowMyInven((int)INVEN_TYPE.REEL);		
			break;
			
	      case "220_2_0_plus_btn":
			// The plus button next to the coin count opens the coin recharge screen.
			RF2UI_Control.instance().ShowRechargeCoin();
			break;
			
		}		
	}
	
	
   private static Dictionary<string, int> te;

}
