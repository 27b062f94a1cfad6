/*
 * Fills one row of a tournament results list and sends ranking or prize requests for that
 * tournament when its buttons are clicked. SetInfo must run first: it stores the row's tournament
 * index and reads that entry from RF2UI_Control's TournamentResultList. It uses the entry's rank
 * and score to show either the player's rank and record or a no-ranking label. OnclickButton reads
 * the same index again to set CurrentTournament before sending a request.
 */
using UnityEngine;

public class TournamentResultItem : MonoBehaviour
{
	public UILabel labLocalizeResult;
	public UILabel labLocalizePrizeInfo;
	public UILabel labLocalizeMyRank;
	public UISprite sprIcon;
	public UILabel labTournamentTitle;
	public UILabel labTargetFishName;
	public UISprite sprTargetFishGrade;
	public UILabel labTimeValue;
	public UILabel labPlaceValue;
	public UILabel labMyRankingValue;
	public UILabel labMyRecordValue;
	public UILabel labNoRanking;
	public GameObject goDot;
	
	/// <summary>
	/// Index into TournamentResultList. SetInfo sets it, and OnclickButton reuses it, so a click
	/// before SetInfo uses entry 0.
	/// </summary>
	private int m_iTournamentIndex = 0;
	private TournamentData mTournamentData;
	
	// Use this for initialization
	void Awake()
	{
		// The fixed headings are localized once, when the object awakes, so SetInfo only fills the
		// values for each tournament.
		labLocalizeResult.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(1);
		labLocalizePrizeInfo.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(9);
		labLocalizeMyRank.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(7);
		labNoRanking.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(14);
	}
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	public void SetInfo(int tIndex, int kind, int fishID, int mapID, string sTime, string eTime)
	{
		m_iTournamentIndex = tIndex;
		mTournamentData = RF2UI_Control.instance().TournamentResultList[m_iTournamentIndex];
		int iMyRanking = mTournamentData.myRanking;
		
		string myRankValue = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(8);
		// A rank of 0 or less counts as unranked. Each "#" in localized text 8 is replaced by the
		// rank, for example 3.
		if(iMyRanking > 0)
		{
			myRankValue = myRankValue.Replace("#", iMyRanking.ToString());
			
			labMyRankingValue.text = myRankValue;
			float fMyScore = mTournamentData.myScore;
			if(kind == 0) // the biggest fish
			{
				// The cast truncates the score, so 12.7 shows as "12".
				labMyRecordValue.text = string.Empty + (int)fMyScore;
			}
			else // the heaviest fish
			{
				// "f2" keeps two decimals in the current culture, so 12.7 shows as "12.70 KG".
				string strMyScore = string.Format("{0:f2}", fMyScore);
				labMyRecordValue.text = strMyScore + " KG";
			}
			labNoRanking.gameObject.SetActive(false);
			goDot.SetActive(true);
		}
		else
		{
			labMyRankingValue.gameObject.SetActive(false);
			labMyRecordValue.gameObject.SetActive(false);
			goDot.SetActive(false);
			labNoRanking.gameObject.SetActive(true);
		}
		
		// A kind other than 0 or 1 leaves the title, its colour and the icon as they were.
		if(kind == 0)
		{
			labTournamentTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(5);
			labTournamentTitle.color = new Color(0.9647059f, 0.9098039f, 0.4862745f);
			sprIcon.spriteName = "contest_ico_contm";
		}
		else if(kind == 1)
		{
			labTournamentTitle.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(6);
			labTournamentTitle.color = new Color(0.9647059f, 0.7019608f, 0.49803922f);
			sprIcon.spriteName = "contest_ico_contb";
		}
		
		RawFishData Fish = GlobalData.Instance().GetFishLoadPathFromID(fishID);
		
		// targetFishGrade
		sprTargetFishGrade.spriteName = GlobalData.Instance().getGradeIconName((int)Fish.level);
		
		// targetFishName
		labTargetFishName.text = Fish.Fishname;
		
		labPlaceValue.text = RF2UI_Control.instance().m_SourceTextData.Get_MapNameOrg(mapID);
		
		labTimeValue.text = sTime + "~" + eTime;
	}
	
	public void OnclickButton(GameObject go)
	{
		// The stored row's entry becomes the current tournament before the request, so later
		// handlers can read it.
		RF2UI_Control.instance().CurrentTournament = RF2UI_Control.instance().TournamentResultList[m_iTournamentIndex];
		
		int iTMap = 0;
		// The button's GameObject name picks the request. Any other name only sets
		// CurrentTournament.
		switch(go.name)
		{
		case "10_BTN_ranking":
			iTMap = RF2UI_Control.instance().CurrentTournament.tMap;
			RF2UI_Control.instance().facebook_json.ReqTournamentRaking(iTMap, 1);
			break;
		case "10_BTN_reward":
			iTMap = RF2UI_Control.instance().CurrentTournament.tMap;
			RF2UI_Control.instance().facebook_json.ReqTournamentPrize(iTMap);
			break;
		}
	}
}
