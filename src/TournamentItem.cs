/*
 * Shows one tournament entry as a row in the schedule list. SetInfo takes the entry's list
 * position, kind, target fish, map, preformatted times and state, and sets the labels, colors,
 * grade icons and button availability. It then starts a coroutine that places the target fish
 * model under fishPoint. The stored position is read back on a button click, so that the entry
 * becomes the current tournament before any enter, ranking or prize request is sent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TournamentItem : MonoBehaviour
{
    public UILabel labLocalizeTargetFish;// 타겟 물고기 text
    public UILabel labLocalizeEnter;// [입장하기] text
	public UILabel labLocalizeRanking;// [순위표] text
    public UILabel labLocalizePrizeInfo;// [보상정보] text

	public UILabel labTournamentTitle;// 일반 토벌전
	public UILabel labTargetFishName;
	public UISprite sprFishGradeLow;
	public UISprite sprFishGradeHigh;
    public UISprite sprFishGradeDash;// 물고기 등급
    public UILabel labOpenTimeValue;// 시간
    public UILabel labCloseTimeValue;
    public UILabel labPlaceValue;

	public UISprite sprBg;
    public UISprite sprIcon;

    public UISprite sprIconNow;
    public UISprite sprTimeNow;

    public Transform fishPoint;
    public UISprite[] goButton;

	private int m_iTournamentIndex = 0;

    /// <summary>
    /// Localized captions are written once, when the component wakes; the numbers are keys into the
    /// tournament string table.
    /// </summary>
    void Awake()
    {
        // UI 폰트 연동.
        labLocalizeTargetFish.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(13);  // 13:타겟물고기
        labLocalizeEnter.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(2);       // 2:입장하기
        labLocalizeRanking.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(4);     // 4:순위표
        labLocalizePrizeInfo.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(9);   // 9:보상정보
    }

	void Start () {
	
	}

	void Update () {
	   
	}

	public void SetInfo(int tIndex, int kind, int fishID, int mapID, string sTime, string eTime, int tState)
	{
		// Kept so OnclickButton can look this entry up again in TournamentList.
		m_iTournamentIndex = tIndex;

		RawFishData tFishData =  GlobalData.Instance().GetFishLoadPathFromID(fishID);

        // State 2 (ended) is folded into 1, so ended rows and rows not yet started are drawn the
        // same way, with the light-blue background.
        if(tState == 2)
        {
            tState = 1;
        }

		if(tState == 0)
        {
			sprBg.color = Color.white;

            sprIconNow.gameObject.SetActive(true);
            sprTimeNow.gameObject.SetActive(true);

            labOpenTimeValue.text = sTime+"~"+eTime;
			labOpenTimeValue.gameObject.SetActive(true);
			labCloseTimeValue.gameObject.SetActive(false);
        }
        else
        {
            sprIconNow.gameObject.SetActive(false);
            sprTimeNow.gameObject.SetActive(false);
            
            labCloseTimeValue.text = sTime+"~"+eTime;
			labCloseTimeValue.gameObject.SetActive(true);
			labOpenTimeValue.gameObject.SetActive(false);

            // Any row that is not open gets its first button disabled and drawn at half alpha;
            // state 1 also disables the second.
            goButton[0].collider.enabled = false;
            goButton[0].alpha = 0.5f;

            if (tState == 1)
			{
				sprBg.color = new Color(174f/255f, 231f/255f, 1f);

                goButton[1].collider.enabled = false;
                goButton[1].alpha = 0.5f;
            }
			else
			{
				sprBg.color = new Color(186f/255f, 186f/255f, 186f/255f);
			}
        }

        // Only kinds 0 and 1 set the title, color and icon; any other kind leaves the prefab's
        // defaults.
        if(kind == 0)
        {
            labTournamentTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(5);
			labTournamentTitle.color = new Color(246f/255f, 232f/255f, 124f/255f);
            sprIcon.spriteName = "contest_ico_contm";
        }
        else if(kind == 1)
        {
            labTournamentTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(6);
			labTournamentTitle.color = new Color(246f/255f, 179f/255f, 127f/255f);
            sprIcon.spriteName = "contest_ico_contb";
        }

		int fishGrade = (int)tFishData.level;

		// Builds a grade window around the fish's grade, then clamps it to 0..6. Grade 3 gives
		// 1..5, grade 6 gives 5..8 clamped to 5..6, and grade 1 gives -1..3 clamped to 0..3.
		int wideFishGradeLow = fishGrade - (fishGrade == 6 ? 1 : 2);// 6등급인 경우를 제외하고 인덱스-2
		int wideFishGradeHigh = fishGrade + 2;// 인덱스+2

		if(wideFishGradeLow < 0)
		{
			wideFishGradeLow = 0;
		}
		if(wideFishGradeHigh > 6)
		{
			wideFishGradeHigh = 6;
		}

		// Fish IDs below 500 show the low–high range with a dash; others show the single exact
		// grade and hide the dash and the high icon.
		if(fishID < 500)
		{
			sprFishGradeLow.spriteName = GlobalData.Instance().getGradeIconName(wideFishGradeLow);
			sprFishGradeHigh.spriteName = GlobalData.Instance().getGradeIconName(wideFishGradeHigh);
            sprFishGradeHigh.gameObject.SetActive(true);
            sprFishGradeDash.gameObject.SetActive(true);
		}
		else
		{
            sprFishGradeLow.spriteName = GlobalData.Instance().getGradeIconName(fishGrade);
            sprFishGradeHigh.gameObject.SetActive(false);
            sprFishGradeDash.gameObject.SetActive(false);
		}

        labTargetFishName.text = tFishData.Fishname;
        labPlaceValue.text = RF2UI_Control.instance().m_SourceTextData.Get_MapNameOrg(mapID);

		// The model is built in a coroutine, so SetInfo returns before the fish exists.
		StartCoroutine(makeFish(fishID));
	}

	IEnumerator makeFish(int fishID)
    {
        // Loading waits until the end of the current frame before the prefab is instantiated.
        yield return new WaitForEndOfFrame();

		RawFishData tempFish = GlobalData.Instance().GetFishLoadPathFromID(fishID);

        Transform trf_TargetFish = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fish_prefab/", tempFish.prefabPath).transform;
        // Assumes the prefab's first child has a Rigidbody; gravity is turned off so the display
        // model stays where it is placed.
        trf_TargetFish.GetChild(0).gameObject.GetComponent<Rigidbody>().useGravity = false;

        // Parenting comes first, so the album position, rotation and scale that follow are
        // relative to fishPoint.
        trf_TargetFish.parent = fishPoint;
        trf_TargetFish.localPosition = tempFish.fishAlbumPosition;
        trf_TargetFish.localEulerAngles = tempFish.fishAlbumRotation;
        trf_TargetFish.localScale = tempFish.fishAlbumScale;
        GlobalData.Instance().SetLayerRecursively(trf_TargetFish.gameObject, LayerMask.NameToLayer("Item"));
        trf_TargetFish.gameObject.SetActive(true);
    }

	/// <summary>
	/// Only valid after OnclickButton has set CurrentTournament. If the open check passes, the
	/// manager sends the enter request.
	/// </summary>
	public void goTournamentMap()
	{
		int tMapID = RF2UI_Control.instance().CurrentTournament.tMap;
		if (RF2UI_Control.instance().CheckOpenTournamentMap(tMapID, 1) == true)
		{
			TournamentMgr.Instance.EnterTournament();
		}
	}

	public void OnclickButton(GameObject go)
	{
		// Runs for every click, whatever the button name, so even an unmatched name changes the
		// current tournament.
		RF2UI_Control.instance().CurrentTournament = RF2UI_Control.instance().TournamentList[m_iTournamentIndex];

		int tMapID = 0;

		switch(go.name)
		{
		case "10_BTN_GoFishing":
			goTournamentMap();
			break;

		case "10_BTN_ranking":
			tMapID = RF2UI_Control.instance().CurrentTournament.tMap;
			RF2UI_Control.instance().facebook_json.ReqTournamentRaking(tMapID, 0);
			break;

		case "10_BTN_reward":
			tMapID = RF2UI_Control.instance().CurrentTournament.tMap;
			RF2UI_Control.instance().facebook_json.ReqTournamentPrize(tMapID);
			break;
		}
	}
}
