/*
 * Draws one ranking row from a zero-based position and a RankData. It sets the colour and crown by
 * place, the one-based rank text, the name, the score formatted by tournament type, and a flag
 * sprite named from the country.
 */
using UnityEngine;

public class TournamentRakingItem : MonoBehaviour {
	public UILabel	labRank;
	public UISprite	sprFlags;
	public UILabel	labName;
	public UILabel	labScore;
	public GameObject	goCrown;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// ranking 0 ベースのランキング
	public void SetInfo(int ranking, RankData rData, bool isBigFish) {
		Color col;
		// Position 0 is first place, with a crown and gold text; positions 1 and 2 are white, and
		// 3 onward are light blue. The rank, name and score labels all share that colour.
		if (ranking == 0) {
			// トロフィーアリ
			goCrown.SetActive(true);
			col = new Color(253.0f/255.0f, 232.0f/255.0f, 71.0f/255.0f, 1.0f);	//1位、フィッシャーマン金色
		}
		else if (ranking < 3) {
			// トロフィーなし
			goCrown.SetActive(false);
			col = Color.white;	// 2 - 3位、白
		}
		else {
			// トロフィーなし
			goCrown.SetActive(false);
			col = new Color(138.0f/255.0f, 232.0f/255.0f, 1.0f, 1.0f);		// それ以降、ライトブルー
		}

		labRank.color = col;
		labName.color = col;
		labScore.color = col;
		
		labRank.text = (ranking+1).ToString();
		labName.text = rData.userName;
		if (isBigFish) {
			// デカフィッシュは小数点以下2桁の KG で表示
			string str0 = string.Format("{0:f2}", rData.score);
			labScore.text = str0 + " KG";
		}else{
			labScore.text = string.Empty + (int)rData.score;
		}

		// プレイヤーの国
		sprFlags.spriteName = RF2UI_Control.instance().m_UI_SystemFont.GetAlpha2Code(rData.country);
	}
}
