/*
 * Manages a daily album quest of fish to catch. CheckDailyAlbum asks the server for the current
 * quest, and OnCheckReturn stores the fish, timer and completion state in dailyAlbumQuest. When
 * the server reports no quest, MakeDailyAlbumQuest picks three fish locally and OnMakeDailyReturn
 * stores the server's timer and remaining count. The first reply of either kind only sets
 * isCheckDailyAlbum. Later replies open the panel or refresh it: ShowPanel builds the grid items,
 * RenewQuest updates them in place, and SetMissionInfo and checkResetTime redraw the mission and
 * countdown. waitPacket is true from CheckDailyAlbum until OnCheckReturn finishes, and it blocks
 * the back key.
 */
using UnityEngine;
using System.Collections;
using System;

public class DailyAlbum : MonoBehaviour {

	public UILabel labTitle;
	public UILabel labInfo;
	public UILabel labTimer;
	public UILabel labMissionTxt;
	public UILabel labMissionCount;
	public UILabel labCompletCount;
	public UILabel labFreeRenew;
	public UILabel labBucksRenew;
	public UILabel labPrice;
	public UILabel labRewardCount;
	public UISprite sprGauge;
	public UISprite sprMissionBg;
	public UISprite sprMissionIcon;
	
	public GameObject btnFreeRenew;
	public GameObject btnBucksRenew;
	public GameObject btnComplete;
	public GameObject AllClear;
	public GameObject[] goRewardIcon;
	/// <summary>
	/// Fish ID from the last CheckDailyAlbum call; a negative value means the panel itself was
	/// requested, so OnCheckReturn opens it.
	/// </summary>
	public int dailyAlbumCheckID;

	public GameObject backGround;
	public GameObject DailyAlbumPanel;
	
	public UIGrid mGrid;
	
	public DailyAlbumData dailyAlbumQuest = null;
	
	/// <summary>
	/// Stays false until the first successful 6021 or 6022 reply; until then replies only set this
	/// flag and the panel is not shown.
	/// </summary>
	public bool isCheckDailyAlbum = false;

	
	/// <summary>
	/// While true, Update calls checkResetTime every frame; it is cleared once the timer runs out
	/// or the panel closes.
	/// </summary>
	public bool m_bIsCheckTime = false;

	private int m_iRewardCoinValue;
	private int rValueToken;
	
	/// <summary>
	/// Cached result of the scene search; it stays null and the search repeats while no DailyAlbum
	/// exists.
	/// </summary>
	private static DailyAlbum sInstance = null;
	
	public static DailyAlbum Instance { 
		get {
			if( sInstance == null ) {
				// Set to the first find
				sInstance = FindObjectOfType(typeof(DailyAlbum)) as DailyAlbum;
			}
			
			return sInstance;
		}
	}	
	
	void Start () {
	}
	
	void Update () {
		if(m_bIsCheckTime)checkResetTime();
	}

	public void ChangeLang(){
		labTitle.text = RF2UI_Control.instance ().m_UI_SystemFont.GetDailyAlbum(0);
		labInfo.text = RF2UI_Control.instance ().m_UI_SystemFont.GetDailyAlbum(1);
		labMissionTxt.text = RF2UI_Control.instance ().m_UI_SystemFont.GetDailyAlbum(4);
		labFreeRenew.text = RF2UI_Control.instance ().m_UI_SystemFont.GetDailyAlbum(2);
		labBucksRenew.text = RF2UI_Control.instance ().m_UI_SystemFont.GetDailyAlbum(3);
	}

	public void ClosePanel(){
		DailyAlbumPanel.SetActive (false);
		backGround.SetActive (false);
		// Destroys the grid items so the next ShowPanel does not add a second set.
		GotchaResultUI.ClearChild (mGrid.transform);
		m_bIsCheckTime = false;
	}	
	
	public void OnClickButton(GameObject go){
		switch(go.name){
		case "2_xBtn_popup":
		{
			ClosePanel();
		}
			break;
		case "10_FreeRenew_btn":
		{			
			btnFreeRenew.collider.enabled =false;
			MakeDailyAlbumQuest(0);	
		}
			break;
		case "10_BucksRenew_btn":
		{
			// Enough bucks gets a confirm popup; otherwise a different popup is shown, and no
			// request is sent here in either case.
			if((int)Player.Instance().Bucks > 10){
				RF2UI_Control.instance().popup_control.SetPopupComplete(0);
				RF2UI_Control.instance().popup_control.ShowGeneralPopup(10122,RF2UI_Popup_Control.PopupType.PB_YESNO);
			}else{
				RF2UI_Control.instance().popup_control.ShowGeneralPopup(4,RF2UI_Popup_Control.PopupType.PB_YESNO);
			}
		}
			break;
		case "14_btn_complete":
		{
			btnComplete.collider.enabled =false;
			MakeDailyAlbumQuest(1);
		}
			break;
		}	
	}
	
	/// <summary>
	/// Resends the current dailyAlbumQuest with sendComplete 0, so OnMakeDailyReturn takes its
	/// non-reward branch and applies the returned bucks and coins directly.
	/// </summary>
	public void RenewBucks(){
		dailyAlbumQuest.sendComplete = 0;
		RF2UI_Control.instance().facebook_json.SetJsonData(6021,true,OnMakeDailyReturn);
	}
	
	/// <summary>
	/// Reuses the grid children that ShowPanel created, matching child i to dailyFish[i]; it needs
	/// ShowPanel to have run and the child order to match the fish order.
	/// </summary>
	public void RenewQuest(){
		for(int i=0; i<mGrid.transform.childCount; i++){
			GameObject go = mGrid.transform.GetChild(i).gameObject;
			go.GetComponent<DailyAlbumItem>().ChangeInfo(dailyAlbumQuest.dailyFish[i].fishID,dailyAlbumQuest.dailyFish[i].isCatch);
		}
		
		SetMissionInfo();
		
		m_bIsCheckTime = true;
		checkResetTime();
	}
	
	public void ShowPanel(){
		ShowCatchFish = false;
		DailyAlbumPanel.SetActive(true);
		// Loads one item prefab per quest fish under the grid; Reposition then lays them out.
		for(int i=0; i<dailyAlbumQuest.dailyFish.Length; i++){
			GameObject go = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/Map_Fish/", "DailyAlbum_Item" );
			go.transform.parent = mGrid.transform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			go.GetComponent<DailyAlbumItem>().SetInfo(dailyAlbumQuest.dailyFish[i].fishID,dailyAlbumQuest.dailyFish[i].isCatch);
		}
		
		mGrid.Reposition();
		
		SetMissionInfo();

		m_bIsCheckTime = true;
		checkResetTime();
	}
	
	public void SetMissionInfo(){
		//미션이 다 잡혔을 경우,
		if(dailyAlbumQuest.isComplete){
			sprMissionBg.color = Color.white;
			sprMissionIcon.spriteName = "mission_ico_com";
		}else{
			sprMissionBg.color = new Color(148.0f/255.0f,215.0f/255.0f,1.0f);
			sprMissionIcon.spriteName = "mission_ico_not";
		}
		
		//도전보상
		dailyAlbumQuest.totalCoinValue = 0;
		dailyAlbumQuest.totalTokenValue =0; 
		for(int i=0; i<dailyAlbumQuest.dailyFish.Length; i++){
			if(dailyAlbumQuest.dailyFish[i].rType == 900){
				dailyAlbumQuest.totalCoinValue += dailyAlbumQuest.dailyFish[i].rValue;
			}else if(dailyAlbumQuest.dailyFish[i].rType == 904){
				dailyAlbumQuest.totalTokenValue += dailyAlbumQuest.dailyFish[i].rValue;
			}	
		}
		goRewardIcon[0].SetActive(true);
		// Only the coin total is displayed, with the first reward icon.
		labRewardCount.text = dailyAlbumQuest.totalCoinValue.ToString();

		
		//Step수
		labMissionCount.text = "(" + dailyAlbumQuest.catchFishCount.ToString() + "/" + dailyAlbumQuest.dailyFish.Length.ToString()+")";
		
		// endCount is the number of completions left; 0 hides the complete button and shows
		// AllClear, and 3 shows "(1/3)".
		if(dailyAlbumQuest.endCount ==0){
			btnComplete.SetActive(false);
			AllClear.SetActive(true);
		}else{
			labCompletCount.text = "(" + (4-dailyAlbumQuest.endCount).ToString() + "/3)";
			btnComplete.SetActive(true);
			AllClear.SetActive(false);
			// The complete button is clickable and white only when all fish are caught; otherwise
			// it is gray with its collider off.
			if(dailyAlbumQuest.isComplete){
				btnComplete.collider.enabled = true;
				btnComplete.GetComponent<UISprite>().color = Color.white;
				btnComplete.GetComponent<UIButtonColor>().defaultColor = Color.white;
			}else{
				btnComplete.collider.enabled = false;
				btnComplete.GetComponent<UISprite>().color = Color.gray;
				btnComplete.GetComponent<UIButtonColor>().defaultColor = Color.gray;
			}
		}

	}
	
	public void checkResetTime(){
		// resetTime is in Unix epoch milliseconds, so it is compared with the current UTC time
		// converted the same way.
		long resetTime = dailyAlbumQuest.resetTime;
		TimeSpan timeSinceEpoch = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
		long currentTimeMilliSeconds = (long)timeSinceEpoch.TotalMilliseconds;
		
		long cSecs = resetTime - currentTimeMilliSeconds;
		
		// Once the reset time has passed, the timer is hidden, the gauge is emptied, only the free
		// renew button remains and per-frame checking stops.
		if (cSecs <= 0) {
			
			labTimer.gameObject.SetActive(false);
			sprGauge.fillAmount = 0.0f;
			
			btnFreeRenew.SetActive(true);
			btnBucksRenew.SetActive(false);
			m_bIsCheckTime = false;
		} else {
			
			string cStr = string.Empty;
			int dd = 0, dh = 0, dm = 0;
			
			if (cSecs >= 0) {
				var cSpan = TimeSpan.FromMilliseconds(cSecs);
				dd = cSpan.Hours;
				dh = cSpan.Minutes;
				dm = cSpan.Seconds;
 			}
			
			// Only minutes and seconds are formatted, for example 1,830,000 ms left shows "30:30".
			cStr = string.Format("{0:D2}:{1:D2}", dh, dm);
			// Under 3,000,000 ms left the free renew button is shown; otherwise the paid one is
			// shown.
			if(cSecs < 3000000){
				btnFreeRenew.SetActive(true);
				btnBucksRenew.SetActive(false);
			}else{
				btnFreeRenew.SetActive(false);
				btnBucksRenew.SetActive(true);
			}
			
			labTimer.text = cStr;
			// The gauge is the fraction of one hour left, so 1,800,000 ms fills it to 0.5.
			sprGauge.fillAmount = cSecs / 3600000f; // 1시간 : 3600000
			
			labTimer.gameObject.SetActive(true);
		}
	}
	
	public void CheckDailyAlbum(int fid){
		// A panel request (negative fid) shows the dim background only after the first check has
		// completed.
		if(isCheckDailyAlbum && fid < 0){
			backGround.SetActive(true);
		}
		
		// A non-negative fid marks a pending catch; CheckShowAlbum later turns it into a panel
		// request.
		if(fid >= 0){
			ShowCatchFish = true;
		}else{
			ShowCatchFish = false;
		}
		
		dailyAlbumCheckID = fid;		
		waitPacket = true;
		RF2UI_Control.instance().facebook_json.SetJsonData(6022,true,OnCheckReturn);
	}

	/// <summary>
	/// getReward is sent as sendComplete; 1 makes the reply show the coin reward popup.
	/// </summary>
	public void MakeDailyAlbumQuest(int getReward){
		if(dailyAlbumQuest == null)dailyAlbumQuest = new DailyAlbumData();
		System.Collections.ArrayList availableMap = new System.Collections.ArrayList();
		int MapCount = RF2UI_Control.instance().selectMapControl.MAX_STAGE;
		
		// Map IDs use stage i for mode 0 and 100+i for mode 1. Stage 0 always adds both modes,
		// stage 1 always adds mode 0, and every other case is added only when CheckOpenMap allows
		// it.
		for (int i = 0; i < MapCount; i++){
			if(i < 1){
				availableMap.Add(i);
				availableMap.Add(100+i);
			}else if(i == 1){
				availableMap.Add(i);
				if(RF2UI_Control.instance().CheckOpenMap(i, 1)){
					availableMap.Add(i+100);
				}
			}else{
				
				if(RF2UI_Control.instance().CheckOpenMap(i, 0)){
					availableMap.Add(i);
				}
				if(RF2UI_Control.instance().CheckOpenMap(i, 1)){
					availableMap.Add(i+100);
				}
			}
		}
		
		
		int uLvl = Player.Instance().Rank;
		
		// Rank is floored at 2 before it is turned into the grade point that limits the fish list.
		if (uLvl < 2) uLvl = 2;
		
		int maxGradeLv = Player.Instance().GetGradePoint(uLvl);
		System.Collections.ArrayList FishData = GlobalData.Instance().GetFishListDailyAlbum(maxGradeLv);
		
		

		System.Collections.ArrayList findAvailableFish = new System.Collections.ArrayList();
		
		int len =FishData.Count;
		int fish_id=0;
		int map_id=0;
		// A fish qualifies when it appears in at least one available map; the inner break stops it
		// from being added twice.
		for (int i = 0; i < len; i++) {
			fish_id = (int) FishData[i];
			for (int j = 0; j < availableMap.Count; j++){
				map_id = (int) availableMap[j];
				if(GlobalData.Instance().IsAppearFishInMap(fish_id, map_id)){
					findAvailableFish.Add(fish_id);
					break;
				}
			}
		}
		
		for (int i = 0; i < findAvailableFish.Count; i++) {
			fish_id = (int) findAvailableFish[i];
		}
		
		int rdm =0;		
		
		len = 3;
		// Three fish are drawn at random; each pick is removed from the list, so no fish repeats
		// in the quest.
		for (int i = 0; i < len; i++) {
			rdm =UnityEngine.Random.Range(0, findAvailableFish.Count);
			fish_id = (int) findAvailableFish[rdm];	
			global::FishData fishData = GlobalData.Instance().GetFishDataOriginal (fish_id);
			int rType = (int)fishData.dailyRType;
			int rValue = (int)fishData.dailyRValue;

			dailyAlbumQuest.dailyFish[i].SetFish(fish_id, rType, rValue, 0);
			dailyAlbumQuest.dailyFish[i].fishLevel = (int)fishData.level;
			findAvailableFish.RemoveAt(rdm);
		}
		
		// A new quest starts with no fish caught, which also turns the red dot off.
		dailyAlbumQuest.catchFishCount = 0;
		dailyAlbumQuest.isComplete = false;

		SetRedDot();
		
		dailyAlbumQuest.sendComplete = getReward;
		RF2UI_Control.instance().facebook_json.SetJsonData(6021,true,OnMakeDailyReturn);
	}
	
	public void OnMakeDailyReturn(string wwwdata){
		Result_6021 rValue = JsonFx.Json.JsonReader.Deserialize<Result_6021>(wwwdata);
		if(rValue.ret == 1){//OK
			Player pInfo = Player.Instance();
			// The returned balances are always stored as temporary values; they become the real
			// balances below only when no reward popup is shown.
			pInfo.GetTempBucks = rValue.data.bucks;
			pInfo.GetTempCoins = rValue.data.SC;

			dailyAlbumQuest.resetTime = rValue.data.resetTime;
			dailyAlbumQuest.endCount = rValue.data.remainComCount;

			
			// The first reply only marks the album as checked; later replies act only while the
			// panel is open.
			if(!isCheckDailyAlbum){
				isCheckDailyAlbum = true;
			}else{
				if(DailyAlbumPanel.activeSelf){
				if(dailyAlbumQuest.sendComplete == 1){
					RF2UI_Control.instance().popup_control.SetRewardPopupIcon(0);
					RF2UI_Control.instance().popup_control.SetRewardPopup_Value(dailyAlbumQuest.totalCoinValue.ToString());
					RF2UI_Control.instance().popup_control.ShowRewardPopup(true);
				}else{
					pInfo.Bucks = rValue.data.bucks;
					pInfo.Coins = rValue.data.SC;
				}
				
				RenewQuest();
				}
			}
		}else if(rValue.ret == 2 || rValue.ret == 3)
		{//errorBucks
				//do Nothing.
		}else{
			
			if(!isCheckDailyAlbum){
				PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT,PopupWindowUI.ButtonType.PB_OK,31);
			}else{
				RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,RF2UI_Popup_Control.PopupType.PB_OK);
			}
		}
		
		// Re-enables the renew buttons whatever the reply, undoing the collider disable done on
		// click.
		btnFreeRenew.collider.enabled =true;
		btnBucksRenew.collider.enabled =true;
	}
	
	public void OnCheckReturn(string wwwdata){			
		
		Result_6022 rValue = JsonFx.Json.JsonReader.Deserialize<Result_6022>(wwwdata);
		if(rValue.ret == 0 ){//Error
			if(!isCheckDailyAlbum){
				PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT,PopupWindowUI.ButtonType.PB_OK,31);
			}else{
				RF2UI_Control.instance().popup_control.ShowGeneralPopup(32,RF2UI_Popup_Control.PopupType.PB_OK);
			}
		}else if(rValue.ret == 1){//OK

			if(dailyAlbumQuest == null)dailyAlbumQuest = new DailyAlbumData();
			// All three slots are taken from the first album_list entry, each with its level
			// looked up from the original fish data.
			dailyAlbumQuest.dailyFish[0].SetFish(rValue.data.album_list[0].f_id1, rValue.data.album_list[0].f1_reType, rValue.data.album_list[0].f1_reValue,rValue.data.album_list[0].f_count1);
			FishData fishData1 = GlobalData.Instance().GetFishDataOriginal (rValue.data.album_list[0].f_id1);
			dailyAlbumQuest.dailyFish[0].fishLevel = (int)fishData1.level;
			
			dailyAlbumQuest.dailyFish[1].SetFish(rValue.data.album_list[0].f_id2, rValue.data.album_list[0].f2_reType, rValue.data.album_list[0].f2_reValue,rValue.data.album_list[0].f_count2);
			FishData fishData2 = GlobalData.Instance().GetFishDataOriginal (rValue.data.album_list[0].f_id2);
			dailyAlbumQuest.dailyFish[1].fishLevel = (int)fishData2.level;
			
			dailyAlbumQuest.dailyFish[2].SetFish(rValue.data.album_list[0].f_id3, rValue.data.album_list[0].f3_reType, rValue.data.album_list[0].f3_reValue,rValue.data.album_list[0].f_count3);
			FishData fishData3 = GlobalData.Instance().GetFishDataOriginal (rValue.data.album_list[0].f_id3);
			dailyAlbumQuest.dailyFish[2].fishLevel = (int)fishData3.level;
			
			dailyAlbumQuest.resetTime = rValue.data.album_list[0].resetTimer;
			dailyAlbumQuest.endDay = rValue.data.album_list[0].endDay;
			dailyAlbumQuest.endCount = rValue.data.album_list[0].endCount;
			
			// The quest counts as complete only if all three fish are caught; caught fish are
			// counted on the way.
			bool isComplete=true;
			dailyAlbumQuest.catchFishCount = 0;
			for(int i=0; i<3; i++){
				if(!dailyAlbumQuest.dailyFish[i].isCatch){
					isComplete = false;
				}else{
					dailyAlbumQuest.catchFishCount++;
				}
			}
			
			dailyAlbumQuest.isComplete = isComplete;	
			
			SetRedDot();
				
			if(!isCheckDailyAlbum){
				isCheckDailyAlbum = true;
			}else{
				// After the first check, a reply opens the panel only for a panel request
				// (negative check ID), not for a catch check.
				if(dailyAlbumCheckID<0)ShowPanel();
			}
			
			
		}else if(rValue.ret == 2){//Not Found
			// With no quest on the server, a new one is built locally and sent without a reward.
			MakeDailyAlbumQuest(0);
		}
		// Cleared on every reply, so the back key and IsActive stop reporting a pending request.
		waitPacket = false;
	}


	/// <summary>
	/// Matches by fish ID alone and returns true only for fish not yet caught; players below rank 2
	/// never get a match.
	/// </summary>
	public bool isDailyFish(int fishID, int fishLevel){

		if(Player.Instance().Rank < 2)return false;

		for(int i=0; i<dailyAlbumQuest.dailyFish.Length; i++){
			if(dailyAlbumQuest.dailyFish[i].fishID == fishID){
				if(!dailyAlbumQuest.dailyFish[i].isCatch){
					return true;
				}
			}
		}
		return false;
	}

	public void SetRedDot(){
		// The dot on root button 15 is visible exactly when the quest is complete.
		RF2UI_Control.instance().Root_Btn_grp [15].transform.FindChild("167_Dot").gameObject.SetActive(dailyAlbumQuest.isComplete);
	}


	public bool CheckBackKey(){
		// While a request is pending the back key is consumed and nothing closes.
		if(waitPacket)return true;
		if(DailyAlbumPanel.activeSelf){
			ClosePanel();
			return true;
		}
		return false;
	}
	
	public bool IsActive(){
		if(waitPacket || DailyAlbumPanel.activeSelf)return true;
		return false;
	}

	public bool CheckShowAlbum(){
		// A pending catch opens the album only in the battle scene, in the idle state, when quest
		// popups are allowed; the check is sent as a panel request.
		if(ShowCatchFish){
			if(GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle && StateManager.Instance() != null
			   && StateManager.Instance().gameState == eState.state_Idle && RF2UI_Control.instance().IsPossQeustCompletePop()){
				CheckDailyAlbum(-1);
				return true;
			}
		}	
		return false;
	}

	// in_game에서 열리기 위한 팝업 체크용.
	public bool ShowCatchFish = false;

	
	[HideInInspector]
	public bool waitPacket = false;
}
