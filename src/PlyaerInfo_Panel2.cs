/*
 * Fills the player info panel once in Awake with the name, membership icon, rod, line and lure
 * stats, experience, rank name and level, and one trophy. Buttons close the panel or toggle the
 * status info box.
 */
using UnityEngine;


public class PlyaerInfo_Panel2 : MonoBehaviour {
	public GameObject[] Trophy_grp;

	public UILabel Rank_Label;
	public UILabel RankLV_Label;
	public UILabel playerSTR;
	public UILabel playerTEN;
	public UILabel playerLength;
	public UILabel playerName;
	public UISprite Player_Exp_bar;
	public UILabel EXP_Value;
	public UILabel TotalEXP_Value;

	public UILabel[] UI_FontText;
	public UILabel lengthFontText;

	public GameObject memberShipIcon;
	public GameObject statusInfo;
	public UILabel statusInfoLabel;

	RF2UI_Control mUiControl;

	void Awake(){
		mUiControl = RF2UI_Control.instance ();

		statusInfo.SetActive (false);

		// Each label i gets player info text i. Label 6 is then overwritten, so the array needs at
		// least seven entries.
		for (int i = 0; i < UI_FontText.Length;i++) {
			UI_FontText [i].text = mUiControl.m_UI_SystemFont.GetPlayerInfo (i);
		}

		UI_FontText [6].text = mUiControl.m_UI_SystemFont.GetPlayerInfo (19);

		lengthFontText.text = mUiControl.m_UI_SystemFont.GetBattle_Pause (4);
		statusInfoLabel.text = mUiControl.m_UI_SystemFont.GetPlayerInfo (21);

		initInfo ();
	}

	void SetPlayerInfoRankLabel(int lv, int fontKind)
	{
		RankLV_Label.text = lv.ToString ();
		Rank_Label.text =  mUiControl.m_SourceTextData.Get_RankName(lv-1);
	}

	void initInfo(){
		Player tPlayer = Player.Instance ();
		int level = tPlayer.Rank;

		playerName.text = GameMain.Instance ().NICKNAME;

		memberShipIcon.SetActive (Player.Instance().IsTotalVIP);

		playerSTR.text = tPlayer.GetSelectRodData ().power.ToString ();

		if (tPlayer.GetSelectLureData ().powerPlus != 0) {
			// NGUI color markup shows the lure bonus on a second line in a tinted color. It is
			// added only when the bonus is not zero.
			playerSTR.text += "\n[82b7d4](+" + tPlayer.GetSelectLureData ().powerPlus + ")[-]";
		}

		playerTEN.text = tPlayer.GetSelectLineData ().tension.ToString ();

		if (tPlayer.GetSelectLureData ().tensionPlus != 0) {
			playerTEN.text += "\n[82b7d4](+" + tPlayer.GetSelectLureData ().tensionPlus + ")[-]";
		}

		int lineLength = tPlayer.PlusLimit;
		playerLength.text = ((int)tPlayer.GetSelectLineData ().lineSnapDistance).ToString();
		if (lineLength > 0) {
			playerLength.text += "\n[82b7d4](+"+ lineLength +")[-]";
		}

		int tRank = 0;

		// Below 32 the bar shows current over next experience. From 32 up the bar is full and the
		// target shows "-".
		if (level < 32) {
			Player_Exp_bar.fillAmount = tPlayer.CurExp / tPlayer.NextExp;
			EXP_Value.text = ((int)tPlayer.CurExp)+"/" + (int)tPlayer.NextExp;
			TotalEXP_Value.text = ((int)tPlayer.TotalExp).ToString();
		} else {
			Player_Exp_bar.fillAmount = 1;
			EXP_Value.text = ((int)tPlayer.CurExp)+"/-";
			TotalEXP_Value.text = ((int)tPlayer.TotalExp).ToString();
		}
			
		// Five levels per trophy, capped at 7. For example level 12 gives 2, and level 40 gives 8,
		// which is capped to 7.
		tRank = level / 5;
		if (tRank >= 7) {
			tRank = 7;
		}

		// The stored rank is shown plus one, and Get_RankName receives lv-1, which is the stored
		// rank again.
		SetPlayerInfoRankLabel(level+1, tRank >= 6 ? 3 : tRank % 3);

		// Exactly one trophy, Trophy_grp[tRank], stays active. The array needs eight entries.
		for(int i =0; i<8; i++){
			if(tRank != i){
				Trophy_grp[i].SetActive(false);
			}else{
				Trophy_grp[i].SetActive(true);
			}
		}


	}

	public void PlayerInfoBtnClick(GameObject obj){

		switch(obj.name){

		case "2_xBtn_PlayerInfo":
			mUiControl.ClosePlayerInfo();
			break;
		}
	}

	void OnBtn(GameObject go){
		switch(go.name){
		case "StatusInfoBtn":
			statusInfo.SetActive(true);
			break;
		// Tapping the background closes the status info box that StatusInfoBtn opened.
		case "200_BackgroundWindow":
			statusInfo.SetActive(false);
			break;
		}
	}
}
