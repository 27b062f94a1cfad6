/*
 * Sets five labels from the text tables of the RF2UI_Control singleton. Start and Update are
 * empty, so only ChangeLange_RetriveTension writes them.
 */
using UnityEngine;

public class RetriveTension : MonoBehaviour {
	public UILabel Label_Retrive;
	public UILabel Label_LureProtected;
	public UILabel Label_LureLost;
	public UILabel Label_PowerUp;
	public UILabel Label_Strength;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeLange_RetriveTension (){
		Label_Retrive.text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(1);
		Label_LureProtected.text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(2);
		Label_LureLost.text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(3);
		// Strength and PowerUp read player-info entries 4 and 8, not the battle-pause table used
		// above.
		Label_Strength.text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(4);
		Label_PowerUp.text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(8);
	}
}
