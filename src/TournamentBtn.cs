/*
 * Fills one tournament button from a fish ID, map ID and time range, setting the grade sprite,
 * title, map name sprite and time label, and sends its clicks to OnClickTournament on the given
 * target object.
 */
using UnityEngine;

public class TournamentBtn : MonoBehaviour {
	public UISprite      sprGrade;
	public UILabel       labTitle;
	public UILabel       labTime;
	public UISprite      sprMapName;
	UIButtonMessage      bMsg;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetInfo(GameObject msgTarget, int kind, int fishID, int mapID, string sTime, string eTime){
		FishData fd = GlobalData.Instance().GetFishDataOriginal(fishID);
		
		string[] level_sName = {"246_0_E", "246_1_D", "246_2_C", "246_3_B", "246_4_A", "246_5_S", "246_6_SS"};
		// The fish level is cast to an int position in the seven grade sprite names, so it must
		// fall between 0 and 6.
		sprGrade.spriteName = level_sName[(int)fd.level];

		bMsg = transform.GetComponent<UIButtonMessage>();
		bMsg.target = msgTarget;
		// UIButtonMessage delivers the click to msgTarget by this method name.
		bMsg.functionName = "OnClickTournament";

		labTitle.text = RF2UI_Control.instance ().m_UI_SystemFont.getFishName(fishID);
		sprMapName.spriteName = "map_name" + mapID;
		labTime.text = sTime + " ~ " + eTime;
	}
}
