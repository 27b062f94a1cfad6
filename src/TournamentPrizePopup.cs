/*
 * Lays out the prize table from RF2UI_Control.TournamentPrizeList and then shows the popup. The
 * list's last entry is the default prize for ranks not covered by the others.
 */
using UnityEngine;

public class TournamentPrizePopup : MonoBehaviour {
	public TournamentPrizeItm[]	prizeItem;

	public UILabel		labPrizeTxt;
	public UILabel		labDefaultPrizeTxt;
	public UILabel		labDefaultPrizeCount;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//=====================================================================================
	public void ShowPopup() {
		labPrizeTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(9);

		int maxItmCount = prizeItem.Length;
		int realItmCount = RF2UI_Control.instance().TournamentPrizeList.Count - 1;	// デフォルトの景品を除く
		int sRank = 1;
		int eRank = 0;
		// Each entry's rRank ends a range that starts just after the previous one, so rRank 1, 3
		// and 10 give "1", "2 ~ 3" and "4 ~ 10". Slots beyond the ranged entries are hidden.
		for(int k=0; k < maxItmCount; k++) {
			if(k >= realItmCount) {
				prizeItem[k].gameObject.SetActive(false);
			}else {
				prizeItem[k].gameObject.SetActive(true);
				eRank = RF2UI_Control.instance().TournamentPrizeList[k].rRank;
				prizeItem[k].SetPrizeInfo(sRank, eRank, RF2UI_Control.instance().TournamentPrizeList[k].rReward);
				sRank = eRank + 1;
			}
		}
		
		labDefaultPrizeTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetLang_Tournament(10);
		labDefaultPrizeCount.text = "X "+RF2UI_Control.instance().TournamentPrizeList[realItmCount].rReward;

		this.gameObject.SetActive(true);
	}
}
