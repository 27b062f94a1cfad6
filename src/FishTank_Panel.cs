/*
 * Runs the fish tank screen. In Awake it points its buttons at RF2UI_Control's OnClickBTN,
 * registers the tank group there and localizes its labels. Each frame it hides the fish display
 * and particles while a recharge purchase is active, shows them otherwise, and rewrites the coin
 * and bucks labels. The sell-all button's parent is shown only while the tank holds fish, and this
 * is checked on each enable.
 */
using UnityEngine;

public class FishTank_Panel : MonoBehaviour {

	public UILabel[] UI_FontText;
	public UILabel allSellLabel;
	public UILabel toAquaLabel;
	
	private RF2UI_Control mRF2UI_Control=null;
	
	public Class_FishTank_grp FishTank_grp=null;
	public UIButtonMessage[] btn_message=null;
	
	public GameObject mParticleSystem;
	
	public UILabel[] mValue_Coins_Bucks;
	

//==============================================================================
// public method
//==============================================================================	
	
	void Awake () {
		// An object named "NGUI_UI" with RF2UI_Control must exist when this Awake runs.
		mRF2UI_Control= GameObject.Find("NGUI_UI").gameObject.GetComponent<RF2UI_Control>();	
		
		for(int i=0;i<btn_message.Length;i++)
		{
			btn_message[i].target=mRF2UI_Control.gameObject;
			btn_message[i].functionName="OnClickBTN";
		}
		
		GameObject.Find("NGUI_UI").
		   GetComponent<RF2UI_Control>().FishTank_grp=FishTank_grp;

		UI_FontText[0].text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (0);
		UI_FontText[1].text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (2);
		UI_FontText[2].text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (3);
		UI_FontText[3].text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (5);
		UI_FontText[4].text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (6);
		UI_FontText[5].text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (8);
		UI_FontText[6].text = RF2UI_Control.instance ().m_UI_SystemFont.GetPopup_Message (3);
		UI_FontText [7].text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (5);
		UI_FontText [8].text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (13);
		UI_FontText [9].text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (14);

		allSellLabel.text = RF2UI_Control.instance ().m_UI_SystemFont.GetFishTank (15);
		toAquaLabel.text = RF2UI_Control.instance ().m_UI_SystemFont.GetAqua (1);
	}
	
	// Use this for initialization
	void Start () {
		try{
			 mValue_Coins_Bucks[0].text=Player.Instance().Coins.ToString();
			 mValue_Coins_Bucks[1].text=Player.Instance().Bucks.ToString();
		}catch
		{
			
		}
		
	}

	void OnEnable() {
		CheckAllSellBtn ();
	}

	public void CheckAllSellBtn() {
		// The whole parent of the label is toggled, which hides the button itself when the fish
		// count is 0.
		allSellLabel.gameObject.transform.parent.gameObject.SetActive (Player.Instance ().FishTanks.GetFishCount () != 0);
	}
	
	// Update is called once per frame
	void Update () {
		
		// The activeSelf checks avoid calling SetActive every frame when nothing changed.
		if(RechargePurchase.Instance .IsActive==true)
		{
			// FishPoint

			if(FishTank_grp.FishPoint.activeSelf==true)
			{
				FishTank_grp.FishPoint.SetActive(false);
			}
			
			if(mParticleSystem.activeSelf==true)
			{
				mParticleSystem.SetActive(false);
			}
		}else
		{
			if(FishTank_grp.FishPoint.activeSelf==false)
			{
				FishTank_grp.FishPoint.SetActive(true);
			}
			
			if(mParticleSystem.activeSelf==false)
			{
				mParticleSystem.SetActive(true);
			}
		}
		
		// Any exception here, such as a missing player or a label array shorter than two, is
		// swallowed, and the labels keep their old text.
		try{
			
			
			 mValue_Coins_Bucks[0].text=Player.Instance().Coins.ToString();
			 mValue_Coins_Bucks[1].text=Player.Instance().Bucks.ToString();
			
		}catch
		{
			
		}
	}
//==============================================================================
// private method
//==============================================================================		
	//버튼 
	void OnBtn(GameObject go){

		switch (go.name) {
		case "AllSellBtn": // 모두 팔기
			// The sell flag is set before BackToHarbo so it is already in place when that call
			// runs.
			BattleUI.Instance ().JustSellFish = true;
			BattleUI.Instance ().BackToHarbo ();
			break;
		case "ToAquaButton":
			RF2UI_Control.instance().OpenFishTankToAqua(true);
			break;
		}
	}

}
