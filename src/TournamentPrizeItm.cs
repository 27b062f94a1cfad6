using UnityEngine;

public class TournamentPrizeItm : MonoBehaviour {
	public UILabel	labRanking;
	public UILabel	labPrizeCount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Equal bounds show a single rank such as "4"; otherwise a range such as "4 ~ 10".
	/// </summary>
	public void SetPrizeInfo(int sRank, int eRank, int prizeCount) {
		if( sRank == eRank) {
			labRanking.text = eRank.ToString();
		}else {
			labRanking.text = sRank.ToString() + " ~ " + eRank.ToString();
		}
		// Prize count is shown as "X 5".
		labPrizeCount.text = "X "+prizeCount;
	}
}
