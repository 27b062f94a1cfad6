/*
 * Draws one fish entry of the daily album and lets the player travel to a map where it appears.
 * SetInfo sets the name, grade icons, caught state and go button, then loadFish puts the fish
 * model under FishPoint; ChangeInfo clears the old model first. isPossGo and OnClickGo both read
 * the fish's appear-map list, where a normal entry holds map value%100 and mode value/100, and
 * where a first entry of 99, 98 or 97 takes special branches.
 */
using UnityEngine;
using System.Collections;

public class DailyAlbumItem : MonoBehaviour {
	public UILabel labFishName;
	public UISprite sprGradeLow;
	public UISprite sprGradeHigh;
	public UISprite sprDash;
	public UISprite sprRareIcon;
	public GameObject btnGo;
	public GameObject goClear;
	public Transform FishPoint;
	
	private bool m_bIsCatch;
	private int m_iFishID;
	private int m_iLayer;
	
	void Start () {
	}
	
	void Update () {
	}
	
	public void SetInfo(int fishID, bool isCatch){
		m_iFishID = fishID;
		RawFishData fData = GlobalData.Instance().GetFishLoadPathFromID(fishID);
		m_bIsCatch = isCatch;
		labFishName.text = fData.Fishname;
		int fLevel = (int)fData.level;
		// Grade range is level-2 to level+2, or level-1 for level 6, clamped to 0..6; level 1
		// gives 0 to 3, and level 6 gives 5 to 6.
		int lowerIndex = fLevel - (fLevel==6?1:2);
		int upperIndex = fLevel + 2;
		
		if(lowerIndex < 0) lowerIndex = 0;
		if(upperIndex >6) upperIndex = 6;
		
		// IDs under 500 show the low-dash-high range; any other ID shows its own grade with the
		// rare icon.
		if(fishID < 500){
			sprGradeLow.spriteName = GlobalData.Instance().getGradeIconName(lowerIndex);
			sprGradeHigh.spriteName = GlobalData.Instance().getGradeIconName(upperIndex);
			sprGradeHigh.gameObject.SetActive(true);
			sprDash.gameObject.SetActive(true);
			sprRareIcon.gameObject.SetActive(false);
		}else{
			sprGradeLow.spriteName = GlobalData.Instance().getGradeIconName(fLevel);
			sprGradeHigh.gameObject.SetActive(false);
			sprDash.gameObject.SetActive(false);
			sprRareIcon.gameObject.SetActive(true);
		}
		
		if(isCatch){
			btnGo.SetActive(false);
			goClear.SetActive(true);
		}else{
			btnGo.SetActive(true);
			// An uncaught fish's go button is grayed and unclickable when isPossGo says travel is
			// not allowed.
			if(!isPossGo()){
				btnGo.collider.enabled =false;
				btnGo.GetComponent<UISprite>().color = Color.gray;
				btnGo.GetComponent<UIButtonColor>().defaultColor = Color.gray;
			}else{
				btnGo.collider.enabled =true;
				btnGo.GetComponent<UISprite>().color = Color.white;
				btnGo.GetComponent<UIButtonColor>().defaultColor = Color.white;
			}
			
			goClear.SetActive(false);
		}
		
		loadFish(fData);
	}
	
	public void ChangeInfo(int fishID, bool isCatch){
		// Removes the previous fish model so the new one does not stack on it under FishPoint.
		GotchaResultUI.ClearChild(FishPoint);
		SetInfo(fishID,isCatch);
	}
	
	public void loadFish(RawFishData fishData)
	{
		Transform target = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fish_prefab/",fishData.prefabPath).transform;
		target.GetChild(0).gameObject.GetComponent<Rigidbody>().useGravity = false;
		target.parent = FishPoint; 
		target.localPosition = fishData.fishAlbumPosition;
		target.localEulerAngles = fishData.fishAlbumRotation;
		Vector3 big = fishData.fishAlbumScale;
		// The album scale is reduced to 60% for this list.
		big *= 0.6f;
		target.localScale = big;
		target.gameObject.GetComponent<FishMaterial>().SetMatrialType(0);
		m_iLayer = FishPoint.gameObject.layer;
		
		target.gameObject.SetActive (true);
		// The layer is applied at the end of the frame through the coroutine, so the loaded model
		// takes FishPoint's layer.
		StartCoroutine(SetLayer());
	}
	
	IEnumerator SetLayer(){
			yield return new  WaitForEndOfFrame();
			NGUITools.SetLayer(FishPoint.gameObject, m_iLayer);
	}
	
	bool isPossGo(){
		// Travel is refused only in battle, and only by these rules; outside battle it is always
		// allowed.
		if(GameMain.Instance ().CurrentScene == GameMain.SceneNum.Battle){
			int curMap = RF2UI_Control.instance().selectMapControl.MapIndex;
			int curMode = RF2UI_Control.instance().selectMapControl.CURR_MODE;
			
			System.Collections.ArrayList tArr = GlobalData.Instance().GetFishAppearMap(m_iFishID);
			int[] mapInfos = new int[tArr.Count] ;
			tArr.CopyTo(mapInfos);
			
			// 99 always refuses, 98 refuses in mode 1, and 97 refuses in mode 0.
			if(mapInfos[0] == 99){
				return false;
			}else if(mapInfos[0] == 98){
				if(curMode ==1)return false;
			}else if(mapInfos[0] == 97){
				if(curMode == 0)return false;
			}else{
				int minfo=0;
				int winfo=0;
				for(int i=0; i<mapInfos.Length; i++){
					// An entry of 103 is map 3 in mode 1; travel is refused if any entry equals
					// the current map and mode.
					minfo = mapInfos[i]%100;
					winfo = mapInfos[i]/100;
					if(curMap == minfo && curMode == winfo){
						return false;
					}
				}
			}
		}
		return true;
	}
	
	public void OnClickGo(){
		System.Collections.ArrayList intList =  GlobalData.Instance().GetFishAppearMap(m_iFishID);
		
		int[] arrayInfos = new int[intList.Count] ;
		
		bool isEqual = false;
		int targetMapIndex = -1;
		int siteTargetMap = 0;
		int MapCount = RF2UI_Control.instance().selectMapControl.MAX_STAGE;
		intList.CopyTo(arrayInfos);
		
		// For 99, each stage is tried in mode 0 and then mode 1, and the first open one is chosen;
		// 98 tries only mode 1 and 97 only mode 0.
		if(arrayInfos[0] == 99){
			for(int i=0; i<MapCount; i++){
				targetMapIndex = i;
				
				siteTargetMap = 0;
				if(RF2UI_Control.instance().CheckOpenMap(targetMapIndex, siteTargetMap)){
					isEqual = true;
					break;
				}
				
				siteTargetMap = 1;
				if(RF2UI_Control.instance().CheckOpenMap(targetMapIndex, siteTargetMap)){
					isEqual = true;
					break;
				}
			}
		}else if(arrayInfos[0] == 98){
			for(int i=0; i<MapCount; i++){
				targetMapIndex = i;
				
				siteTargetMap = 1;
				if(RF2UI_Control.instance().CheckOpenMap(targetMapIndex, siteTargetMap)){
					isEqual = true;
					break;
				}
			}
		}else if(arrayInfos[0] == 97){
			for(int i=0; i<MapCount; i++){
				targetMapIndex = i;
				
				siteTargetMap = 0;
				if(RF2UI_Control.instance().CheckOpenMap(targetMapIndex, siteTargetMap)){
					isEqual = true;
					break;
				}
			}
		}else{
			//일반모드
			targetMapIndex = arrayInfos[0]%100;
			siteTargetMap = arrayInfos[0]/100;
			int t_targetMapIndex = 0;
			int t_siteTargetMap = 0;
			
			// The first open entry wins; with entries 2 and 105 where only the second is open, the
			// target is map 5 in mode 1.
			for(int i=0; i<arrayInfos.Length; i++){
				t_targetMapIndex = arrayInfos[i]%100;
				t_siteTargetMap = arrayInfos[i]/100;
				if(RF2UI_Control.instance().CheckOpenMap(t_targetMapIndex, t_siteTargetMap)){
					targetMapIndex =  t_targetMapIndex;
					siteTargetMap = t_siteTargetMap;
					isEqual = true;
					break;
				}	
			}
		}
		
		// If nothing open was found, the last tried map and mode, or for normal fish the first
		// entry, go to the tournament map check.
		if(isEqual){
			RF2UI_Control.instance().goDailyAlbumMap(targetMapIndex, siteTargetMap);
		}else{
			RF2UI_Control.instance().CheckOpenTournamentMap(targetMapIndex, siteTargetMap);
		}
	}
}
