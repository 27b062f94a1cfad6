/*
 * Builds JSON request bodies for a numbered set of server sockets and runs a group of popups:
 * Google Play, replay, lost-lure recovery, map opening, repair, upgrade, item purchase, spot
 * album, membership and account. SetJsonData reads the request kind and the shared request fields
 * of the partial class, fills one payload object, and leaves the socket number and serialized text
 * in url_socket_number and strJson for other code to send. The error-log kind reads the socket
 * number left by the previous build, so it must follow another request build. The popup show,
 * click and back-key handlers pass state to each other through fields such as
 * LostLureRecoverPrice, m_iOpenMapIndex, repair_frefab and mapFishInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;
using System.Security.Cryptography;
using JsonFx.Json;
using LitJson;

/// <summary>
/// Serializable record for one rank quest: number, level, reward, type and three typed parameters,
/// plus a set of _player fields with the same types as the three parameters and a completion flag.
/// </summary>
[System.Serializable]
public class Class_RankQuest_grp
{
	public int QuestNo;
	public int QuestLv;
	public int reward_ID;
	public int reward_count;
	
	public int Quest_Type;
	public int parameter1;
	public float parameter2;
	public int parameter3;
	public int STR;
	
	public int parameter1_player;
	public float parameter2_player;
	public int parameter3_player;
	public bool isComplete;

	public Class_RankQuest_grp(){}
}


public partial class RF2UI_Popup_Control : MonoBehaviour {
	/// <summary>
	/// Button layout passed to ShowGeneralPopup; the explicit values fix each member's integer.
	/// </summary>
	public enum PopupType
	{
		PB_YESNO=0,
		PB_OK=1,
		PB_NONE=2
	}
	
	#region Get_JSon
	/// <summary>
	/// Picks the payload by m_Jsonkind from 0 to 5, copies the common identity fields and a
	/// timestamp into it, then serializes it with LitJson. A kind outside 0 to 5 matches no case,
	/// so url_socket_number and strJson keep whatever they held before.
	/// </summary>
	void SetJsonData()
	{
		//인증용
		DateTime dtNow = DateTime.UtcNow; 
		DateTime dtlong = new DateTime(1970,1,1,0,0,0,0);
		TimeSpan TotalTime = dtNow - dtlong;
		// Milliseconds since the Unix epoch in UTC; 1.5 seconds past the epoch gives 1500, and the
		// later cast to long drops any fraction.
		double dbtimeSeconds = TotalTime.TotalSeconds * 1000;
		
		switch(m_Jsonkind)
		{
		case 0:
			url_socket_number = "2000";

		// Payload objects are created once and reused, so a field that a later call does not set
		// keeps its earlier value.
		if(unityJsonData_sync==null)
		{
			unityJsonData_sync = new UnityJsonData_Sync();
		}
			unityJsonData_sync.comm =comm;
			unityJsonData_sync.facebookid =facebookid;
			unityJsonData_sync.idfa =idfa;
			unityJsonData_sync.userIndex =userIndex;
			unityJsonData_sync.gamever =gamever;
			unityJsonData_sync.gameid =gameid;
			unityJsonData_sync.time =(long)dbtimeSeconds;
			
			unityJsonData_sync.sIndex = sIndex;
			unityJsonData_sync.sCoin = sCoin;

			// A negative sIndex matches neither branch, so chargeStr keeps the text from the
			// previous sync build.
			if(sIndex==0)	// 일반 
				unityJsonData_sync.chargeStr = "Bucks Sync";	
			else if(sIndex>0) //Use Bucks
				unityJsonData_sync.chargeStr = "Buy Use Bucks Sync";

			strJson = JsonMapper.ToJson(unityJsonData_sync);
			break;
		case 1:		// 업그레이드
			url_socket_number = "2001";
			if(unityJsonData_upgrade==null)
			{
				unityJsonData_upgrade = new UnityJsonData_Upgrade();
			}
			unityJsonData_upgrade.comm =comm;
			unityJsonData_upgrade.facebookid =facebookid;
			unityJsonData_upgrade.idfa =idfa;
			unityJsonData_upgrade.userIndex =userIndex;
			unityJsonData_upgrade.gamever =gamever;
			unityJsonData_upgrade.gameid =gameid;
			unityJsonData_upgrade.time =(long)dbtimeSeconds;
			
			unityJsonData_upgrade.id = upgradeID;
			unityJsonData_upgrade.uplv = upgradeLV;
			
			strJson = JsonMapper.ToJson(unityJsonData_upgrade);
			break;
		case 2:		// 수리
			url_socket_number = "2002";

			if(unityJsonData_repair==null)
			{
				unityJsonData_repair = new UnityJsonData_Repair();
			}
			unityJsonData_repair.comm =comm;
			unityJsonData_repair.facebookid =facebookid;
			unityJsonData_repair.idfa =idfa;
			unityJsonData_repair.userIndex =userIndex;
			unityJsonData_repair.gamever =gamever;
			unityJsonData_repair.gameid =gameid;
			unityJsonData_repair.time =(long)dbtimeSeconds;
			
			unityJsonData_repair.id = repairID;
			unityJsonData_repair.dur = repairDur;
			
			strJson = JsonMapper.ToJson(unityJsonData_repair);
			break;
		case 3:
			url_socket_number = "2003";
			if(unityJsonData_UserIndex==null)	//Null 체크해오갖고 하는것은 사용에 있어 최적화에 많은 도움이 된다
			{
				unityJsonData_UserIndex = new UnityJsonData();
			}
			unityJsonData_UserIndex.comm =comm;
			unityJsonData_UserIndex.facebookid =facebookid;
			unityJsonData_UserIndex.idfa =idfa;
			unityJsonData_UserIndex.userIndex =userIndex;
			unityJsonData_UserIndex.gamever =gamever;
			unityJsonData_UserIndex.gameid =gameid;
			unityJsonData_UserIndex.time =(long)dbtimeSeconds;
			strJson = JsonMapper.ToJson(unityJsonData_UserIndex);
			break;
			
		case 4:
			//에러 로그 //에러로그 이경우 2004로 늘어나며 메시지를 그전소켓번호에 해당되는 로그로 넘겨줌.
			strBeforeSocket = url_socket_number;
			url_socket_number = "2004";
			// Unlike the other kinds, this payload is rebuilt on each call, so no message text
			// carries over between error logs.
			unityJsonData_ErrorLog = new UnityJsonData_ErrorLog();
			unityJsonData_ErrorLog.comm =comm;
			unityJsonData_ErrorLog.facebookid =facebookid;
			unityJsonData_ErrorLog.idfa =idfa;
			unityJsonData_ErrorLog.userIndex =userIndex;
			unityJsonData_ErrorLog.gamever =gamever;
			unityJsonData_ErrorLog.gameid =gameid;
			unityJsonData_ErrorLog.time =(long)dbtimeSeconds;
			
			unityJsonData_ErrorLog.errmsg ="Bucks sync Error Socket Number = "+strBeforeSocket;
			// Only the listed socket numbers add detail; "2004" left by a previous error log, or
			// any other value, keeps just the base message. For "2005", sIndex is shown as itemID
			// because case 5 sends sIndex as itemindex.
			switch(strBeforeSocket)
			{
			case "2000" :
				unityJsonData_ErrorLog.errmsg = unityJsonData_ErrorLog.errmsg+" sIndex="+sIndex+" sCoin="+sCoin;
				break;
			case "2001" :
				unityJsonData_ErrorLog.errmsg = unityJsonData_ErrorLog.errmsg+" upgradeID="+upgradeID+" upgradeLV="+upgradeLV;
				break;
			case "2002" :
				unityJsonData_ErrorLog.errmsg = unityJsonData_ErrorLog.errmsg+" repairID="+repairID+" repairDur="+repairDur;
				break;
			case "2003" :
				unityJsonData_ErrorLog.errmsg = unityJsonData_ErrorLog.errmsg+" GetUserIndex";
				break;
			case "2005":
				unityJsonData_ErrorLog.errmsg = unityJsonData_ErrorLog.errmsg+" itemID="+sIndex+" itemCount="+Popup_General_Panel.Multiple_BuyCount;
				break;
			}
			strJson = JsonMapper.ToJson(unityJsonData_ErrorLog);
			break;
			
		case 5:	//unityJsonData_ItemBuy
			url_socket_number = "2005";
			if(unityJsonData_ItemBuy==null)
			{
				unityJsonData_ItemBuy = new UnityJsonData_ItemBuy();
			}
			unityJsonData_ItemBuy.comm =comm;
			unityJsonData_ItemBuy.facebookid =facebookid;
			unityJsonData_ItemBuy.idfa =idfa;
			unityJsonData_ItemBuy.userIndex =userIndex;
			unityJsonData_ItemBuy.gamever =gamever;
			unityJsonData_ItemBuy.gameid =gameid;
			unityJsonData_ItemBuy.time =(long)dbtimeSeconds;
			
			unityJsonData_ItemBuy.itemindex = sIndex;
			// The count comes from the general popup panel, not from a field of this class.
			unityJsonData_ItemBuy.itemcount = Popup_General_Panel.Multiple_BuyCount;
			
			strJson = JsonMapper.ToJson(unityJsonData_ItemBuy);
			break;
		}
	}
	#endregion
	

	#region 암호화 관련
	/// <summary>
	/// Reverses AESEncrypt256: decodes Base64, decrypts with AES-256 in CBC mode with PKCS7 padding
	/// and the same key and IV setup, and returns UTF-8 text. The key must encode to exactly 32
	/// UTF-8 bytes or setting Key throws, and bad Base64 or a wrong key throws instead of returning
	/// a value.
	/// </summary>
	string Decrypt256(string data_Input, string key) {
		RijndaelManaged RDel = new RijndaelManaged();
		RDel.KeySize = 256;
		RDel.BlockSize = 128;
		RDel.Mode = CipherMode.CBC;
		RDel.Padding = PaddingMode.PKCS7;
		RDel.Key  =  System.Text.Encoding.UTF8.GetBytes(key);
		// The IV is set up the same way as in AESEncrypt256; the two must match for a round trip
		// to work.
		RDel.IV = new byte [16];
		ICryptoTransform cTransform = RDel.CreateDecryptor();
		
		byte [] cousorI;
		using(MemoryStream ms = new MemoryStream())
		{
			// Disposing the CryptoStream flushes the final padded block into ms, so ToArray must
			// run after the inner using block closes.
			using(CryptoStream cs = new CryptoStream(ms,cTransform,CryptoStreamMode.Write))
			{
				byte [] inustr = Convert.FromBase64String(data_Input);
				cs.Write(inustr,0,inustr.Length);
			}
			cousorI = ms.ToArray();
		}
		string result = System.Text.Encoding.UTF8.GetString(cousorI);
		return result;
	}  
	/// <summary>
	/// Encodes text as UTF-8, encrypts with AES-256 CBC and PKCS7 padding, and returns Base64.
	/// PKCS7 pads to the next multiple of 16 bytes and adds a full block when already aligned: 20
	/// bytes of text give 32 bytes, which is 44 Base64 characters.
	/// </summary>
	string AESEncrypt256(string data_Input, string key) {
		
		RijndaelManaged RMCrypto = new RijndaelManaged();
		RMCrypto.KeySize = 256;
		RMCrypto.BlockSize = 128;
		RMCrypto.Mode = CipherMode.CBC;
		RMCrypto.Padding = PaddingMode.PKCS7;
		RMCrypto.Key  =  System.Text.Encoding.UTF8.GetBytes(key);
		RMCrypto.IV = new byte [16];
		
		ICryptoTransform cTransform = RMCrypto.CreateEncryptor( RMCrypto.Key , RMCrypto.IV );
		byte [] encryptByte;
		
		using(MemoryStream ms = new MemoryStream())
		{
			using(CryptoStream cs = new CryptoStream(ms,cTransform,CryptoStreamMode.Write))
			{
				byte [] inputData  = System.Text.Encoding.UTF8.GetBytes(data_Input);
				cs.Write(inputData, 0, inputData.Length);
			}
			encryptByte = ms.ToArray();
		}
		String result=Convert.ToBase64String(encryptByte);
		
		return result;
	}
	#endregion
	
	#region 구글 플레이 팝업
	public void ShowGooglePlayPopUp()
	{
		// The backdrop is shared with other popups, so its depth is set here before showing;
		// CheckGooglePopupBackKey hides it again.
		Popup_Back.GetComponent<UIPanelNGUI>().depth = 0;
		Popup_Back.SetActive(true);
		Popup_googlePlay.Root.SetActive(true);
	}
	
	public void GooglePlayMgr(GameObject obj)
	{
		// Dispatches on the clicked button's GameObject name, so renaming these objects in the
		// prefab stops the matching action without any error.
		switch(obj.name)
		{
		case "2_BTN_Achievements":		// 업적.
			Support.ShowAchievment();
			break;
			
		case "2_BTN_Leaderboards":		// 점수판
			Support.ShowLeaderBoard(0);
			break;
			
		// Closing goes through the back-key handler, so the backdrop and isLoadGooglePopup are
		// reset the same way as with the device back key.
		case "2_X_btn":
			CheckGooglePopupBackKey();
			break;
		}
	}
	#endregion
	
	#region 리플레이 팝업
	/// <summary>
	/// Shows the replay panel with the given thumbnail and an On or Off label chosen from
	/// SettingData replay, where 0 means on.
	/// </summary>
	public void ShowReplayPopup(Texture2D texture)
	{
		// The texture stored by the previous call is destroyed here, so the panel takes ownership
		// of each texture passed in and callers must not keep using it after passing a new one.
		if( Popup_Replay_Panel.ThumbnailTexture != null ) {
			Destroy( Popup_Replay_Panel.ThumbnailTexture );
			Popup_Replay_Panel.ThumbnailTexture = null;
		}
		
		if( Popup_Replay_Panel.ThumbnailTexture == null ) {
			Popup_Replay_Panel.ThumbnailTexture = new Texture2D( texture.width, texture.height );
		}
		
		Popup_Replay_Panel.ThumbnailTexture = texture;
		Popup_Replay_Panel.Thumbnail.mainTexture = Popup_Replay_Panel.ThumbnailTexture;
		
		Popup_Replay_Panel.Root.SetActive(true);
		
		if(SettingData.Instance().replay == 0){ // On
			Popup_Replay_Panel.labOnOff.text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("Replay_On");
		}else{
			Popup_Replay_Panel.labOnOff.text = RF2UI_Control.instance().m_UI_SystemFont.GetStringByKey("Replay_Off");
		}
	}
	
	public void OnClick_ReplayClose()
	{
		Popup_Replay_Panel.Root.SetActive(false);
	}
	
	public bool IsActiveReplayPopup()
	{
		return Popup_Replay_Panel.Root.activeSelf;
	}
	#endregion
	
	#region 루어 리커버 팝업
	public void OnClickLureRecover(GameObject go)
	{
		switch(go.name)
		{
		case "2_negative_btn":
			Popup_LureRecover_Panel.Root.SetActive(false);
			m_iPopupState = 7;	//CANCEL
			break;
		case "2_positive_btn":
			// LostLureRecoverPrice is set by ShowLureRecoverPopup, so that popup must be shown
			// first; with too few Bucks, general popup 4 opens and this panel stays open.
			if( Player.Instance().Bucks >= LostLureRecoverPrice)
				RF2UI_Control.instance().facebook_json.SendRecoverLure();
			else
				ShowGeneralPopup( 4, RF2UI_Popup_Control.PopupType.PB_YESNO);
			break;
		}
	}
	
	/// <summary>
	/// Fills the recovery panel from LostLure and prices recovery at a fixed 50 percent of the
	/// lure's Bucks cost.
	/// </summary>
	public void ShowLureRecoverPopup()
	{
		int recover_Percent = 50;

		Popup_LureRecover_Panel.labLureName.text = "["+LostLure.LureName_lang+"]";
		Popup_LureRecover_Panel.labLureGrade.text= "["+LostLure.description+"]";
		Popup_LureRecover_Panel.labLureOption.text = "";
		// The else-if chain shows only the first positive bonus in this order, even when the lure
		// has several.
		if( LostLure.flickActionPlus > 0)
			Popup_LureRecover_Panel.labLureOption.text = "["+RF2UI_Control.instance().m_SourceTextData.Get_ICOSTH()+ " +" + ((int)(LostLure.flickActionPlus) ).ToString() + "]";
		else if( LostLure.flickTimePlus > 0)
			Popup_LureRecover_Panel.labLureOption.text = "["+RF2UI_Control.instance().m_SourceTextData.Get_SetTheHookTime()+ " +" + LostLure.flickTimePlus.ToString()  + "]";
		else if( LostLure.reelPerfPlus > 0)
			Popup_LureRecover_Panel.labLureOption.text = "["+RF2UI_Control.instance().m_SourceTextData.Get_IRP()+ " +" + Mathf.RoundToInt(LostLure.reelPerfPlus*100.0f) + "%]";
		else if( LostLure.expGetPlus > 0 )
			Popup_LureRecover_Panel.labLureOption.text = "["+RF2UI_Control.instance().m_SourceTextData.Get_ItemGet()+ " +" + Mathf.RoundToInt(LostLure.expGetPlus*100.0f) + "%]";
		else if( LostLure.powerPlus > 0)
			Popup_LureRecover_Panel.labLureOption.text = "["+RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(4)+ " +" + LostLure.powerPlus.ToString() + "]";
		else if( LostLure.tensionPlus > 0)
			Popup_LureRecover_Panel.labLureOption.text = "["+RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(5)+ " +" + LostLure.tensionPlus.ToString() + "]";

		Popup_LureRecover_Panel.Root.GetComponent<Popup_LureRecoverFont>().SetDescTxt( recover_Percent );
		Popup_LureRecover_Panel.labPriceOrg.text = LostLure.bucks.ToString();
		// Multiplies before dividing, so integer division rounds down once at the end; a 75-Bucks
		// lure costs 75*50/100 = 37.
		LostLureRecoverPrice = LostLure.bucks * recover_Percent/100;
		Popup_LureRecover_Panel.labPriceRecover.text = LostLureRecoverPrice.ToString();
		Popup_LureRecover_Panel.Root.SetActive(true);
	
		// Resetting first makes the scale-in tween replay on every show.
		Popup_LureRecover_Panel.Tween_scale_panel.ResetToBeginning();
		Popup_LureRecover_Panel.Tween_scale_panel.PlayForward();
	}

	#endregion

	#region 맵 오픈 팝업
	
	/// <summary>
	/// Hides the general popup and opens the map panel with false for the given map index.
	/// </summary>
	public void ShowBuyMapOpen(int mapIndex)
	{
		Popup_General_Panel.Root.SetActive(false);
		popup_openMap_Panel.ShowPopup(false, mapIndex);
	}

	public void ShowOpenMapPoupup(bool isLvOpen)
	{
		popup_openMap_Panel.ShowPopup(isLvOpen, m_iOpenMapIndex);
	}

	/// <summary>
	/// Marks the current map as opened in the day or the other state array, using the mode-free map
	/// ID, then asks RF2UI_Control for the next map. Each close shows the next map until
	/// CheckMapOpen returns -1, and then general popup 99 ends the chain.
	/// </summary>
	public void CloseOpenMapPopup()
	{
		int iMapID = GlobalData.Instance().GetMapIDNoneMode(m_iOpenMapIndex);
		if(GlobalData.Instance().IsDayMode(m_iOpenMapIndex))
		{
			Player.Instance().MapOpenState_Normal[iMapID] = 1;
		}
		else
		{
			Player.Instance().MapOpenState_Ex[iMapID] = 1;
		}

		m_iOpenMapIndex = RF2UI_Control.instance().CheckMapOpen();
		if(m_iOpenMapIndex == -1)
		{
			ShowGeneralPopup(99, PopupType.PB_OK);
		}
		else
		{
			popup_openMap_Panel.ShowPopup(true, m_iOpenMapIndex);
		}
	}
	#endregion

	#region 구글 플레이 팝업
	/// <summary>
	/// Returns true only when the Google Play popup was open and has now been closed, so the caller
	/// can treat the back key as handled.
	/// </summary>
	public bool CheckGooglePopupBackKey() {
		if ( NGUITools.GetActive( Popup_googlePlay.Root ) ) {
			Popup_Back.SetActive( false );
			Popup_googlePlay.Root.SetActive( false );
			RF2UI_Control.instance().isLoadGooglePopup = false;
			
			return true;
		}
		return false;
	}
	#endregion
	
	#region 수리
	/// <summary>
	/// An existing repair prefab counts as an open repair popup, and the back key acts like
	/// pressing no.
	/// </summary>
	public bool checkRepairBackKey() {
		if ( repair_frefab != null ) {
			ClickRepair(false);
			
			return true;
		}
		return false;
	}
	/// <summary>
	/// m_iREpair_kind picks the request ClickRepair sends: 0 rod, 1 line, and any other value
	/// repairs both using m_iRepair_Rid and m_iRepair_Lid.
	/// </summary>
	public void ShowRepairPopup(int kind, int costValue)
	{
		m_iREpair_kind = kind;
		// 프리팹 로드
		if(repair_frefab != null) {
			// Destroying the old instance keeps at most one repair panel under the popup root.
			Destroy(repair_frefab);
		}
		repair_frefab = AssetBundleMgr.LoadABPrefab( "Assets/AB_Prefab/Popup2/", "Repair_Panel" );
		repair_frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;
		repair_frefab.transform.localPosition = PopupPoint.transform.localPosition;
		repair_frefab.transform.localRotation = PopupPoint.transform.localRotation;
		repair_frefab.transform.localScale = PopupPoint.transform.localScale;
		
		// 팝업 설정
		repair_frefab.transform.GetComponent<RepairPanel>().ShowPopup(costValue);
	}
	
	public void ClickRepair(bool isYes)
	{
		if ( isYes ) {
			//Rod Repair
			if(m_iREpair_kind == 0)
			{
				if(m_iCoins_repairID > 0)
				{
					// Exceptions from the request are caught and dropped, and the panel is still
					// removed below.
					try{
						RF2UI_Control.instance().facebook_json.Equip_Repair(0, (int)rodData.id, 0);
					}catch{}
				}
			}
			//Line Repair
			else if(m_iREpair_kind == 1)
			{
				if(m_iCoins_repairID > 0)
				{
					try{
						RF2UI_Control.instance().facebook_json.Equip_Repair(1, (int)lineData.id, 0);
					}catch{}
				}	
			}
			//All Repair
			else
			{
				RF2UI_Control.instance().facebook_json.Equip_RepairAll(m_iRepair_Rid, m_iRepair_Lid, 0);
			}
		}
		else{
			if ( m_iPopupComplete > 0 ) {
				m_iPopupComplete = 0;
			}
		}

		// 프리팹 제거
		if(repair_frefab != null) {
			// The prefab is removed after both yes and no.
			Destroy(repair_frefab);
		}
	}
	
	#endregion
	
	#region 성장
	public void ShowUpgradePopup(int currnetLv, int currentval, int nextVal, int costValue, bool isRod, bool isBucks)
	{
		// Loads a new upgrade panel on each call; this class keeps no reference to it.
		GameObject frefab = AssetBundleMgr.LoadABPrefab( "Assets/AB_Prefab/Popup2/", "Upgrade_Panel" );
		frefab.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;
		frefab.transform.localPosition = PopupPoint.transform.localPosition;
		frefab.transform.localRotation = PopupPoint.transform.localRotation;
		frefab.transform.localScale = PopupPoint.transform.localScale;
		
		frefab.transform.GetComponent<UpgradePanel>().ShowPopup(currnetLv, currentval, nextVal, costValue, isRod, isBucks);

	}

	public void ClickUpgradePopup(bool isRod, bool isBucks, bool isYes)
	{
		// When isBucks is set, the panel is a currency prompt and the answer goes to
		// OnClickBucksYesNo instead of an upgrade request.
		if ( isBucks ) { //크레딧 부족 팝업
			OnClickBucksYesNo( isYes );
		}
		else {
			if ( isYes ) {
				if(isRod)
				{
					if(m_iCoins_upgradeID > 0)
					{
						try{
							RF2UI_Control.instance().facebook_json.Equip_Upgrade(0, (int)rodData.id, 0);
						}catch{}
					}

					// m_iEquip_kind records rod or line even when m_iCoins_upgradeID is 0 and no
					// request is sent.
					m_iEquip_kind = 0;
				}
				else
				{
					if(m_iCoins_upgradeID > 0)
					{
						try{
							RF2UI_Control.instance().facebook_json.Equip_Upgrade(1, (int)lineData.id, 0);
						}catch{}
					}

					m_iEquip_kind = 1;
				}
			}
			else {
				if ( m_iPopupComplete > 0 ) {
					m_iPopupComplete = 0;
				}

				// Cancelling clears the pending upgrade ID, so the upgrade requests above are
				// skipped until it is set again.
				m_iCoins_upgradeID = 0;
			}
		}
	}
	#endregion

	#region 아이템 구매팝업
	public void ShowItemPurchasePopup(int itemKind, int itemStoreIndex, int price)
	{
		// Only itemKind and price reach the purchase panel.
		popup_ItemPurchase.ShowPopup(itemKind, price);
	}		
	#endregion
	
	#region 스팟 도감 팝업
	public void ShowSpotAlbum()
	{
		StartCoroutine(CreateSpotAlbum());
	}
	
	/// <summary>
	/// Waits for the end of the frame, replaces any open spot album with a newly loaded one at the
	/// popup root's origin, initializes it, then hides the blocking panel.
	/// </summary>
	IEnumerator CreateSpotAlbum()
	{
			yield return new WaitForEndOfFrame();
			if(mapFishInfo != null)
			{
				if(mapFishInfo.gameObject != null)
				{
					Destroy(mapFishInfo.gameObject);
				}
				
				mapFishInfo = null;
			}
			
			mapFishInfo = AssetBundleMgr.LoadABPrefab( "Assets/AB_Prefab/Popup2/", "MapFishInfo" ).GetComponent<MapFishInfo>();
			mapFishInfo.transform.parent = RF2UI_Control.instance().UI_Root_prefab_Popup.transform;
			mapFishInfo.transform.localPosition = Vector3.zero;
			mapFishInfo.transform.localScale = Vector3.one;
			
			mapFishInfo.InitItem();	

			RF2UI_Control.instance().blockPanel.SetActive(false);
	}
	
	public void ChangeSpotAlbumQuest()
	{
		// Does nothing when no album is open, and clears a reference whose object is gone.
		if(mapFishInfo == null)
				
			return;
			
		if(mapFishInfo.gameObject == null)
		{
			mapFishInfo = null;
			return;
		}
		
		mapFishInfo.SetMissionInfo();
	}

	/// <summary>
	/// The back key destroys the album; returns true only when one was open.
	/// </summary>
	public bool CheckSpotAlbumBackKey() {
		if ( mapFishInfo != null )
		{
			if(mapFishInfo.gameObject != null)
			{
				Destroy(mapFishInfo.gameObject);
			}
			mapFishInfo = null;
			return true;
		}
		return false;
	}
	#endregion

	/// <summary>
	/// A positive value is reset to 0 by the no branches of ClickRepair and ClickUpgradePopup.
	/// </summary>
	public void SetPopupComplete(int num)
	{
		m_iPopupComplete = num;
	}

	#region 멤버쉽 팝업
	public void OpenMembershipPopup()
	{
			// Skips OpenPopup when the membership panel is already active, so it is not opened
			// again over itself.
			if(!popup_Membership.gameObject.activeSelf)
			{
				popup_Membership.OpenPopup();
			}
	}
	#endregion


	#region 계정 관리 팝업
	public void ShowAccountMgrPopup()
	{
		Popup_Account.GetComponent<AccountMgr>().OpnePopup();
	}
	#endregion
}
