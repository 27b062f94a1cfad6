/*
 * Shows the current main rank quest and a scrolling list of sub-quest entries. ShowQuestWindow
 * rebuilds the list with two entries per stage, fills the quest header through SetQuestInfo,
 * activates the window and scales _Go in after a frame. OnTweenComplete then scrolls to the stored
 * selection. ChangeInfo refreshes the header and existing entries without rebuilding. Button
 * states come from rankQuest_Mamanger, and clicks are passed to popup_control.
 */
using UnityEngine;
using System.Collections;

public class QuestWindow : MonoBehaviour {

	public int m_iMapIndex;
	public int m_iMapMode;
	public int m_iMaxStage;
	public int m_iSelectedItem;
	public UILabel labLvName;
	public UILabel labQuestDesc;
	public UILabel labLvNumber;
	public GameObject goRewarGrp;
	public GameObject goAllClearReward;
	public GameObject[]goRewardIcons;
	public UILabel	  labRewardCount;
	public UISprite	  goButtonGo;
	public GameObject goButtonDone;
	public GameObject goAllClearButton;
	private bool m_bIsAllClearQuest = false;
	public GameObject mScrollView;
	public UIGrid mGrid;
	/// <summary>
	/// Set by SetQuestInfo and passed to ClickGoMainQuest when Go is pressed.
	/// </summary>
	private bool m_bIsGoShop;
	public GameObject _Go;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnTweenComplete()
	{
		SetSelectItem(m_iSelectedItem);
	}

	public void ShowQuestWindow( int mapIndex, int mapMode, int selectedItem )
	{
		// _Go stays hidden during the rebuild; ShowWindow shows it again one frame later.
		_Go.SetActive( false );
		m_iMapIndex = mapIndex;
		m_iMapMode = mapMode;
		m_iMaxStage = RF2UI_Control.instance().selectMapControl.MAX_STAGE;

		SetQuestInfo( mapIndex , mapMode );

		// Destroy takes effect only at the end of the frame. DetachChildren therefore unparents
		// the old entries at once, so Reposition and later childCount only see the new ones.
		int ChildCount = mGrid.transform.childCount;
		for (int i = ChildCount -1 ; i >= 0 ; i--)
		{
			Destroy(mGrid.transform.GetChild(i).gameObject);
		}
		mGrid.transform.DetachChildren();

		float fHeight = 0;

		// Each stage adds two entries, named i*2 and i*2+1 and built with 0 and 1 as the second
		// argument, each placed 164 lower. MAX_STAGE 3 gives six entries at y 0, −164 … −820.
		for( int i = 0; i < m_iMaxStage; i ++ )
		{

			GameObject mItemClone = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/","3_SubQuestItem");
			mItemClone.name = "3_SubQuestItem_" + i * 2 ;
			mItemClone.transform.parent = mGrid.transform;
			mItemClone.transform.localScale = new Vector3(1,1,1);
			mItemClone.transform.localPosition = new Vector3(-4,fHeight,0);
			mItemClone.GetComponent<SubQuestItem>().SetQuestInfo( i , 0 );
			fHeight -= 164f;
			
			GameObject mItemClone2 = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/","3_SubQuestItem");
			mItemClone2.name = "3_SubQuestItem_" + (i * 2 + 1) ;
			mItemClone2.transform.parent = mGrid.transform;
			mItemClone2.transform.localScale = new Vector3(1,1,1);
			mItemClone2.transform.localPosition = new Vector3(-4,fHeight,0);
			mItemClone2.GetComponent<SubQuestItem>().SetQuestInfo( i , 1 );
			fHeight -= 164f;
		}

		mGrid.Reposition();


		gameObject.SetActive( true );

		// The selection is stored here; the scroll happens in OnTweenComplete once the scale tween
		// finishes.
		m_iSelectedItem = selectedItem;
		StartCoroutine( ShowWindow() );
	
	}

	IEnumerator ShowWindow()
	{
		yield return new WaitForEndOfFrame();
		_Go.SetActive( true );
		TweenScale ts = _Go.GetComponent<TweenScale>();
		ts.ResetToBeginning();
		ts.PlayForward();
	}

	/// <summary>
	/// Every grid child must carry SubQuestItem. The list only scrolls when the selection actually
	/// changes.
	/// </summary>
	public void ChangeInfo( int mapIndex, int mapMode, int selectedItem )
	{
		m_iMapIndex = mapIndex;
		m_iMapMode = mapMode;
		SetQuestInfo( mapIndex , mapMode );
		int iChildCount = mGrid.transform.childCount;
		
		for( int i = 0; i < iChildCount; i ++)
		{
			mGrid.transform.GetChild(i).GetComponent<SubQuestItem>().ChangeInfo();
		}


		if( m_iSelectedItem != selectedItem )
		{
			m_iSelectedItem = selectedItem;
			SetSelectItem( m_iSelectedItem );
		}

	}

	/// <summary>
	/// The scroll offset is 164 × num + 223, capped at 164 × (MAX_STAGE × 2 − 1) − 223. With
	/// MAX_STAGE 3 the cap is 597, so num 2 gives 551 and num 4 gives 879, cut to 597. A negative
	/// num keeps 223.
	/// </summary>
	public void SetSelectItem( int num )
	{
		float fPosY = 164 * 0 + 223;
		float fMaxPosY = 164 * ( RF2UI_Control.instance().selectMapControl.MAX_STAGE * 2 - 1 ) - 223;
		if( num >= 0 )
		{
			fPosY = 164 * num + 223;

			if( fPosY >= fMaxPosY )
			{
				fPosY = fMaxPosY;
			}
		}
		
		StartCoroutine( ScrollSpring( mScrollView , new Vector3(0,fPosY,0), 13f ) );
	}

	/// <summary>
	/// Waits to the end of the frame before starting the spring, and any exception from
	/// SpringPanel.Begin is swallowed.
	/// </summary>
	IEnumerator ScrollSpring( GameObject go , Vector3 mPos , float strength)
	{		
		yield return new WaitForEndOfFrame();
		try{
			SpringPanel.Begin(go ,mPos,strength);
		}catch{}
	}

	public void SetQuestInfo( int mapIndex, int mapMode )
	{
		m_iMapIndex = mapIndex;
		m_iMapMode = mapMode;

		int iRewardIndex = 0;
		int lvRandom = RF2UI_Control.instance().rankQuest_Mamanger.GetQuestUserLv();
		
		// The level shown is one higher than the value returned, so 0 displays as 1.
		labLvNumber.text = RF2UI_Control.instance().m_SourceTextData.GetLevelTxt() + " " + ( lvRandom + 1 );
		labLvName.text = RF2UI_Control.instance().m_SourceTextData.Get_RankName( lvRandom );
		
		// Every button and reward group is hidden first, then only the ones for the matching case
		// are re-enabled.
		goButtonDone.SetActive( false );

		goButtonGo.gameObject.SetActive( false );

		goRewarGrp.SetActive(false);
		goAllClearReward.SetActive(false);
		goAllClearButton.SetActive( false );
		m_bIsAllClearQuest = RF2UI_Control.instance().rankQuest_Mamanger.GetCompleteEND();
		if( m_bIsAllClearQuest )
		{
			goAllClearReward.SetActive(true);
			goAllClearButton.SetActive( true );
			labQuestDesc.text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("QuestAllClear");
		}
		else
		{
			goRewarGrp.SetActive(true);
			labQuestDesc.text = RF2UI_Control.instance().rankQuest_Mamanger.GetQuestObjective();
			
			iRewardIndex = RF2UI_Control.instance().rankQuest_Mamanger.GetRewardID();
			for(int j=0; j<goRewardIcons.Length; ++j)
			{
				if(j==iRewardIndex)
				{
					goRewardIcons[j].SetActive(true);
				}
				else
				{
					goRewardIcons[j].SetActive(false);
				}
			}
			labRewardCount.text = RF2UI_Control.instance().rankQuest_Mamanger.GetRewardValue();
			
			int iMissionMapID = RF2UI_Control.instance().rankQuest_Mamanger.GetCurrentMainQuestMap();
			
			// Done takes priority. Go is considered only when the quest is not ready to claim.
			if( RF2UI_Control.instance().rankQuest_Mamanger.IsComplete() && !RF2UI_Control.instance().rankQuest_Mamanger.GetCompleteEND() )
			{				
				goButtonDone.SetActive( true );
			}
			else if( iMissionMapID >= 0 )//if one mainquest stage equal to -1 , then it is day mision, not in the map.
			{
				// Go is grayed and unclickable only in the Battle scene when the mission map
				// equals the currently selected map and mode.
				int iMapID = GlobalData.Instance().GetMapID( RF2UI_Control.instance().selectMapControl.MapIndex , RF2UI_Control.instance().selectMapControl.CURR_MODE );
				goButtonGo.gameObject.SetActive( true );
				if( GameMain.Instance().CurrentScene  == GameMain.SceneNum.Battle &&  iMissionMapID == iMapID )//check is this map
				{					
					goButtonGo.collider.enabled = false;
					goButtonGo.color = Color.gray;
					goButtonGo.GetComponent<UIButtonColor>().defaultColor = Color.gray;

				}
				else
				{
					m_bIsGoShop = false;
					goButtonGo.collider.enabled = true;
					goButtonGo.color = Color.white;
					goButtonGo.GetComponent<UIButtonColor>().defaultColor = Color.white;
				}
			}
			else
			{
				// Any type other than 6 or 7 leaves Go visible but grayed and unclickable.
				int iMissionType = RF2UI_Control.instance().rankQuest_Mamanger.GetCurrentMainQuestType();
				goButtonGo.gameObject.SetActive( true );//if no mission map , this mission is good morning, so always active
				if( iMissionType == 6 || iMissionType == 7)// jump to shop or meun
				{
					m_bIsGoShop = true;
					goButtonGo.collider.enabled = true;
					goButtonGo.color = Color.white;
					goButtonGo.GetComponent<UIButtonColor>().defaultColor = Color.white;
				}
				else
				{				
					goButtonGo.collider.enabled = false;
					goButtonGo.color = Color.gray;
					goButtonGo.GetComponent<UIButtonColor>().defaultColor = Color.gray;
				}
				
			}
			
		}
	}

	public void OnClickGo()
	{
		RF2UI_Control.instance().popup_control.ClickGoMainQuest(m_bIsGoShop);
	}

	public void OnClickDone()
	{
		RF2UI_Control.instance().popup_control.ReceiveMainQuest();
	}

	public void OnClickClose()
	{
		RF2UI_Control.instance().popup_control.CheckBackKeyQuest_030();
	}
}
