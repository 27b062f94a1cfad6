/*
 * Shows a popup that compares the current and next upgrade level, value and cost, then reports the
 * player's choice. ShowPopup fills the labels, saves the rod and bucks flags, and plays the scale
 * tween. OnClickButton passes those saved flags back to popup_control and then destroys the popup.
 */
using UnityEngine;

public class UpgradePanel : MonoBehaviour {
	
	public UILabel labCost;
	public UILabel[] labStrTen;
	public UILabel[] labLevel;
	public UILabel[] labValue;
	
	public UISprite sprCoinCon;
	public UISprite sprBucksCon;
	public TweenScale ts;
	
	/// <summary>
	/// These keep ShowPopup's arguments until a button is clicked. They are false if no ShowPopup
	/// call came first.
	/// </summary>
	bool isRodUp;
	bool isBucksUp;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ShowPopup(int currnetLv, int currentVal, int nextVal, int costValue, bool isRod, bool isBucks)
	{
		isRodUp = isRod;
		isBucksUp = isBucks;
		
		// currnetLv is zero-based, so level 0 shows as 1 and the next level as 2.
		labLevel[0].text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank(1) + " " + (currnetLv + 1).ToString();
		labLevel[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank(1) + " " + (currnetLv + 2).ToString();
		
		labValue[0].text = currentVal.ToString();
		labValue[1].text = nextVal.ToString();
		
		if(isRod == true)
		{
			string str = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(4);
			
			labStrTen[0].text = str;
			labStrTen[1].text = str;
		}
		else
		{
			string str = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(5);
			
			labStrTen[0].text = str;
			labStrTen[1].text = str;
		}
		
		labCost.text = costValue.ToString();
		
		if(isBucks == true)
		{
			sprCoinCon.gameObject.SetActive(false);
			sprBucksCon.gameObject.SetActive(true);
		}
		else
		{
			sprCoinCon.gameObject.SetActive(true);
			sprBucksCon.gameObject.SetActive(false);
		}
		
		gameObject.SetActive(true);
		// The tween is reset before it plays, so each time the popup opens it scales from its
		// first frame.
		ts.ResetToBeginning();
		ts.PlayForward();
	}
	
	public void OnClickButton(GameObject go)
	{
		switch(go.name)
		{
		case "2_negative_btn":
			RF2UI_Control.instance().popup_control.ClickUpgradePopup(isRodUp, isBucksUp, false);
			// Each button destroys the popup after reporting. Any other button name does nothing.
			Destroy(gameObject);
			break;
		case "2_positive_btn":
			RF2UI_Control.instance().popup_control.ClickUpgradePopup(isRodUp, isBucksUp, true);
			Destroy(gameObject);
			break;
		}
	}
}
