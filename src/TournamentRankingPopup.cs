/*
 * Fills the ranking popup from RF2UI_Control.TournamentRanking. It shows the player's own rank and
 * score, or a no-rank label, then either a scroll view of every rankList entry or an empty-ranking
 * label when the list has none. The scroll view fills its rows lazily through a callback that
 * passes each one to TournamentRakingItem.SetInfo.
 */
using UnityEngine;
using System;

public class TournamentRankingPopup : MonoBehaviour {
	public TournamentRakingItem[] rankingItem;
	public UILabel	labResultTxt;
	public UILabel	labEmptyRanking;
	public UILabel	labNoMyRank;

	public UILabel	labMyRank;
	public UILabel	labRanking;
	public UILabel	labRecord;

	public GameObject	goMyRankGrp;
	public UIDraggablePanel2 mScrollView;

	//-------------------------------------
	private bool m_bIsBigFish;
	/// <summary>
	/// Row count taken from rankList on each ShowPopup call and given to the scroll view as its
	/// item count.
	/// </summary>
	private int m_iTotalCount;
	private int m_iMyRanking;
	
	// Use this for initialization
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
	}
	
	//=====================================================================================
	public void ShowPopup() {
		//--------------------------------------------
		labResultTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(1);
		labEmptyRanking.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(11);
		labNoMyRank.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(14);

		labMyRank.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(7);

		m_iTotalCount = RF2UI_Control.instance().TournamentRanking.rankList.Count;
		m_bIsBigFish = false;
		int tType = RF2UI_Control.instance().CurrentTournament.tType;
		if (tType == 1) {
			// BIG FISH
			m_bIsBigFish = true;
		}
		
		// ユーザーのランキング
		string targetStr = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(8);
		m_iMyRanking = RF2UI_Control.instance().TournamentRanking.myRanking;
		// A positive rank shows the own-rank group with the number in place of '#'. Zero or less
		// hides the group and shows the no-rank label instead.
		if (m_iMyRanking > 0) {
			targetStr = targetStr.Replace("#", string.Empty + m_iMyRanking);
			labRanking.text = targetStr;
			
			float p = RF2UI_Control.instance().TournamentRanking.myScore;
			if (tType == 0) {
				// デカフィッシュでないなら整数だけを表示
				labRecord.text = string.Empty + (int)p;
			}else {
				// デカフィッシュは小数点以下2桁の KG で表示
				string str0 = string.Format("{0:f2}", p);
				labRecord.text = str0 + " KG";
			}
			goMyRankGrp.SetActive(true);
			labNoMyRank.gameObject.SetActive(false);
		}
		else {
			goMyRankGrp.SetActive(false);
			labNoMyRank.gameObject.SetActive(true);
		}
		
		this.gameObject.SetActive(true);

		if (m_iTotalCount > 0) {
			labEmptyRanking.gameObject.SetActive(false);
			mScrollView.gameObject.SetActive(true);

			// The callback reads rankList and m_bIsBigFish only when the scroll view asks for a
			// row, so it uses their values at that moment. Its index is zero-based, which matches
			// what SetInfo expects.
			mScrollView.Init(m_iTotalCount, delegate(UIListItem item, int index) {

				TournamentRakingItem itm = item.Target.GetComponent<TournamentRakingItem>();
				itm.SetInfo(index, RF2UI_Control.instance().TournamentRanking.rankList[index], m_bIsBigFish);
				return;
			});
			mScrollView.ResetPosition();		// リストの位置を戻す

		} else {
			labEmptyRanking.gameObject.SetActive(true);
			mScrollView.gameObject.SetActive(false);
		}
	}
}
