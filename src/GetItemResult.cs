/*
 * Shows the reward panel for one obtained rod, line or lure, and applies the reward to the player.
 * OpenResult picks the item type from the ID range, builds a 3D preview under the matching spot
 * transform, and fills in the name, grade icon and stars. OnFinishOpen then adds a new item to the
 * inventory; for a rod or line the player already owns, it either shows the upgrade effect or pays
 * coins. A new item that beats the selected one sets bEquip and asks a yes/no question, which
 * OnYes answers. goButton stays hidden until that flow ends, and CloseResult destroys the
 * previews.
 */
using UnityEngine;

public class GetItemResult : MonoBehaviour 
{
	public Transform rodSpot;
	public Transform lineSpot;
	public Transform lureSpot;
	public UILabel itemCountLabel;
	public UILabel equipName;
	public UISprite equipGrade;
	public GameObject starSpot;
	public UISprite[] starSprites;
	public GameObject rodUpgradeFX;	
	public GameObject lineUpgradeFX;
	
	/// <summary>
	/// Set only when the lure prefab carries a VFX_LureParticle, and cleared again by CloseResult.
	/// </summary>
	private VFX_LureParticle lureEffect;
	/// <summary>
	/// ID and count from the last OpenResult, read later by OnFinishOpen, SetUpgradePopup and
	/// OnYes.
	/// </summary>
	private int			m_iGetID;
	private int			m_iGetCount;
	
	/// <summary>
	/// Raised only when OnFinishOpen adds a new item stronger than the selected one and shows a
	/// yes/no popup; OnYes equips only while it is set.
	/// </summary>
	private bool bEquip = false;
	/// <summary>
	/// Hidden when a result opens and shown once the reward flow ends; GetItemUI.CheckBackKey
	/// closes the panel only while it is active.
	/// </summary>
	public GameObject goButton;
	
	private enum GET_TYPE
	{
		NONE = 0,
		ROD = 1,
		LINE,
		LURE
	};
	
	/// <summary>
	/// Counts passed to OpenResult for rods and lines; a nonzero value replaces the quarter-price
	/// coin refund in OnFinishOpen.
	/// </summary>
	private int getRodCoin = 0;
	private int getLineCoin = 0;
	private GET_TYPE currentGetType = GET_TYPE.NONE;

	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	/// <summary>
	/// Instantiates the rod prefab from its asset bundle under rodSpot and copies that spot's layer
	/// to the whole hierarchy so it is drawn with the spot; the count label is hidden because rods
	/// carry no quantity.
	/// </summary>
	public void SetGetRod(int getID)
	{
		//RawData
		RawRodData rawData = GlobalData.Instance().GetRodDataOriginal(getID);
		//1. 생성
		GameObject item = NGUITools.AddChild(rodSpot.gameObject, AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Rod_prefab/", rawData.abPrefabPath));
		item.name = rawData.prefabName;
		item.AddComponent<TempAniFramePause>();
		item.layer = rodSpot.gameObject.layer;
		NGUITools.SetChildLayer(item.transform, rodSpot.gameObject.layer);
		
		//2. 정보 설정
		equipName.text = rawData.rodname;
		equipGrade.spriteName = GlobalData.Instance().getGradeIconName(rawData.RodGrade);

		SetStars(rawData.RodGradeStar);
		
		itemCountLabel.gameObject.SetActive(false);
	}
	
	public void SetGetLine(int getID)
	{
		//RawData
		RawLineData rawData = GlobalData.Instance().GetLineDataOriginal(getID);
		//1. 생성
		GameObject item = NGUITools.AddChild(lineSpot.gameObject, AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Fishline_prefab/", rawData.abPrefabPath));
		item.name = rawData.prefabName;
		item.transform.parent = lineSpot;
		item.layer = lineSpot.gameObject.layer;
		NGUITools.SetChildLayer(item.transform, lineSpot.gameObject.layer);
		//2. 정보 설정
		equipName.text = rawData.linename;
		equipGrade.spriteName = GlobalData.Instance().getGradeIconName(rawData.LineGrade);

		SetStars(rawData.LineGradeStar);
		itemCountLabel.gameObject.SetActive(false);

	}
	
	/// <summary>
	/// Unlike rods and lines, the lure spot itself is posed per lure before the prefab is attached:
	/// X and Y tilt are fixed, while Z rotation, position and scale come from the lure data.
	/// </summary>
	public void SetGetLure(int getID, int getCount)
	{
		//RawData
		RawLureData rawData = GlobalData.Instance().GetLureDataOriginal(getID);
		//트랜스폼 정보 세팅
		lureSpot.localRotation = Quaternion.Euler(16.0f, 237.0f, rawData.lRotation);
		lureSpot.localPosition = rawData.lPosition;
		lureSpot.localScale    = Vector3.one * rawData.lScale;
		
		//1. 생성
		GameObject item = NGUITools.AddChild(lureSpot.gameObject, AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Lure_prefab/", rawData.abPrefabPath));
		item.name = rawData.prefabName;
		item.layer = lureSpot.gameObject.layer;
		NGUITools.SetChildLayer(item.transform, lureSpot.gameObject.layer);
					
		// Particle effects and physics are switched off so the preview stays a still model;
		// without a kinematic, gravity-free rigidbody it would fall out of place.
		lureEffect = item.GetComponent<VFX_LureParticle>();
		if(lureEffect!=null)
		{
			lureEffect.enabled = false;
			lureEffect._isBattle = false;
			lureEffect._LureElectric_EFF.gameObject.SetActive(false);
			lureEffect._LureSmoke_EFF.gameObject.SetActive(false);
			lureEffect._LureSmokeSmall_EFF.gameObject.SetActive(false);
		}
		if(item.rigidbody!=null)
		{
			item.rigidbody.useGravity = false;
			item.rigidbody.isKinematic = true;
		}
		//2. 정보 설정
		equipName.text = rawData.lurename;
		equipGrade.spriteName = GlobalData.Instance().getGradeIconName(rawData.LureGrade);
		
		int starCount = rawData.LureGradeStar;
		int nStarCount = starCount / 10;
		int nFIll = nStarCount + ((starCount - 10 * nStarCount) / 5);
		for(int i=0;i<5;++i)
		{
			starSprites[i].gameObject.SetActive(false);
			if( i < nStarCount)
			{
				starSprites[i].spriteName = "shop_star_full";
				starSprites[i].gameObject.SetActive(true);
			}
			else if( i < nFIll)
			{
				starSprites[i].spriteName = "shop_star_half";
				starSprites[i].gameObject.SetActive(true);
			}
		}
		SetStars(rawData.LureGradeStar);
		
		itemCountLabel.gameObject.SetActive(true);
		// The count is formatted into a localized text, so the label is shown only for lures.
		itemCountLabel.text = string.Format(RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GaeCount"), getCount);
	}
	
	/// <summary>
	/// starCount is in tenths of a star: each full ten gives a full star, and a remainder of five
	/// to nine adds one half star. For 35, nStarCount is 3 and nFIll is 3 + 5/5 = 4, so slots 0 to
	/// 2 are full, slot 3 is half and slot 4 is hidden; 34 gives no half star. Only five slots are
	/// drawn, so starSprites needs at least five entries, and values of 50 or more show five full
	/// stars.
	/// </summary>
	private void SetStars(int starCount)
	{
		int nStarCount = starCount / 10;
		int nFIll = nStarCount + ((starCount - 10 * nStarCount) / 5);

		for(int i=0;i<5;++i)
		{
			starSprites[i].gameObject.SetActive(false);

			if( i < nStarCount)
			{
				starSprites[i].spriteName = "shop_star_full";
				starSprites[i].gameObject.SetActive(true);
			}
			else if( i < nFIll)
			{
				starSprites[i].spriteName = "shop_star_half";
				starSprites[i].gameObject.SetActive(true);
			}

		}
	}

    /// <summary>
    /// Always removes index 0, so the loop ends only because NGUITools.Destroy takes each child off
    /// the parent straight away.
    /// </summary>
    public static void ClearChild(Transform trans)
    {
        while (trans.childCount > 0)
        {
            NGUITools.Destroy(trans.GetChild(0).gameObject);
        }
    }
	
	public void OpenResult(int getID, int getCount)
	{
		m_iGetID = getID;
		m_iGetCount = getCount;
	
		// ID ranges choose the type: below 200 is a rod, 200 to 299 a line, 300 to 399 a lure; 400
		// or more builds nothing and leaves currentGetType as it was.
		if(getID<200){//rod
			currentGetType = GET_TYPE.ROD;
			getRodCoin = getCount;
			SetGetRod(getID);
		}else if(getID < 300){//line
			currentGetType = GET_TYPE.LINE;			
			getLineCoin = getCount;
			SetGetLine(getID);
		}else if(getID < 400){//lure	
			currentGetType = GET_TYPE.LURE;
			SetGetLure(getID, getCount);
		}
		goButton.SetActive(false);
		gameObject.SetActive(true);
	}
	
	public void CloseResult()
	{
		bEquip = false;
		lureEffect = null;
		collider.enabled = false;
		GetItemResult.ClearChild(lureSpot);
		GetItemResult.ClearChild(rodSpot);
		GetItemResult.ClearChild(lineSpot);
		goButton.SetActive(false);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Upgrades the owned rod or line with the last ID and reports the stat before and after: rod
	/// power truncated to int, line tension as a float. For lure IDs only the button is shown.
	/// </summary>
	public void SetUpgradePopup()
	{
		if(m_iGetID<200)
		{			
			RodData _data = Player.Instance().Inventory.GetRodDataFromID(m_iGetID);
			int beforePower = (int)_data.power;	
			
			_data.Upgrade();
		
			int afterPower = (int)_data.power;	
			string popupText = string.Format (PopupManager.Instance().GetPopupMessage(113), _data.RodName_lang, beforePower, afterPower);
			RF2UI_Control.instance().popup_control.ShowGeneralPopup (RF2UI_Popup_Control.PopupType.PB_OK, popupText, 0);
		}
		else if(m_iGetID< 300)
		{
			LineData _data = Player.Instance().Inventory.GetLineDataFromID(m_iGetID);
			float beforePower = _data.tension;	
			
			_data.Upgrade();
			
			float afterPower = _data.tension;	
			
			string popupText = string.Format (PopupManager.Instance().GetPopupMessage(115), _data.LineName_lang, beforePower, afterPower);
			RF2UI_Control.instance().popup_control.ShowGeneralPopup (RF2UI_Popup_Control.PopupType.PB_OK, popupText, 0);
		}
		goButton.SetActive(true);
	}
	
	/// <summary>
	/// Answers the yes/no popup from OnFinishOpen. It finds the server inventory entries with the
	/// obtained ID and requests an equip change with slot 0 for rods, 1 for lines and 2 for lures,
	/// passing each entry's rIndex as a long. Every matching entry triggers a call, and the button
	/// is shown whether or not anything was equipped.
	/// </summary>
	public void OnYes(bool bYes)
	{
		if( bEquip && bYes)
		{
			switch(currentGetType)
			{
			case GET_TYPE.ROD:
				for( int i = 0; i < RF2UI_Control.instance().facebook_json.result_Json_5002.data_rod.Length; i++ )
					if( RF2UI_Control.instance().facebook_json.result_Json_5002.data_rod[i].rID == m_iGetID )
						RF2UI_Control.instance().facebook_json.Equip_change(0, long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_rod[i].rIndex.ToString()));
				break;
			case GET_TYPE.LINE:
				for( int i = 0; i < RF2UI_Control.instance().facebook_json.result_Json_5002.data_line.Length; i++ )
					if( RF2UI_Control.instance().facebook_json.result_Json_5002.data_line[i].rID == m_iGetID )
						RF2UI_Control.instance().facebook_json.Equip_change(1, long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_line[i].rIndex.ToString()));
				break;
			case GET_TYPE.LURE:
				for( int i = 0; i < RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure.Length; i++ )
				if( RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rID == m_iGetID )
					RF2UI_Control.instance().facebook_json.Equip_change(2, long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rIndex.ToString()));
				
				break;
			}
		}
		goButton.SetActive(true);
	}
	
	public void OnClickOK()
	{
		GetItemUI.Instance.CloseGetItem();
	}
	
	/// <summary>
	/// Runs once the panel has opened, and applies the reward for the type chosen in OpenResult.
	/// </summary>
	public void OnFinishOpen()
	{
		switch(currentGetType)
		{
		case GET_TYPE.ROD:
			// An owned rod either shows the upgrade effect, leaving the button hidden, or is paid
			// out in coins. With no count given, the refund is a quarter of the rod's coin value
			// after casting to int: 1000 coins gives 250.
			if( Player.Instance().Inventory.IsExistRod(m_iGetID))//기존 로드
			{				
				RodData rodData = Player.Instance().Inventory.GetRodDataFromID(m_iGetID);
				if( rodData.CanUpgrade())//완제품 업그레이드 가능
				{
					rodUpgradeFX.SetActive(true);
				}else{
					int coin = 0;
					
					if(getRodCoin==0){
						coin = (int)((int)rodData.coins * 0.25f);
					}else{
						coin = getRodCoin;
					}

					Player.Instance().Coins +=coin;	
					
					string popupText = string.Format (PopupManager.Instance().GetPopupMessage(114), rodData.RodName_lang, coin);
					RF2UI_Control.instance().popup_control.ShowGeneralPopup (RF2UI_Popup_Control.PopupType.PB_OK, popupText, 0);
					
					goButton.SetActive(true);
				}
			}else{//신규 로드
				// A new rod is added; if its integer power beats the selected rod's, bEquip is set
				// and a yes/no popup asks to equip it.
				RodData newRod = GlobalData.Instance().GetRodDataFromID(m_iGetID);
				Player.Instance().AddRodData(newRod);
				if((int)newRod.power > (int)Player.Instance().GetSelectRodData().power)
				{
					string popupText = PopupManager.Instance().GetPopupMessage(102);
					bEquip = true;
					RF2UI_Control.instance().popup_control.ShowGeneralPopup (RF2UI_Popup_Control.PopupType.PB_YESNO, popupText, 0);
				}
				else
				{
				}
				goButton.SetActive(true);
			}
			break;
		case GET_TYPE.LINE:
			// Lines follow the rod rules, comparing tension instead of power.
			if( Player.Instance().Inventory.IsExistLine(m_iGetID))//기존 라인
			{
				LineData lineData = Player.Instance().Inventory.GetLineDataFromID(m_iGetID);
				if( lineData.CanUpgrade())//완제품 업그레이드 가능
				{
					lineUpgradeFX.SetActive(true);
				}else{	
					int coin = 0;
					if( getLineCoin == 0 )
						coin = (int)((int)lineData.coins * 0.25f);
					else
						coin = getLineCoin;						
					
					Player.Instance().Coins += coin;
					string popupText = string.Format (PopupManager.Instance().GetPopupMessage(114), lineData.LineName_lang, coin);
					RF2UI_Control.instance().popup_control.ShowGeneralPopup (RF2UI_Popup_Control.PopupType.PB_OK, popupText, 0);
					
					goButton.SetActive(true);
				}
			}else{//신규 라인
				LineData newLine = GlobalData.Instance().GetLineDataFromID(m_iGetID);
				Player.Instance().AddLineData(newLine);
				if( (float)newLine.tension > (float)Player.Instance().GetSelectLineData().tension)
				{
					bEquip = true;
					string popupText =  PopupManager.Instance().GetPopupMessage(103);
					RF2UI_Control.instance().popup_control.ShowGeneralPopup (RF2UI_Popup_Control.PopupType.PB_YESNO, popupText, 0);
				}
				else
				{
				}
				goButton.SetActive(true);
			}
			break;
		case GET_TYPE.LURE:
			// A null lookup means the lure is new: it is added and compared by grade against the
			// selected lure. An owned lure just gets the count added, with no coin refund.
			LureData lureData = Player.Instance().Inventory.GetLureDataFromID(m_iGetID);
			if(lureData == null)
			{
				Player.Instance().AddLure(m_iGetID, m_iGetCount);
				lureData = Player.Instance().Inventory.GetLureDataFromID(m_iGetID);
				if(lureData.LureGrade> Player.Instance().GetSelectLureData().LureGrade )
				{
					bEquip = true;
					string popupText =  PopupManager.Instance().GetPopupMessage(104);
					RF2UI_Control.instance().popup_control.ShowGeneralPopup (RF2UI_Popup_Control.PopupType.PB_YESNO, popupText, 0);
				}
				else
				{
				}
				
				goButton.SetActive(true);
			}else{
				Player.Instance().AddLure(m_iGetID, m_iGetCount);
				goButton.SetActive(true);
			}
			break;
		}
	}
}
