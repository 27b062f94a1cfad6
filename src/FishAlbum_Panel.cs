/*
 * Shows one fish at a time from the album: its name, best weight, grade, habitat, catch mission
 * and reward, a loaded 3D model, and the player's place in that fish's ranking. InitFishAlbum
 * fills the scroll list through a per-item callback and then calls SelectItem(0), which refreshes
 * every label, asks RF2UI_Control for the ranking, and swaps the displayed model. SetFishRankInfo
 * later shows the ranking block, and GetReward refreshes the mission and list items after a
 * reward. The current index and fish id are shared between selection, reward and ranking calls,
 * and the static Instance is valid only between Awake and OnDestroy.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FishAlbum_Panel : MonoBehaviour
{
	public UILabel labFishName;
	public UILabel labPageValue;
	public UILabel labMission;
	public UISprite btnReward;
	public GameObject[] goRewardIcons;
	public UILabel labRewardValue;

	public UILabel labBestTxt;
	public UILabel labGradeTxt;
	public UILabel labWeightTxt;
	public UILabel labWeightValue;
	public UILabel labHabitatTxt;
	public UILabel[] labHabitatValue;
	public UILabel labListTxt;

	public UISprite sprGrade;
	public GameObject goRareIcon;
	public GameObject goBigIcon;

	public GameObject FishPoint;

	/// <summary>
	/// Mission template cached in Awake; SetMissionInfo fills its "##" and "@@" placeholders.
	/// </summary>
	string strMission;

	/// <summary>
	/// Index into the fish list of the shown fish, or -1 before the first selection.
	/// </summary>
	int m_iCurrentIndex;
	int m_iCurrentFishID;

	Transform trf_FishAlbum;

	public UIDraggablePanel2 mScrollView;

	public GameObject goRanking;
	public GameObject goMyRanking;

	public UILabel labRankingTxt;

	public UILabel labMyRanking;
	/// <summary>
	/// Template whose "#" is replaced by the one-based rank in SetFishRankInfo.
	/// </summary>
	string strMyRanking;

	/// <summary>
	/// Zero-based position of the player's nickname in the ranking list, or -1 when it is not
	/// there.
	/// </summary>
	int m_iMyRanking;

	List<Result_6006.Result_6006_Data> rank_list;

	private static FishAlbum_Panel instance;

	[HideInInspector]
	public AlbumRankPopup rankingPopupScript;

	public static FishAlbum_Panel Instance
	{
		get {
			return instance;
		}
	}

	/// <summary>
	/// Localized texts are read once here, so they do not follow a language change made while the
	/// panel exists.
	/// </summary>
	void Awake()
	{
		labBestTxt.text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (8);
		labGradeTxt.text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (5);
		labWeightTxt.text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (6);
		labHabitatTxt.text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (10);
		labListTxt.text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (11);

		labRankingTxt.text = RF2UI_Control.instance ().m_UI_SystemFont.GetLang_Tournament (4);

		strMission = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (12);

		strMyRanking = RF2UI_Control.instance ().m_UI_SystemFont.GetLang_Tournament (7) + " " + RF2UI_Control.instance ().m_UI_SystemFont.GetLang_Tournament (8);

		// Instance is set only after every label is filled, and OnDestroy sets it back to null.
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void InitFishAlbum()
	{

		int tCount = GlobalData.Instance ().fishObjectList2.Length;

		Player tPlayer = Player.Instance ();

		// -1 makes sure the SelectItem(0) call at the end is not skipped by its "same index" early
		// return.
		m_iCurrentIndex = -1;

		int tCatchCount = 0;
		int tGoalCount = 0;

		// The callback runs for each list item as it is filled. It reads m_iCurrentIndex when it
		// runs, not when it is created, so it sees any later selection, and the two counters are
		// simply overwritten for each item.
		mScrollView.Init (tCount, delegate (UIListItem item, int index) {

			AlbumItem tAlbumItem = item.Target.GetComponent<AlbumItem> ();

			RawFishData tRawFishData = GlobalData.Instance ().GetFishDataFromIndex(index);

            AlbumQuestData tAlbumQuestData = tPlayer.AlbumQuestInfo.getQuestDataFromID ((int)tRawFishData.id);

			tCatchCount = tAlbumQuestData.f_count;

			tGoalCount = tAlbumQuestData.fGoal;


			tAlbumItem.ChangeInfo(index, tRawFishData, tCatchCount, tGoalCount, GetComponent<FishAlbum_Panel>(), m_iCurrentIndex);
		});


		SelectItem (0);
	}

	public void SetMissionInfo(int rewardId, int rewardValue, int catchCount, int missionCount)
	{
		// Example: with 3 caught and a goal of 5, "##" becomes "3" and "@@" becomes "5".
		string str = strMission.Replace("##", catchCount.ToString());
		str = str.Replace ("@@", missionCount.ToString ());

		labMission.text = str;

		// The button is clickable only when the goal is reached. At 3 of 5 it turns gray and its
		// collider is disabled, so taps do not reach OnClickReward.
		if (catchCount >= missionCount) {
			btnReward.color = Color.white;

			btnReward.GetComponent<UIButtonColor> ().defaultColor = Color.white;

			btnReward.collider.enabled = true;
		} else {
			btnReward.color = Color.gray;

			btnReward.GetComponent<UIButtonColor> ().defaultColor = Color.gray;

			btnReward.collider.enabled = false;
		}

		// Only the icon whose index equals rewardId is shown, so a rewardId outside the array
		// hides all of them.
		for (int i = 0; i < goRewardIcons.Length; i++) {
			if (i == rewardId) {
				goRewardIcons [i].SetActive (true);
			} else {
				goRewardIcons [i].SetActive (false);
			}
		}

		labRewardValue.text = rewardValue.ToString();
	}

	public void SelectItem(int index)
	{
		if (m_iCurrentIndex == index) {
			return;
		}

		// Every direct child of the scroll view must carry an AlbumItem, because each one is told
		// which index is now selected.
		int tCount = mScrollView.transform.childCount;

		for(int i = 0 ; i < tCount;i++){
			mScrollView.transform.GetChild(i).GetComponent<AlbumItem>().SelectedItem(index);
		}

		// Both icons are hidden first, and the rare icon is turned on again below only for ids 500
		// and up.
		goBigIcon.SetActive (false);
		goRareIcon.SetActive (false);

		m_iCurrentIndex = index;


		float tSaveBesSize = 0.0f;
		string tFishNameStr = "FS_";

		tSaveBesSize = Player.Instance ().FishTanks.GetBesFishSize (m_iCurrentIndex);

		RawFishData tRawFishData = GlobalData.Instance ().GetFishDataFromIndex (m_iCurrentIndex);

		m_iCurrentFishID = (int)tRawFishData.id;

		AlbumQuestData tAlbumQuestData = Player.Instance().AlbumQuestInfo.getQuestDataFromID((int)tRawFishData.id);

		int tCatchCount = tAlbumQuestData.f_count;
		int tGoalCount = tAlbumQuestData.fGoal;

		string fishName;
		int grade;

		// A grade icon appears only for fish caught at least once. The name is shown either way.
		if (tCatchCount > 0) {
			fishName = tRawFishData.Fishname;

			grade = GlobalData.Instance ().GetGrade (tSaveBesSize, tRawFishData.baseSize, (int)tRawFishData.level);

			sprGrade.spriteName = GlobalData.Instance ().getGradeIconName (grade);

			sprGrade.gameObject.SetActive (true);
		} else {
			fishName = tRawFishData.Fishname;

			grade = -1;

			sprGrade.gameObject.SetActive (false);
		}

		// The ranking block stays hidden until SetFishRankInfo turns it on for the new fish.
		goRanking.SetActive (false);

		RF2UI_Control.instance ().SendFishAlbumRank((int)tRawFishData.id,tSaveBesSize);

		labFishName.text = fishName;
		// Two decimals plus the unit, for example a best size of 12.345 shows as "12.35 " followed
		// by the unit text.
		labWeightValue.text = string.Format("{0:f2} " + RF2UI_Control.instance ().m_SourceTextData.GetLbs(),tSaveBesSize);
		// One-based page, for example index 0 of 40 fish shows "1/40".
		labPageValue.text = (m_iCurrentIndex+1).ToString() + "/" + GlobalData.Instance ().fishObjectList2.Length.ToString ();

		// Ids 500–699 get "con_rare", ids 700 and above get "con_boss", and lower ids keep the
		// icon hidden.
		if (tRawFishData.id >= 500) {
			if (tRawFishData.id < 700) {
				goRareIcon.GetComponent<UISprite> ().spriteName = "con_rare";
			} else {
				goRareIcon.GetComponent<UISprite> ().spriteName = "con_boss";
			}

			goRareIcon.SetActive (true);
		}

		SetMissionInfo (tAlbumQuestData.rewardId, tAlbumQuestData.rewardValue, tCatchCount, tGoalCount);

		string[] appearPlace = GlobalData.Instance ().GetFishAppearPlaces ((int)tRawFishData.id);
		// The places array must hold at least two entries, since both habitat labels read from it.
		labHabitatValue [0].text = appearPlace [0];
		labHabitatValue [1].text = appearPlace [1];

		// The previous fish model is destroyed before the new one is loaded, so only one model
		// sits under FishPoint.
		if (trf_FishAlbum != null) {
			
			try {
				Destroy (trf_FishAlbum.gameObject);
				trf_FishAlbum = null;
			} catch {

			}
		}

		tFishNameStr += tRawFishData.id.ToString("000");

		RawFishData LoadFishData = GlobalData.Instance().GetFishLoadPathFromID((int)tRawFishData.id);

		// The model is placed with the position, rotation and scale stored for album display.
		// Gravity is turned off so it does not fall out of that pose.
		trf_FishAlbum = AssetBundleMgr.LoadABPrefab ("Assets/AB_Prefab/Fish_prefab/",LoadFishData.prefabPath).transform;
		trf_FishAlbum.GetChild (0).gameObject.GetComponent<Rigidbody>().useGravity = false;

		trf_FishAlbum.parent = FishPoint.transform.GetChild (0).GetChild (0);
		trf_FishAlbum.localPosition = LoadFishData.fishAlbumPosition;

		trf_FishAlbum.localEulerAngles = LoadFishData.fishAlbumRotation;
		trf_FishAlbum.localScale = LoadFishData.fishAlbumScale;

		trf_FishAlbum.GetChild (0).gameObject.GetComponent<Rigidbody>().useGravity = false;

		trf_FishAlbum.gameObject.SetActive (true);

		// Material type 0 is used for caught fish and 2 for uncaught ones.
		if (tCatchCount > 0) {
			trf_FishAlbum.gameObject.GetComponent<FishMaterial> ().SetMatrialType (0);
		}else{
			trf_FishAlbum.gameObject.GetComponent<FishMaterial> ().SetMatrialType (2);
		}

		// The layer is changed one frame end later. StopAllCoroutines in SetFishRankInfo also
		// cancels this call if it has not run yet.
		StartCoroutine(ChangeLayer());
	}

	IEnumerator ChangeLayer(){
		yield return new WaitForEndOfFrame();
		SetLayerRecursively(trf_FishAlbum.gameObject, LayerMask.NameToLayer("Item"));

	}

	/// <summary>
	/// Depth-first, this sets the layer on the object and on every descendant.
	/// </summary>
	void SetLayerRecursively(GameObject obj, int newLayer)
	{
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

	/// <summary>
	/// The mission area is refreshed only when the rewarded fish is the one on screen, while every
	/// list item gets the new counts.
	/// </summary>
	public void GetReward(int fID, int rewardItemIndex)
	{
		AlbumQuestData tAlbumQuestData = Player.Instance().AlbumQuestInfo.getQuestDataFromID(fID);

		int tCatchCount = tAlbumQuestData.f_count;
		int tGoalCount = tAlbumQuestData.fGoal;

		if (rewardItemIndex == m_iCurrentIndex) {
			SetMissionInfo (tAlbumQuestData.rewardId, tAlbumQuestData.rewardValue, tCatchCount, tGoalCount);
		}

		int tCount = mScrollView.transform.childCount;

		for(int i = 0 ; i < tCount;i++){
			mScrollView.transform.GetChild(i).GetComponent<AlbumItem>().GerReward(rewardItemIndex, tCatchCount, tGoalCount, m_iCurrentIndex);
		}
	}
		
	public void OnClickClose()
	{
		RF2UI_Control.instance ().CheckBackKeyFishAlbum ();
	}

	public void OnClickReward()
	{
		// Uses the id and index saved by the last SelectItem.
		RF2UI_Control.instance ().facebook_json.SendDoneAlbumQuest(m_iCurrentFishID, m_iCurrentIndex);
	}

	/// <summary>
	/// The popup is placed under the popup root at local origin and unit scale. It gets
	/// m_iMyRanking, which may be -1.
	/// </summary>
	public void OnClickRanking()
	{
		GameObject goAlbumRankPopup = AssetBundleMgr.LoadABPrefab ("Assets/AB_Prefab/Popup2/", "AlbumRank");
		goAlbumRankPopup.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;
		goAlbumRankPopup.transform.localPosition = Vector3.zero;
		goAlbumRankPopup.transform.localScale = Vector3.one;

		rankingPopupScript = goAlbumRankPopup.GetComponent<AlbumRankPopup>();

		rankingPopupScript.ShowRanking (m_iMyRanking);
	}

	public void SetFishRankInfo()
	{
		if(RF2UI_Control.instance ().AlbumRankingList == null){ // 랭킹 가져오지 못함!
			return;
		}


		string mynick = GameMain.Instance ().NICKNAME;
			
		// FindIndex gives -1 when no entry's firstname equals the nickname, and the rank line is
		// then hidden.
		int rankNum = RF2UI_Control.instance ().AlbumRankingList.FindIndex(x => x.firstname.Equals(mynick));

		m_iMyRanking = rankNum;

		StopAllCoroutines ();

		goRanking.SetActive (true);

		if(m_iMyRanking >= 0)
		{
			goMyRanking.SetActive(true);
			// Example: list index 0 is shown as rank "1".
			labMyRanking.text = strMyRanking.Replace ("#", (m_iMyRanking + 1).ToString ());
		}else{
			goMyRanking.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the album quest dot if any quest has reached its goal. It stops at the first such
	/// quest, and an empty list gives false.
	/// </summary>
	public void CheckIsExistComplete()
	{
		Player tPlayer = Player.Instance();

		int tCount = tPlayer.AlbumQuestInfo.QuestList.Count;

		int tGoalCount = 0;
		int tCatchCount = 0;

		bool tResult = false;

		for(int i = 0; i < tCount; i++){
			tGoalCount = tPlayer.AlbumQuestInfo.QuestList[i].fGoal;

			tCatchCount = tPlayer.AlbumQuestInfo.QuestList[i].f_count;

			if(tCatchCount >= tGoalCount){
				tResult = true;
				break;
			}
		}

		RF2UI_Control.instance ().facebook_json.mFriendEvent.SetAlbumQuestDot (tResult);
	}
}
