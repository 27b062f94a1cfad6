/*
 * Fills the player's own tournament summary from RF2UI_Control's current tournament and shows it.
 * The rank line comes from a '#' template, then the score, then an up or down arrow compared with
 * Player's earlier ranking. A rank of zero or less shows dashes and hides both arrows.
 */
using UnityEngine;

public class TournamentMyRecord : MonoBehaviour {
	public UILabel	labMyRank;
	public UILabel	labRanking;
	public UILabel	labRecord;

	public GameObject	rank_up_arrow;
	public GameObject	rank_down_arrow;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showInfo() {
		int tType = RF2UI_Control.instance().CurrentTournament.tType;
		labMyRank.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(7);
		string targetStr = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(8);
		int rank = RF2UI_Control.instance().CurrentTournament.myRanking;

		// Only a positive rank counts as ranked, and the number replaces the template's '#'.
		if (rank > 0) {
			targetStr = targetStr.Replace("#", string.Empty + rank);
			labRanking.text = targetStr;
			
			float p = RF2UI_Control.instance().CurrentTournament.myScore;
			if (tType == 0) {
				// デカフィッシュでないなら整数だけを表示
				labRecord.text = string.Empty + (int)p;
			}else {
				// デカフィッシュは小数点以下2桁の KG で表示
				string str0 = string.Format("{0:f2}", p);
				labRecord.text = str0 + " KG";
			}

			Player ply = Player.Instance();
			// A lower number is a better place, so going from 5 to 8 shows the down arrow and
			// going from 8 to 5 shows the up arrow. An earlier ranking of 0, or one that has not
			// changed, shows neither arrow.
			if(ply.BeforeTournamentRanking == 0 || ply.BeforeTournamentRanking == rank)
			{
				rank_up_arrow.SetActive(false);
				rank_down_arrow.SetActive(false);
			}
			else if (rank > ply.BeforeTournamentRanking)	//昇順の場合
			{
				rank_up_arrow.SetActive(false);
				rank_down_arrow.SetActive(true);
			}
			else
			{
				rank_up_arrow.SetActive(true);
				rank_down_arrow.SetActive(false);
			}
		}
		else {
			// ランキング対象でない場合
			labRanking.text = " - ";
			labRecord.text = " ---";

			rank_up_arrow.SetActive(false);
			rank_down_arrow.SetActive(false);
		}
		this.gameObject.SetActive(true);
	}
}
