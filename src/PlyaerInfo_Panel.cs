/*
 * Handles the player info buttons: one opens the Google Play popup, the other starts sign-in
 * display.
 */
using UnityEngine;

public class PlyaerInfo_Panel : MonoBehaviour {

	public UILabel[] UI_FontText;
	
	public Class_PlayerInfo_grp PlayerInfo_grp=null;
	public UIButtonMessage[] btn_message=null;

	public GameObject gameCenter;

	public GameObject googlePlayPlayerInfo;
	public GameObject googlePlaySignIn;

	public GameObject loadingReel;

	int gpgsProgress;
//==============================================================================
// public method
//==============================================================================	
	
	void Awake () {

	}

	public void PlayerInfoBtnClick(GameObject obj){
		switch(obj.name){
		case "Google_GameCenter_btn":

			RF2UI_Control.instance().popup_control.ShowGooglePlayPopUp();
			break;

		case "Google_SignInBTN":
			// Sign-in acts only while gpgsProgress is 0. Setting it to 1 makes later taps do
			// nothing, since nothing in this class sets it back.
			if(gpgsProgress == 0){
				googlePlaySignIn.SetActive(false);
				loadingReel.SetActive(true);
				gpgsProgress = 1;
			}break;
		}
	}

}
