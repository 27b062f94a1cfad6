/*
 * Plays the map-opened popup. ShowPopup fills in the mode, thumbnail and map name, hides the
 * window, and starts the scale tween with an effect sprite and a sound. FinishScale then shows the
 * window and starts the alpha tween, and FinishAlpha hides the effect sprite. OnClickClose resets
 * both tweens and hides the popup.
 */
using UnityEngine;

public class OpenMapPopup : MonoBehaviour {

	public TweenScale TS_start;
	public TweenAlpha TA_start;
	public GameObject objMapOpenWindow;
	public UISprite sprStartEff;

	public UISprite sprMapThumnail;
	public UILabel labMode;
	public UISprite sprModeIcon;
	public UILabel labMapName;

	private bool m_bIsLvOpen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowPopup(bool isLvOpen, int mapIndex) {
		m_bIsLvOpen = isLvOpen;

		gameObject.SetActive(true);

		objMapOpenWindow.gameObject.SetActive(false);

		//DayNight
		int nMode = GlobalData.Instance().IsDayMode (mapIndex) ? 0 : 1;
		
		//0:day, 1:night
		mapIndex = GlobalData.Instance().GetMapIDNoneMode(mapIndex);
		
		// The day or night mode was read from the original index before it was replaced by its
		// mode-free id, and that id is what the thumbnail and the name use.
		sprMapThumnail.spriteName = "stage_0"+mapIndex;
		labMode.text = RF2UI_Control.instance().m_SourceTextData.GetModeName(nMode);
		labMapName.text = "< "+RF2UI_Control.instance().m_SourceTextData.Get_MapNameOrg(mapIndex)+" >";
		if(nMode == 0) sprModeIcon.spriteName = "sun_con";
		else sprModeIcon.spriteName = "moon_con";

		TS_start.ResetToBeginning();
		sprStartEff.gameObject.SetActive(true);
		TS_start.PlayForward();

		SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.Reward, false);
	}

	public void FinishScale() {
		TA_start.ResetToBeginning();
		TA_start.PlayForward();

		objMapOpenWindow.gameObject.SetActive(true);
	}

	public void FinishAlpha() {
		sprStartEff.gameObject.SetActive(false);
	}

	public void OnClickClose() {
		TS_start.ResetToBeginning();
		TA_start.ResetToBeginning();

		gameObject.SetActive(false);

		// Only a popup shown with isLvOpen true reports its closing to the popup control.
		if(m_bIsLvOpen) {
			RF2UI_Control.instance().popup_control.CloseOpenMapPopup();
		}
	}
}
