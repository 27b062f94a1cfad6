/*
 * Drives the result panel's shared UI. It keeps the coin and buck labels current each frame and
 * hides the EnableObj group while the recharge purchase or aquarium window is active. It fills
 * localized labels when asked and handles the all-sell button, which replaces the tank progress
 * bar only when that bar reads full.
 */
using UnityEngine;

public class ResultFPandPT : MonoBehaviour {
	
	public RF2UI_Control mRF2UI_Control;	
	
	public GameObject[] EnableObj;
	
	/// <summary>
	/// Index 0 shows coins and index 1 shows bucks, and both Start and Update rely on this order.
	/// </summary>
	public UILabel[] mValue_Coins_Bucks;
	public Player mPlayer;
	
	public UILabel[] UI_FontText;
	
    public UILabel UI_FontTextUpgrade;
	
	public UILabel UI_FontText_FishTank;
	public UILabel UI_FontText_Capacity;
	public UILabel UI_FontText_GradeLimit;
	public UILabel UI_FontTextGrade;
	public UILabel UI_FontTextBest;
	public UILabel UI_FontMaxLevel;
	
	public UILabel allSellLabel;
	
	#region INIT
	
	void Start(){
		
		mValue_Coins_Bucks[0].text = mPlayer.Coins.ToString();
		mValue_Coins_Bucks[1].text = mPlayer.Bucks.ToString();
	}	
	
	#endregion	
	
	
	#region INIT
	
	public void CheckAllSellBtn()
	{
		 // The button's parent shows only when the bar value is exactly 1. The next line reads
		 // that parent's activeSelf after it is set, so these two lines must stay in this order to
		 // keep exactly one of them visible.
		 allSellLabel.gameObject.transform.parent.gameObject.SetActive(RF2UI_Control.instance().BattleResult_grp.Tank_ProgressBar.value == 1);
		RF2UI_Control.instance().BattleResult_grp.Tank_ProgressBar.gameObject.SetActive(!allSellLabel.gameObject.transform.parent.gameObject.activeSelf);
			
	}
	
	#endregion	

	void Update(){
		if(RechargePurchase.Instance.IsActive || AquariumUI.Instance.IsActive())
		{
			// activeSelf is checked first so SetActive is called only on a real change, since this
			// runs every frame.
			for(int i = 0; i < EnableObj.Length ; i++){
			
				if(EnableObj[i].activeSelf){		
					EnableObj[i].SetActive(false);
				}
			}
		}else{
			for(int i = 0; i < EnableObj.Length ; i++){
			
				if(!EnableObj[i].activeSelf){
					EnableObj[i].SetActive(true);
				}
			}
		}
		
		// Any exception here is swallowed, and the labels keep their previous text for that frame.
		try{
			mValue_Coins_Bucks[0].text = mPlayer.Coins.ToString();
			mValue_Coins_Bucks[1].text = mPlayer.Bucks.ToString();
		}catch{}
	}

	public void ChangeLangeResultFPandPT(){
		
		
		// The i-th label takes the i-th result string, so the array order must match the text
		// source's order.
		for(int i = 0; i< UI_FontText.Length; i++){
			UI_FontText[i].text = RF2UI_Control.instance().m_UI_SystemFont.GetResult(i);
		}
		UI_FontTextUpgrade.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(3);
		
		UI_FontText_FishTank.text 	= RF2UI_Control.instance().m_UI_SystemFont.GetFishTank( 0 );
		UI_FontText_Capacity.text 	= RF2UI_Control.instance().m_UI_SystemFont.GetFishTank( 2 );
		UI_FontText_GradeLimit.text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank( 3 );
		UI_FontTextGrade.text 		= RF2UI_Control.instance().m_UI_SystemFont.GetFishTank( 5 );
		UI_FontTextBest.text 		= RF2UI_Control.instance().m_UI_SystemFont.GetFishTank( 8 );
		UI_FontMaxLevel.text  		= RF2UI_Control.instance().m_UI_SystemFont.GetFishTank(13 );
		
		allSellLabel.text  		= RF2UI_Control.instance().m_UI_SystemFont.GetFishTank(15);
	}
	
	
	
	/// <summary>
	/// Only a button named AllSellBtn acts. It sets BattleUI's JustSellFish flag before calling
	/// BackToHarbo.
	/// </summary>
	void OnBtn(GameObject go){
		switch(go.name){
		case "AllSellBtn":
			BattleUI.Instance().JustSellFish = true;	
			BattleUI.Instance().BackToHarbo();	
			break;
		}
	}
}
