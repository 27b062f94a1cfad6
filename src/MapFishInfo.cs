/*
 * Builds the fish album panel for the currently selected map: it makes that map's quest current,
 * creates one item per listed fish, shows caught over total, and then shows the quest state.
 * InitItem must run before SetMissionInfo, because SetMissionInfo reads the catch and total counts
 * that InitItem stores. OnClickDone disables the done button and sends the current quest index,
 * and SetMissionInfo is public so the mission display can be refreshed again.
 */
using UnityEngine;

public class MapFishInfo : MonoBehaviour {

	public UISprite sprMapName;
	public UILabel labFishCount;
	public UILabel labRareInfo;
	
	public GameObject GoRewards;
	public GameObject[] GoRewardIcons;
	public UILabel labRewardCount;
	public GameObject GoRewardCrown;
	public UISprite GoDoneButton;

	public GameObject GoClear;
	public UILabel labMission;

	private int m_iMapIndex;
	private bool m_bIsCompleted;
	private bool m_bIsReadyDone;
	private int m_iRewardKind;
	private int m_iRewardCount;

	private int m_iCatchCount;
	private int m_iTotalFishCount;

	public UIGrid mGrid;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void InitItem() {
		int[] aFishList = null;
		m_iMapIndex = RF2UI_Control.instance().selectMapControl.MapIndex;

		RF2UI_Control.instance().spotAlbumQuestt_Mgr.SetCurrentQuest(m_iMapIndex);
		       
		m_iCatchCount = RF2UI_Control.instance().spotAlbumQuestt_Mgr.GetCatchFishCount();

		// Only map indexes 0 to 7 pick a list; any other index leaves aFishList null, and reading
		// its Length throws.
		if( m_iMapIndex==0 ) aFishList = GlobalData.mapFishID_Ex_1_all;
		else if( m_iMapIndex==1 ) aFishList = GlobalData.mapFishID_Ex_2_all;
		else if( m_iMapIndex==2 ) aFishList = GlobalData.mapFishID_Ex_3_all;
		else if( m_iMapIndex==3 ) aFishList = GlobalData.mapFishID_Ex_4_all;
		else if( m_iMapIndex==4 ) aFishList = GlobalData.mapFishID_Ex_5_all;
		else if( m_iMapIndex==5 ) aFishList = GlobalData.mapFishID_Ex_6_all;
		else if( m_iMapIndex==6 ) aFishList = GlobalData.mapFishID_Ex_7_all;
		else if( m_iMapIndex==7 ) aFishList = GlobalData.mapFishID_Ex_8_all;

		m_iTotalFishCount = aFishList.Length;
		// Ids of 700 or more are dropped from the count only while they sit at the end of the
		// list, so {…, 650, 701, 705} drops two. Items are then created for the first
		// m_iTotalFishCount entries only.
		for(int i = aFishList.Length-1; i >= 0; i--) {
			if( 700 <= aFishList[i] ) m_iTotalFishCount--;
			else break;
		}

		for(int i = 0; i < m_iTotalFishCount; i++) {
			
			// Each item is loaded and parented under the grid, and the grid's Reposition after the
			// loop lays them out.
			GameObject itemGo = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/Map_Fish/", "MapFish_Item");
			itemGo.transform.parent = mGrid.transform;
			itemGo.transform.localScale = new Vector3(1, 1, 1);
			
			itemGo.GetComponent<MapFishItem>().SetInfo(aFishList[i],RF2UI_Control.instance().spotAlbumQuestt_Mgr.isCatchFish(aFishList[i]));
		}

		mGrid.Reposition();
		sprMapName.spriteName = "map_name"+m_iMapIndex;
		labFishCount.text = m_iCatchCount.ToString()+" / "+m_iTotalFishCount.ToString();
		labRareInfo.text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("RareFishInfo");

		SetMissionInfo();
	}

	public void SetMissionInfo() {
		SpotAlbumQuestData qData = RF2UI_Control.instance().spotAlbumQuestt_Mgr.GetCurrentQuest();

		int qGoal = qData.qGoal;//목표 수량                                                  
		m_iRewardKind = qData.rewardID;
		m_iRewardCount = qData.rewardValue;
		
		m_bIsCompleted = false;
		m_bIsReadyDone = false;

		// A goal of 0 is treated as already completed. Otherwise the quest is ready to finish once
		// the catch count reaches the goal.
		if( qGoal==0 ) {
			m_bIsCompleted = true;
		} else if(m_iCatchCount>=qGoal) {
			m_bIsReadyDone = true;
		}

		string GoalText = string.Empty;
		if( m_bIsCompleted==false ) {
			GoRewards.SetActive(true);
			GoDoneButton.gameObject.SetActive(true);
			GoRewardCrown.SetActive (false);
			GoClear.SetActive(false);

			if( m_bIsReadyDone ) {//조건 성립 => 완료
				// The button's default tint, its collider and its sprite color are set together,
				// so gray also means clicks are off.
				GoDoneButton.GetComponent<UIButtonColor>().defaultColor = Color.white;
				GoDoneButton.collider.enabled = true;
				GoDoneButton.color = Color.white;
			} else {
				GoDoneButton.GetComponent<UIButtonColor>().defaultColor = Color.gray;
				GoDoneButton.collider.enabled = false;
				GoDoneButton.color = Color.gray;
			}

			// Only the icon whose array index equals the reward kind is shown; a kind outside the
			// array hides every icon.
			for(int i=0; i<GoRewardIcons.Length; i++) {
				if( i==m_iRewardKind ) GoRewardIcons[i].SetActive(true); 
				else GoRewardIcons[i].SetActive(false);
			}
			labRewardCount.text = m_iRewardCount.ToString();
			
			// A goal below the total uses text 0 with "#" replaced by the goal, otherwise text 1
			// is used. Both append the progress, for example " (3 / 5)".
			if( qGoal<m_iTotalFishCount ) {
				GoalText = RF2UI_Control.instance().m_UI_SystemFont.GetLang_SpotAlbumQuest(0) + " ("+m_iCatchCount.ToString()+" / "+qGoal.ToString()+")";
				
				GoalText = GoalText.Replace("#", qGoal.ToString());
			} else {
				GoalText = RF2UI_Control.instance().m_UI_SystemFont.GetLang_SpotAlbumQuest(1) + " ("+m_iCatchCount.ToString()+" / "+qGoal.ToString()+")";
			}
		} else {
			GoRewards.SetActive(false);
			GoDoneButton.gameObject.SetActive(false); 
			GoRewardCrown.SetActive(true);
			GoClear.SetActive(true);

			GoalText = RF2UI_Control.instance().m_UI_SystemFont.GetLang_SpotAlbumQuest(2);
			GoalText = GoalText.Replace("#", RF2UI_Control.instance().m_SourceTextData.Get_MapNameOrg(m_iMapIndex));
		}
		labMission.text = GoalText;
	}

	public void OnClickDone() {
		// Turning the collider off at once stops a second tap from sending the request again.
		GoDoneButton.collider.enabled = false;
		
		RF2UI_Control.instance().facebook_json.SendSpotAlbumDone(RF2UI_Control.instance().spotAlbumQuestt_Mgr.GetCurrentQuestIndex());
	}

#region Button_Action
	public void ClickClose() {
		Destroy(gameObject);
	}
#endregion
}
