/*
 * Builds requests for numbered server protocols and applies some of their results to the game and
 * its UI. It has AES-256 string helpers, a way to add bought equipment to the lists held in
 * result_Json_5002, a friends' fish-ranking panel whose pictures load in coroutines, a battle log
 * kept in BattleLogJson across a fight, and many small Req/Send methods. Each of those methods
 * stores its arguments in fields, then calls SetJsonData with a fixed protocol number. The battle
 * log methods depend on call order: InitBattleLog first, then any Pause/Resume pairs and item or
 * combo counters, and BattleLogSetResult last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Globalization;
using JsonFx.Json;
using UnityEngine;
using Vectrosity;
using LitJson;

public partial class RF2Facebook_Json : MonoBehaviour
{
	/// <summary>
	/// Callback type that receives the response text of a server request as one string.
	/// </summary>
	public delegate void OnServerReturn(string wwwdata);

	#region Json
	/// <summary>
	/// Reverses AESEncrypt256: decodes Base64 input, decrypts with the same settings, then reads
	/// the bytes as UTF-8. The key is the UTF-8 bytes of the key string, so a 256-bit key needs a
	/// 32-byte string.
	/// </summary>
	private string Decrypt256(string data_Input, string key)
	{	// AES 256 Decrypt
		RijndaelManaged myRijndael = new RijndaelManaged ();
		myRijndael.KeySize = 256;			// 256 : 32 Size
		myRijndael.BlockSize = 128;			// Default 128 (AES)
		myRijndael.Mode = CipherMode.CBC;	// Default CBC
		// Zero padding puts no length marker in the data, so the zero bytes are stripped by
		// TrimEnd('\0') below. That also removes any real trailing NUL characters in the text.
		myRijndael.Padding = PaddingMode.Zeros;
		myRijndael.Key = Encoding.UTF8.GetBytes (key);
		// The IV length must equal the 128-bit block size, so it is 16 bytes.
		myRijndael.IV = new byte[16];			// 128
		var decryptor = myRijndael.CreateDecryptor ();

		byte[] encText = null;
		using (var ms = new MemoryStream()) {
			// The CryptoStream writes its last block only when it is disposed. That is why
			// ms.ToArray() is read after this inner using closes.
			using(var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write)) {
				byte[] base64_bytes = Convert.FromBase64String(data_Input);
				cs.Write (base64_bytes,0,base64_bytes.Length);
			}
			encText = ms.ToArray ();
		}
		string act_encText = Encoding.UTF8.GetString (encText).TrimEnd ('\0');
		return act_encText;
	}
	
	/// <summary>
	/// Encrypts the UTF-8 bytes of data_Input with AES in CBC mode and returns Base64. Zero padding
	/// fills the data to a multiple of 16 bytes. For example, 20 input bytes become 32 cipher bytes
	/// and 44 Base64 characters.
	/// </summary>
	private string AESEncrypt256(string data_Input, string key)
	{	// AES 256 Encrypt
		RijndaelManaged myRijndael = new RijndaelManaged ();
		myRijndael.KeySize = 256;			// 256 : 32 Size
		myRijndael.BlockSize = 128;			// Default 128 (AES)
		myRijndael.Mode = CipherMode.CBC;	// Default CBC
		myRijndael.Padding = PaddingMode.Zeros;
		myRijndael.Key = Encoding.UTF8.GetBytes (key);
		myRijndael.IV = new byte[16];			// 128
		var encryptor = myRijndael.CreateEncryptor (myRijndael.Key, myRijndael.IV);
		
		byte[] encText = null;
		byte[] bytes = Encoding.UTF8.GetBytes (data_Input);
		using (var ms = new MemoryStream()) {
			using(var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write)) {
				cs.Write (bytes, 0, bytes.Length);
			}
			// Read after the CryptoStream is disposed so that the final padded block is included.
			encText = ms.ToArray ();
		}
		
		string act_encText = Convert.ToBase64String (encText);
		return act_encText;
	}
	#endregion
	#region Equip json
	/// <summary>
	/// mType picks the category: 0 rod, 1 line, 2 lure, 3 reel. Any other value does nothing. Each
	/// case appends one entry, whose first constructor argument repeats the type code, and hands
	/// the whole list back to result_Json_5002.
	/// </summary>
	public void Equip_List_Add(int mType,int mID,long mRIndex,int lureCount)
	{
		Player mPlayer = Player.Instance ();
		switch (mType) {
		case 0: // rod
			RodData RodGoods = mPlayer.Inventory.GetRodDataFromID_NGUI (mID);
			if(RodGoods != null){
				return; // 기존 보유 자료 
			}
			// A new rod starts at the store catalogue's maximum durability, truncated to int; for
			// example, 99.7 becomes 99.
			int rDurability = (int)FishingStore.Instance ().SalesGoods.GetRodDataFromID_NGUI (mID).CurMaxDuration;
			list_rod.Add (new Result_5002.Result_5002_Data_Rod (0, mRIndex, mID, 1, rDurability));
			result_Json_5002.SetRod(list_rod);
			break;
		case 1: // line
			LineData LineGoods = mPlayer.Inventory.GetLineDataFromID_NGUI (mID);
			if(LineGoods != null){
				return;
			}
			int lDurability = (int)FishingStore.Instance ().SalesGoods.GetLineDataFromID_NGUI (mID).CurMaxDuration;
			list_line.Add (new Result_5002.Result_5002_Data_Line (1, mRIndex, mID, 1, lDurability));
			result_Json_5002.SetLine(list_line);
			break;
		case 2: // lure
			LureData lureGoods = mPlayer.Inventory.GetLureDataFromID_NGUI (mID);
			int lCount = lureCount;
			if(lureGoods != null){
				// A lure entry carries the new total, not the amount just bought. For example, 5
				// owned plus 3 bought gives 8.
				lCount += lureGoods.Quantity;
			}
			list_lure.Add(new Result_5002.Result_5002_Data_Lure(2, mRIndex, mID, lCount));
			result_Json_5002.SetLure(list_lure);
			break;
		case 3: // reel
			list_reel.Add (new Result_5002.Result_5002_Data_Reel (3, mRIndex, mID));
			result_Json_5002.SetReel (list_reel);
			break;
		}
	}
	#endregion
	
	//facebook Friend 정보 가져오기 
	
	IEnumerator GetTexture_FacebookFriends_Rank(GameObject[] high_grp, int mFriendIdx, long longId){
		// Pictures are cached in FriendID under "f_" plus the numeric id. The Graph picture URL is
		// downloaded only on a cache miss. A download is cached and shown only if it has no error
		// and is at least 50 pixels wide; otherwise the slot keeps whatever picture the caller
		// set.
		string socialID = "f_"+longId.ToString();
		long m_longId = longId;
		Texture2D tex = FriendID.GetFriendPics(socialID);
		
		if (tex == null)
		{
			using (WWW www = new WWW("https://graph.facebook.com/" + m_longId + "/picture"))
			{
				yield return www;
				if (string.IsNullOrEmpty(www.error) && www.texture != null && www.texture.width >= 50)
				{
					FriendID.AddFriendPics(socialID, www.texture);
					high_grp[mFriendIdx].transform.GetChild(0).FindChild("3_friend_picture").gameObject.GetComponent<UITexture>().mainTexture = www.texture;
				}
		    }
		}
		else
		{
			high_grp[mFriendIdx].transform.GetChild(0).FindChild("3_friend_picture").gameObject.GetComponent<UITexture>().mainTexture = tex;
		}
	}
	
	/// <summary>
	/// Two requests run in a row. The profile request is read into Result_GoogleProfile for its
	/// image URL, and only when that succeeds is the image itself downloaded. The cache key is "g_"
	/// plus the id.
	/// </summary>
	IEnumerator GetTexture_GoogleFriends_Rank(GameObject[] high_grp, int mFriendIdx, string googleID){
		
		string socialID = "g_"+googleID;
		
		Texture2D tex = FriendID.GetFriendPics(socialID);
		
		if (tex == null)
		{
			string pUrl = null;
			
			using (WWW www = new WWW("https://www.googleapis.com/plus/v1/people/"+googleID+"?fields=image&key=YOUR_GOOGLE_API_KEY"))
			{
				yield return www;
				if (string.IsNullOrEmpty(www.error))
				{
					Result_GoogleProfile result = JsonFx.Json.JsonReader.Deserialize<Result_GoogleProfile>(www.text);	
					pUrl = result.image.url;
				}
			}
			
			if(pUrl != null){
				using (WWW www = new WWW(pUrl))
				{
					yield return www;
					if (string.IsNullOrEmpty(www.error) && www.texture != null && www.texture.width >= 50)
					{
						FriendID.AddFriendPics(socialID, www.texture);
						high_grp[mFriendIdx].transform.GetChild(0).FindChild("3_friend_picture").gameObject.GetComponent<UITexture>().mainTexture = www.texture;
					}
			    }
			}
		}
		else
		{
			high_grp[mFriendIdx].transform.GetChild(0).FindChild("3_friend_picture").gameObject.GetComponent<UITexture>().mainTexture = tex;
		}
	}

    
	/// <summary>
	/// Comparison for List.Sort that orders records by weight, heaviest first. Weights are parsed
	/// with the invariant culture, so "12.5" sorts before "8.3" whatever the device locale is.
	/// </summary>
	private static int FishRankSort(Result_6006.Result_6006_Data a, Result_6006.Result_6006_Data b){
		float aFishWeigth = float.Parse(a.fishrecord, CultureInfo.InvariantCulture);
		float bFishWeigth = float.Parse(b.fishrecord, CultureInfo.InvariantCulture);
		if(aFishWeigth == bFishWeigth) return 0;
		else // 내림 차순
		{
			if(aFishWeigth > bFishWeigth) return -1;
			else return 1;
		}
	}
	
	/// <summary>
	/// Fills the ranking slots from list_rank. Slot 0 is kept for the player's own row, and other
	/// rows use slots 2 upward, so high_grp needs at least 7 entries. Rows are placed 144 units
	/// apart along x.
	/// </summary>
	private void SetFishRankInfo(GameObject[] high_grp, List<Result_6006.Result_6006_Data> list_rank){
		//6006 랭킹 정보 갱신 
		float 	iItemValue = 144;
		Vector3 vTarget = Vector3.zero;
        for (int i = 0; i < high_grp.Length; i++){
			high_grp[i].SetActive(false);
		}
		
		// 999999 serves as a "not found" mark that the check below five places excludes.
		int i_MyInfoIdx = 999999;
		string mynick = GameMain.Instance ().NICKNAME;
		
		Result_6006.Result_6006_Data rankMydata = list_rank.Find(t => t.firstname.Equals(mynick));
		// Adds the player with the current m_Fish_Lbs when they are not among the returned ranks,
		// so the lookups by nickname below can find them.
		if(rankMydata == null){
			// 친구들 중 앱을 사용하는 중에 순위에 들지 못하였을 경우 
			list_rank.Add(new Result_6006.Result_6006_Data(facebook_Long_Id.ToString(),mynick,m_Fish_Lbs.ToString(),GlobalData.Instance ().login_SocialID,GlobalData.Instance().login_SocialType));
		}
		// Counted after the player may have been added, so the player is included.
		int real_rank =  list_rank.Count;
		
		// 처치한 물고기와 등록순위 불일치 오류 수정 추가 
		if(m_Fish_Lbs != GameData.Instance ().FishSize) {
			m_Fish_Lbs =  m_Fish_Lbs_base = GameData.Instance ().FishSize;
		}
		i_MyInfoIdx = list_rank.FindIndex(t => t.firstname.Equals(mynick));
		float iFishRecord = float.Parse(list_rank[i_MyInfoIdx].fishrecord, CultureInfo.InvariantCulture);
		if(iFishRecord < m_Fish_Lbs_base){ // 잡히는 순간에 랭킹 100 이내의 물고기 무게 보다 클 경우 목록에서 정렬을 잘못할 수 있으므로 표시된 랭킹의 경우만 로직을 적용하고 그 외의 랭킹의 경우는 사용자가 접속시 잡힌 물고기의 최대 무게를 기준으로 순위를 정해준다.
			float m_value = m_Fish_Lbs = m_Fish_Lbs_base;
			list_rank[i_MyInfoIdx].fishrecord = m_value.ToString();
		}
		list_rank.Sort(FishRankSort); // 사용자 예외 처리 및 정렬 
        i_MyInfoIdx = list_rank.FindIndex(t => t.firstname.Equals(mynick));
		
        int showCnt = (real_rank > 5) ? 5 : real_rank;
		int idxType = 2;
		int idx = 0;
		
        for (int i = 0; i < showCnt; i++)
        {
			// idxType goes up on every row, including the player's. With the player at index 1,
			// the rows use slots 2, 0 and 4, and slot 3 stays unused.
			idx = (i == i_MyInfoIdx) ? 0 : idxType;
			high_grp[idx].SetActive(true);
			high_grp[idx].transform.GetChild(0).FindChild("3_lbs_Value").gameObject.GetComponent<UILabel>().text = string.Format("{0:f2}", float.Parse(list_rank[i].fishrecord, CultureInfo.InvariantCulture));
			high_grp[idx].transform.GetChild(0).FindChild("4_name_Label").gameObject.GetComponent<UILabel>().text = list_rank[i].firstname;
			high_grp[idx].transform.GetChild(0).FindChild("4_ranking").gameObject.GetComponent<UILabel>().text = (i+1).ToString();
			high_grp[idx].name = string.Format("{0:d2}_HighScore",i+1);
			if(i == 0){
				high_grp[idx].transform.GetChild(0).FindChild("5_crown").gameObject.SetActive(true);
				high_grp[idx].transform.GetChild(0).FindChild("5_crown_sdw").gameObject.SetActive(true);
			}else{
				high_grp[idx].transform.GetChild(0).FindChild("5_crown").gameObject.SetActive(false);
				high_grp[idx].transform.GetChild(0).FindChild("5_crown_sdw").gameObject.SetActive(false);
			}
			// Rank index times 144, so the third row sits at x = 288.
			vTarget.x = i * iItemValue;
			high_grp[idx].transform.localPosition = vTarget;
			// Other players first show the placeholder. The coroutine gets the same slot index, so
			// a picture that arrives later lands in the right row. soType 2 takes the Google path.
			if(!mynick.Equals(list_rank[i].firstname)){
				high_grp[idx].transform.GetChild(0).FindChild("3_friend_picture").gameObject.GetComponent<UITexture>().mainTexture = mFriendEvent.mRF2UI_Control.Facebook_notImage;
				if(list_rank[i].soType == 2) //googel
					StartCoroutine(GetTexture_GoogleFriends_Rank(high_grp, idx, list_rank[i].so_userid));
				else
					StartCoroutine (GetTexture_FacebookFriends_Rank(high_grp,idx,long.Parse(list_rank[i].userid)));
			}else{
				// The player's own picture comes only from the cache, with no download, and it
				// must be at least 50 pixels wide to be used.
				string mFriendType = "f_" + list_rank[i].userid.ToString ();
				if(list_rank[i].soType == 2)
					mFriendType = "g_"+list_rank[i].so_userid;
				Texture mT = FriendID.GetFriendPics(mFriendType);
				if(mT != null && mT.width >= 50){
					high_grp[idx].transform.GetChild(0).FindChild("3_friend_picture").gameObject.GetComponent<UITexture>().mainTexture = mT;
				}else{
					high_grp[idx].transform.GetChild(0).FindChild("3_friend_picture").gameObject.GetComponent<UITexture>().mainTexture = mFriendEvent.mRF2UI_Control.Facebook_notImage;
				}
			}
			high_grp[idx].SetActive (true);
			idxType++;
		}
		// 나의 정보가 5위 아래에 표시되는 경우
		if(i_MyInfoIdx >= 5 && i_MyInfoIdx < 999999){
			high_grp[0].SetActive(true);
			high_grp[0].transform.GetChild(0).FindChild("3_lbs_Value").gameObject.GetComponent<UILabel>().text = string.Format("{0:f2}", float.Parse(list_rank[i_MyInfoIdx].fishrecord, CultureInfo.InvariantCulture));
			high_grp[0].transform.GetChild(0).FindChild("4_name_Label").gameObject.GetComponent<UILabel>().text = list_rank[i_MyInfoIdx].firstname;
			high_grp[0].transform.GetChild(0).FindChild("4_ranking").gameObject.GetComponent<UILabel>().text = ((i_MyInfoIdx+1).ToString());
			high_grp[0].name = string.Format("{0:d2}_HighScore",i_MyInfoIdx+1);
			high_grp[0].transform.GetChild(0).FindChild("5_crown").gameObject.SetActive(false);
			high_grp[0].transform.GetChild(0).FindChild("5_crown_sdw").gameObject.SetActive(false);
			
			vTarget.x = 5 * iItemValue;
			high_grp[0].transform.localPosition = vTarget;
			
			string mFriendType = "f_" + list_rank[i_MyInfoIdx].userid.ToString ();
			if(list_rank[i_MyInfoIdx].soType == 2)
				mFriendType = "g_"+list_rank[i_MyInfoIdx].so_userid;
			Texture mT = FriendID.GetFriendPics(mFriendType);
			if(mT != null){
				high_grp[0].transform.GetChild(0).FindChild("3_friend_picture").gameObject.GetComponent<UITexture>().mainTexture = mT;
			}else{
				high_grp[0].transform.GetChild(0).FindChild("3_friend_picture").gameObject.GetComponent<UITexture>().mainTexture = mFriendEvent.mRF2UI_Control.Facebook_notImage;
			}
		}
		// The grid to reposition is reached through the parent of the slot's parent.
		StartCoroutine(Sort_High_Grp(high_grp[0].transform.parent.parent.gameObject));
	}
	
	/// <summary>
	/// Asks the grid to reposition, waits 0.2 s so that it can lay out, then springs the panel to a
	/// fixed position with strength 6.
	/// </summary>
	IEnumerator Sort_High_Grp(GameObject go){
		mFriendEvent.mRF2UI_Control.BattleResult_grp.HighScore_Grid.GetComponent<UIGrid>().repositionNow = true;
		yield return new WaitForSeconds(0.2f);
		SpringPanel.Begin(go,new Vector3(-234,-382,0),6f);
	}
		
	IEnumerator Synk_Energy_wait()
	{
		// Waits one second before the energy alarm is set.
		yield return new WaitForSeconds(1);
		Player.Instance().SetEnergyAlarm();
	}
	
	#region 대회 프로토콜 
	/// <summary>
	/// The Req methods below pass SetJsonData only a number, false and null. Any arguments reach
	/// the request through the fields set just before the call, so those assignments must come
	/// first.
	/// </summary>
	public void ReqTournamentList(){
		SetJsonData(7100, false, null);
	}
	
	public void ReqTournamentPrize(int mapIndex){
		Support.StartIndicator();
		sIndex = mapIndex;
		// For a tournament that already has results, 7107 is sent; otherwise 7103 is sent.
		if(mFriendEvent.mRF2UI_Control.CurrentTournament.tIsResult)
			SetJsonData (7107, false, null);
		else
			SetJsonData (7103, false, null);
	}
	
	public void ReqEnterTournament(int mapIndex){
		Support.StartIndicator();
		sIndex = mapIndex;
		SetJsonData(7101, false, null);
	}
	
	public void ReqMyRanking(bool isFirst,int type){
		isFirstRanking = isFirst;
		tourRankingType = type;
		SetJsonData(7105, false, null);
	}
	
	public void ReqTournamentRaking(int mapIndex,int rankType){
		tourRankingMap = mapIndex;
		tourRankingType = rankType;
		SetJsonData(7104, false, null);
	}
	
	public void ReqTournamentResultList(){
		SetJsonData(7106, false, null);
	}
	#endregion	
	#region Help 프로토콜		
	public void ReqHelpEnd(int num){
		// Stored one higher than given, so tip 0 is sent as 1.
		endHelpNum = num+1;
		SetJsonData (4014, false, null);
	}
	#endregion	
	#region 배틀 프로토콜 
	/// <summary>
	/// Reuses or creates BattleLogJson and resets every counter for a new fight. It also records
	/// the starting rod and line durability and the start time used by later BattleLog calls.
	/// </summary>
	public void InitBattleLog()
	{
		if(BattleLogJson == null) {
			BattleLogJson = new Json_2060();
		}
		Player mPlayer = Player.Instance();
		GameData mGame = GameData.Instance();
		int fishID = FishManager.Instance().fishId;
		
		
		BattleLogJson.getSC = 0;
		BattleLogJson.getBucks = 0;
		// Fish	
		if(!HelpMgr.Instance().IsEndBaseTutorial())
			BattleLogJson.fishid = 10000;
		else
			BattleLogJson.fishid = fishID;
		
		// Ids of 900 and above get zero grade, weight, big-fish flag and price.
		if(fishID >= 900){
			BattleLogJson.fishgrade = 0;
			BattleLogJson.fishwe = "0";
			BattleLogJson.bigfishFlag = 0;
			BattleLogJson.fishprice = 0;
		}else{
			BattleLogJson.fishgrade = (int)mGame.fishData.level;
			BattleLogJson.fishwe = string.Format("{0:f2}",mGame.fishData.Size);
			if((float)mGame.fishData.baseSize < mGame.fishData.Size)
				BattleLogJson.bigfishFlag = 1;
			else
				BattleLogJson.bigfishFlag = 0;
			
			int fishPrice = 0;
			// Price is round(priceRatio × Size × TStoreRatio), and ids from 500 to 899 double it
			// after rounding. For example, 2 × 3.4 × 1 = 6.8 gives 7, and 14 for id 600.
			if(fishID < 500)
				fishPrice = Mathf.RoundToInt((float)mGame.fishData.priceRatio * mGame.fishData.Size * GlobalData.Instance().TStoreRatio);
			else
				fishPrice = Mathf.RoundToInt((float)mGame.fishData.priceRatio * mGame.fishData.Size * GlobalData.Instance().TStoreRatio) * 2;
			
			BattleLogJson.fishprice = fishPrice;
		}
		long rIndex,lIndex,lureIndex;
		rIndex = 0; lIndex = 0; lureIndex = 0;
		// Maps the selected rod, line and lure ids to their rIndex in the equipment lists. The
		// last match wins, and an index stays 0 if there is no match.
		for(int i =0; i < this.result_Json_5002.data_rod.Length;i++){
			if(this.result_Json_5002.data_rod[i].rID == (int)mPlayer.GetSelectRodData().id){
				rIndex = long.Parse (this.result_Json_5002.data_rod[i].rIndex.ToString());
			}
		}
		for(int i = 0; i < this.result_Json_5002.data_line.Length;i++){
			if(this.result_Json_5002.data_line[i].rID == (int)mPlayer.GetSelectLineData().id){
				lIndex = long.Parse (this.result_Json_5002.data_line[i].rIndex.ToString());
			}
		}
		for(int i = 0; i < this.result_Json_5002.data_lure.Length;i++){
			if(this.result_Json_5002.data_lure[i].rID == (int)mPlayer.GetSelectLureData().id){
				lureIndex = long.Parse (this.result_Json_5002.data_lure[i].rIndex.ToString());
			}
		}
		RodData selectRod = mPlayer.GetSelectRodData();
		BattleLogJson.rodIndex = rIndex;
		// Saved so that BattleLogSetResult can compute how much durability the fight used.
		logStartRodDur = selectRod.CurDuration;
		BattleLogJson.rodUpgrade = selectRod.UpgradeLevel + 1;
		
		LineData selectLine = mPlayer.GetSelectLineData();
		BattleLogJson.lineIndex = lIndex;
		logStartLineDur = selectLine.CurDuration;
		BattleLogJson.lineUpgrade = selectLine.UpgradeLevel + 1;
		
		BattleLogJson.lureIndex = lureIndex;
		
		BattleLogJson.gExp = 0;
		
		// MapIndex
		int mapIndex = GlobalData.Instance().GetMapID(RF2UI_Control.instance().selectMapControl.MapIndex,RF2UI_Control.instance().selectMapControl.CURR_MODE);
		BattleLogJson.mapIndex = mapIndex;
		
		// Reeling
		BattleLogJson.reeling = 0;
		logReeling = 0;
		
		if(mFriendEvent.mRF2UI_Control.m_bIsTournament)
			BattleLogJson.tournamentFlag = 1;
		else
			BattleLogJson.tournamentFlag = 0;
		
		// Item
		BattleLogJson.powerUPFlag = 0;
		BattleLogJson.comboCount = 0;
		BattleLogJson.autoswipe = 0;
		BattleLogJson.item408 = 0;
		BattleLogJson.item409 = 0;
		
		if(mPlayer.UseOnePeromon)
			BattleLogJson.item409 = 1;
		
		BattleLogJson.item410 = 0;
		BattleLogJson.getitem408 = 0;
		BattleLogJson.getitem409 = 0;
		BattleLogJson.getitem410 = 0;
		
		
		// vip Info
		if (Player.Instance().IsVIP)
			BattleLogJson.vipable = 1;
		else if (Player.Instance().IsFreeVIP)
			BattleLogJson.vipable = 2;
		else
			BattleLogJson.vipable = 0;

		// Battle Result
		BattleLogJson.bSuccess = 0;
		BattleLogJson.battleTime = 0;
		GameData.Instance().BattleTime = 0;
		logStartTime = System.DateTime.Now;
		// Battle key made of 14 digits of local date and time followed by the user index padded to
		// ten digits, such as 0000000042 for user 42.
		string deviceKey= String.Format("{0}{1:D2}{2:D2}{3:D2}{4:D2}{5:D2}{6:D10}",
		                                logStartTime.Year,logStartTime.Month,logStartTime.Day,logStartTime.Hour,logStartTime.Minute,logStartTime.Second,GlobalData.Instance().UserIndexID);
		BattleLogJson.bIndex = deviceKey;
	}
	/// <summary>
	/// Adds the whole seconds elapsed since the last start or resume to battleTime. Resume then
	/// restarts the clock, so paused time is never counted. Segments of 30.8 s and 20.5 s add up to
	/// 50.
	/// </summary>
	public void BattleLogPause()
	{
		if(BattleLogJson == null) return;
		
		DateTime NowTime= System.DateTime.Now;
		TimeSpan time = NowTime-this.logStartTime;
		BattleLogJson.battleTime += (long)time.TotalSeconds;
	}
	
	public void BattleLogResume()
	{
		if(BattleLogJson == null) return;
		logStartTime = System.DateTime.Now;
	}
	/// <summary>
	/// Unlike Pause and Resume, these counters do not check for null and assume that InitBattleLog
	/// has already run.
	/// </summary>
	public void BattleLogUseItem408()
	{
		BattleLogJson.item408++;
	}
	
	public void BattleLogUseItem410()
	{
		BattleLogJson.item410++;
	}
	
	public void BattleLogUsePowerup()
	{
		BattleLogJson.powerUPFlag = 1;
	}
	
	public void BattleLogUseCombo()
	{
		BattleLogJson.comboCount++;
	}
	
	public void BattleLogAutoSwipe()
	{
		BattleLogJson.autoswipe = 1;
	}
	
	public void BattleLogReeling(float cnt)
	{
		// Kept as a float and truncated to int only when the result is set.
		logReeling+= cnt;
	}
	
	public void BattleLogFailCause(int kind)
	{
		// Only stored in a field; it is not written into BattleLogJson here.
		m_iLogFailCause = kind;
	}
	
	/// <summary>
	/// Closes the log: stores the rewards, the durability used and the final time segment.
	/// </summary>
	public void BattleLogSetResult(int result, int getCoin, int getBucks, int fishid, float fishlbs, int exp, int m408, int m409, int m410)
	{
		
		BattleLogJson.getSC = getCoin;
		BattleLogJson.getBucks = getBucks;
		BattleLogJson.gExp = exp;
		
		Player mPlayer = Player.Instance();
		
		BattleLogJson.getitem408 = m408;
		BattleLogJson.getitem409 = m409;
		BattleLogJson.getitem410 = m410;
		
		BattleLogJson.bSuccess = result;
		
		float endDur = 0;
		
		RodData endRod = mPlayer.GetSelectRodData();
		endDur = endRod.CurDuration;
		// The durability used plus one, truncated. For example, a start of 80 and an end of 75.5
		// give (int)5.5 = 5.
		BattleLogJson.rodDur = (int)(1 + this.logStartRodDur - endDur);
		
		LineData endLine = mPlayer.GetSelectLineData();
		endDur = endLine.CurDuration;
		BattleLogJson.lineDur = (int)(1 + this.logStartLineDur - endDur);
		
		
		DateTime NowTime= System.DateTime.Now;
		TimeSpan time = NowTime-this.logStartTime;
		BattleLogJson.battleTime += (long)time.TotalSeconds;
		// Copies the total play time to GameData for other code to read.
		GameData.Instance().BattleTime = BattleLogJson.battleTime;
		
		BattleLogJson.reeling = (int)logReeling;
	}
	#endregion
	
	#region 상점 아이템 구매 프로토콜	

	public void SendRecoverLure()
	{
		Support.StartIndicator();
		SetJsonData(5010, false, null);
	}
		
	public void SetSyncMembership()
	{
		SetJsonData(6014, false, null);
	}
	#endregion
	#region 메세지박스 프로토콜 
	public void CheckMessageCount()
	{
		SetJsonData(2070, false, null);
	}
	#endregion	
	#region 물고기 사진 프로토콜
	public void ReqAlbumQuest()
	{
		Support.StartIndicator();
		// Both album methods send 4015. The flag records whether the call was the silent check
		// (true) or the request with the indicator shown (false).
		m_bIsCheckAlbumQuest = false;
		SetJsonData(4015, false, null);
	}
	
	public void CheckAlbumQuest()
	{
		m_bIsCheckAlbumQuest = true;
		SetJsonData(4015, false, null);
	}
	
	public void SendDoneAlbumQuest(int fID, int selItemIndex)
	{
		m_iAlbumQuestFishID = fID;
		m_iAlbumQuestItemIndex = selItemIndex;
		SetJsonData(4016, false, null);
	}
	
	public long getFacebookID()
	{
		return facebook_Long_Id;
	}
	
	public void Game_SpotAlubmQuestList(){
		SetJsonData(4017, false, null);
	}
	
	public void SendSpotAlbumDone(int qIndex){
		m_iSpotAlbumeDoneIndex = qIndex;
		SetJsonData(4018, false, null);
	}
	
	public void ReqSpotAlbumCatchFish(int mapIndex){
		m_iSpotAlbumeMapIndex = mapIndex;
		SetJsonData(4019, false, null);
	 
	}
	
	#endregion	
	#region 캐쉬 아이템 구매 프로토콜	
	
	public void SendBuyCompleteCashItem()
	{
		// The editor and Android send 8001. iPhone sends 8002, and no other platform sends
		// anything.
		if (Application.isEditor) {
			SetJsonData(8001, false, null);
		} else {
			if (Application.platform == RuntimePlatform.Android) {
				SetJsonData(8001, false, null);
			}
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			SetJsonData(8002, false, null);
		}
	}
	#endregion	
	#region 광고 프로토콜	
	public void CancelUpdate()
	{
		// Flags are set before the 2020 request is sent.
		bBlackOrMain = false;
		Support.StartIndicator();
		m_bAdCheckInit = true;
		SetJsonData(2020, false, null);
	}

	#endregion
	#region 토너먼트 유저 프로토콜
	public void GetChampTopRankerList(){
		SetJsonData(7303, false, null);
	}
	#endregion
	#region 미션 프로토콜 //2090
	public void GetNowPlayMission(){
		SetJsonData(2090, false, null);
	}
	#endregion
}
