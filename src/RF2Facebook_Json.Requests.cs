/*
 * Builds the JSON body for one numbered server request and starts sending it. SetJsonData first
 * returns early if the network lock is held. Otherwise it stores the optional reply callback under
 * the request number and refreshes the identity and header values from the global singletons. It
 * then serializes a per-number request object, or assembles the JSON text by hand, into strJson.
 * Last it picks url_port_number from the number's range and starts the SendJsonWait coroutine.
 * Most request payloads come from fields of this partial class that callers must set before
 * calling, such as sIndex, the m_Equip_* values, the mGame_* results and result_Json_5002.
 */
using IFacebook;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using Analytics;
using CodeStage.AntiCheat.ObscuredTypes;
using JALVEDOR.GameSetting;
using LitJson;

public partial class RF2Facebook_Json : MonoBehaviour {

	/// <summary>
	/// m_iSendScoket_Number selects both the payload shape and the port; bLocking is handed to
	/// setNetworkLocks before anything is built; onReturn, when not null, becomes the reply handler
	/// stored for this request number.
	/// </summary>
	public void SetJsonData(int m_iSendScoket_Number, bool bLocking = false, OnServerReturn onReturn = null)
  {
    // While the lock is held the call is dropped whole: no callback is registered, strJson and the
    // url fields keep their previous values and nothing is sent.
    if (NetworkLocked)
      return;

    // The lock is applied before the payload is built, so with bLocking true any SetJsonData call
    // made while this one is pending returns at the check above.
    setNetworkLocks(bLocking);

    // A null onReturn leaves any handler already stored for this number in place; a non-null one
    // replaces it, so only the most recent handler per request number is kept.
    if (onReturn != null) {
      if (onServerReturn.ContainsKey(m_iSendScoket_Number))
        onServerReturn[m_iSendScoket_Number] = onReturn;
      else 
        onServerReturn.Add(m_iSendScoket_Number, onReturn);
    }
    
		// Identity values are re-read on every call, so each request header carries the current
		// login state rather than values cached from an earlier request.
		idfa = GlobalData.Instance().RF2IDFA;
		facebookid = GlobalData.Instance().FACEBOOKID;
		userIndex = GlobalData.Instance().UserIndexID;
		facebook_Long_Id = RF2UI_Control.instance().GetFaceBookUserID_Long;
		
		comm = Support.getHeaderDeviceName();
		
		// Request time in milliseconds since the Unix epoch, taken from UTC so the device time
		// zone does not shift it.
		DateTime time = System.DateTime.UtcNow;
		DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		TimeSpan t = time - epoch;
		// TotalSeconds is fractional, so e.g. 1.2345 s gives 1234.5 ms; every SetHeader call below
		// casts this to long, which drops the fraction.
		double millis = t.TotalSeconds * 1000.0;
		// Computed once and reused by several cases; some cases call nowDateToInt() again instead
		// of using this value.
		int nowDateInt = nowDateToInt ();
		
		// The previous request number must be saved before url_socket_number is overwritten on the
		// next line; case 2004 reads strBeforeSocket to report which request failed, and swapping
		// these lines would make it report 2004 itself.
		strBeforeSocket = url_socket_number;
		url_socket_number = m_iSendScoket_Number.ToString();
		#region - 9002 ~ 9069
		// Each case fills strJson for its request. A number with no case here leaves strJson
		// holding whatever the last call put in it.
		switch (m_iSendScoket_Number)
		{
			case 9002 : // 사진저장
				// The 9002 packet comes pre-filled from the UI control; only the header is stamped
				// here.
				Json_9002 tempJson9002 = RF2UI_Control.instance().GetAddAquaPacket(); 
				tempJson9002.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(tempJson9002); // unity3d json
				break;
			
			// These four numbers send the same header-only Json_9003 body; the server tells them
			// apart by url_socket_number.
			case 9003 : // FACEBOOK OGAQUARIUM INFO 요청
			case 9004 : // TWITTSE OGAQUARIUM INFO 요청
			case 9005 : // JALVEDOR(N) OGAQUARIUM INFO 요청
			case 9006 : 
				Json_9003 tempJson9003 = new Json_9003();
				tempJson9003.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(tempJson9003); // unity3d json
				break;
			
			case 9007 : // 토너먼트 관련 서버 리셋 요청
				// Only the common header is set on this reset request.
				Json_9007 JsonGameTourReset = new Json_9007();
				JsonGameTourReset.SetHeader(comm, facebookid, idfa, userIndex ,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(JsonGameTourReset); // unity3d json
				break;
			
			case 6021 : // 이벤트 버닝위켄드 핸들링
				Json_6021 JsonBurnEvent = new Json_6021();
      	JsonBurnEvent.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);	
      	// The event requests 6021 and 6022 add the integer date from nowDateToInt() to the header.
      	JsonBurnEvent.today = nowDateInt;
				strJson = JsonMapper.ToJson(JsonBurnEvent); // unity3d json
				break;
			
			case 6022 : // 이벤트 용궁입장 타입별 단계 조회
				Json_6022 JsonDragonDominName = new Json_6022();
      	JsonDragonDominName.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);	
      	JsonDragonDominName.today = nowDateInt;
				strJson = JsonMapper.ToJson(JsonDragonDominName); // unity3d json
				break;
			
			// All of these numbers send just the common header, via the plain UnityJsonDataHeader
			// type.
			case 4015 : // 던전이벤트 신청요청
			case 4017 : // 호출이벤트 신청
			case 4021 : // 스팟이벤트 신청
			case 7100 : // 시작시 리소스요청
			case 7106 : // 토너먼트 User접속정보 요청
			case 9001 : // FACEBOOK LIVE AQUARIUM INFO 요청
			case 7302 : // 상태값 정상 요청
			case 7303 : // 상태값 점검 요청
			case 2090 : // 캐시 상품 조회
			case 7200 : // 낚시 진행중 클라이언트 체크
				UnityJsonDataHeader JsonNormal = new UnityJsonDataHeader(); 
      	JsonNormal.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(JsonNormal); // unity3d json
				break;
			
			case 2091 :  // 캐시상품 확인메일
				// Header-only body of its own type for the cash alarm request.
				Json_2091 fCachAlarmMin = new Json_2091 ();
				fCachAlarmMin.SetHeader (comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);			
				strJson = JsonMapper.ToJson (fCachAlarmMin); // unity3d json	
				break;
			
			case 7301 : //트랜젝션 UID가져가세유~
				// The transaction UID request adds nothing beyond the header.
				Json_7301 transUID = new Json_7301();
				transUID.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(transUID);
				break;
			
			case 7101:	// 토너먼트 리스트 요청
				Json_7101 JSON_7101 = new Json_7101();
				JSON_7101.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);	
				// sIndex is a shared field: here it carries the map number, while 2000 treats it
				// as a purchase index and 2005 as an item index, so the caller must set it for
				// this request right before calling.
				JSON_7101.mapNum = sIndex;

				strJson = JsonMapper.ToJson(JSON_7101); // unity3d json
				break;
				
			case 7102:	// 토너먼트 참가
				// The Json_7102 object is filled mainly to compute gauge and the rod and line
				// values; the body actually sent is the hand-built string assembled after the
				// loops below.
				Json_7102 ClientTournamentConnectReq = new Json_7102();
				ClientTournamentConnectReq.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);						
				
        ClientTournamentConnectReq.getSC = (int)mGame_GetCoin;
        ClientTournamentConnectReq.getBucks = (int)mGame_GetBuck;
        ClientTournamentConnectReq.fishid = (int)mGame_FishID;
        ClientTournamentConnectReq.fishwe = (float)mGame_FishLbs;
        
        ClientTournamentConnectReq.today = nowDateToInt ();
        
        // 낚시에 진입한 맵
        ClientTournamentConnectReq.mapNum = mFriendEvent.mRF2UI_Control.CurrentTournament.tMap;

				
				Player m_player_obj = Player.Instance();
        // Hook bar value scaled to a whole percentage and truncated, e.g. 0.756 becomes 75.
        ClientTournamentConnectReq.gauge = (int)(m_player_obj.SetTheHookBarValue * 100);

        // Finds the inventory record of the equipped rod in the 5002 load reply by matching rID;
        // if several entries match, the last one wins, and if none match rodIndex and rodDur are
        // never assigned here.
        for(int i = 0;i < result_Json_5002.data_rod.Length; i++)
				{
					if(result_Json_5002.data_rod[i].rID == (int)m_player_obj.GetSelectRodData().id)
					{	
						// rIndex is turned to text and parsed back as long; long.Parse throws if
						// that text is not an integer.
						ClientTournamentConnectReq.rodIndex = long.Parse(result_Json_5002.data_rod[i].rIndex.ToString());
						ClientTournamentConnectReq.rodDur = (int)m_player_obj.GetSelectRodData().CurDuration;						
					}
				}
				
				// Same lookup for the equipped line in the data_line list.
				for(int i = 0 ; i < result_Json_5002.data_line.Length; i++)
				{
					if(result_Json_5002.data_line[i].rID == (int)m_player_obj.GetSelectLineData().id)
					{
						ClientTournamentConnectReq.lineIndex = long.Parse(result_Json_5002.data_line[i].rIndex.ToString());
						ClientTournamentConnectReq.lineDur = (int)m_player_obj.GetSelectLineData().CurDuration;					
					}
				}
					
				ClientTournamentConnectReq.gExp = (int)mGame_GetExp;
				ClientTournamentConnectReq.get408 = (int)mGame_Get408;
        ClientTournamentConnectReq.get409 = (int)mGame_Get409;
        ClientTournamentConnectReq.get410 = (int)mGame_Get410;       
				
				// Hand-written header mirrors the fields SetHeader fills, in the same order: comm,
				// facebookid, idfa, userIndex, gamever, gameid, time.
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";

				strJson += "\"getSC\":"+mGame_GetCoin+ ",";
				strJson += "\"getBucks\":"+mGame_GetBuck+ ",";
				strJson += "\"fishid\":"+mGame_FishID+ ",";
				// Weight is formatted with the invariant culture so the decimal separator is
				// always a dot, e.g. 3.5 rather than 3,5 on devices whose locale uses a comma.
				strJson += "\"fishwe\":"+((float)mGame_FishLbs).ToString(CultureInfo.InvariantCulture)+ ",";
				strJson += "\"gauge\":"+ClientTournamentConnectReq.gauge+ ",";
				strJson += "\"rodIndex\":"+ClientTournamentConnectReq.rodIndex+ ",";
				strJson += "\"rodDur\":"+ClientTournamentConnectReq.rodDur+ ",";
				strJson += "\"lineIndex\":"+ClientTournamentConnectReq.lineIndex+ ",";
				strJson += "\"lineDur\":"+ClientTournamentConnectReq.lineDur+ ",";
				// getItems is a nine-element array: the counts gained of items 408, 409 and 410,
				// then six zeros.
				strJson += "\"getItems\":[";
				strJson += mGame_Get408 + "," +
									mGame_Get409 + "," +
									mGame_Get410 + "," +
									"0,0,0,0,0,0],";
				strJson += "\"today\":"+ ClientTournamentConnectReq.today + ",";
				strJson += "\"mapNum\":"+ ClientTournamentConnectReq.mapNum + ",";
				// Closes the object; gExp is the last field, so no trailing comma.
				strJson += "\"gExp\":" + mGame_GetExp + "}";

				break;
				
			case 7103:	// TV
			case 7107:	// 토너먼트 중도 퇴장 요청
				// 7103 and 7107 send the same body, again taking the map number from sIndex.
				Json_7103 clientTourVideo = new Json_7103();
				clientTourVideo.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				clientTourVideo.mapNum = sIndex;
				strJson = JsonMapper.ToJson(clientTourVideo); // unity3d json
				break;
			
			case 7104:	// 랭킹 리스트 요청
				Json_7104 reqClientTourRanking = new Json_7104();
				reqClientTourRanking.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				// tourRankingMap and tourRankingType must be set by the caller before this
				// request.
				reqClientTourRanking.mapNum = tourRankingMap;
				reqClientTourRanking.type = tourRankingType;
				strJson = JsonMapper.ToJson(reqClientTourRanking); // unity3d json
				break;
				
			case 7105 : // 토너먼트 참가가져오기
				Json_7105 reqTourParti = new Json_7105();
				reqTourParti.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				// Only the ranking type is added; no map number is sent for 7105.
				reqTourParti.type = tourRankingType;
				strJson = JsonMapper.ToJson(reqTourParti); // unity3d json
				break;
				 
			case 2000:	// Cash 잔액 갱신, 상품 구매
				Json_2000 iapReq =  new Json_2000();
				iapReq.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				// sIndex selects the mode: 0 means a balance sync, a positive value a purchase; a
				// negative value leaves chargeStr unassigned.
				iapReq.sIndex = sIndex;
				iapReq.sCoin  = sCoin;
				
				if(sIndex == 0) // 캐시 동기화
					iapReq.chargeStr = "Bucks Sync";
				else if(sIndex > 0) // 구매 요청!!! 
					iapReq.chargeStr = "Buy Use Bucks Sync";
				strJson = JsonMapper.ToJson(iapReq); // unity3d json			
				break;
				
			case 2001 :	// Cash 결제 시스템 리스트 가져오기
				// 2001 and 2003 build identical header-only bodies and differ only in request
				// number.
				UnityJsonDataHeader cashJson2001 = new UnityJsonDataHeader();
      	cashJson2001.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(cashJson2001); // unity3d json
				break;
		
			case 2003 : // Cash 결제 시스템 리스트 가져오기
				UnityJsonDataHeader cashJson = new UnityJsonDataHeader();
      	cashJson.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(cashJson); // unity3d json
				break;
			
			case 2004 : 
				Json_2004 check_info = new Json_2004();
				check_info.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Error report for a failed cash-related request; the base message names the
				// previous request number saved in strBeforeSocket.
				check_info.errmsg = "Bucks sync Error Socket Number = "+strBeforeSocket;
				// Extra detail is appended only for 2000, 2003 and 2005; e.g. after a failed 2000
				// with sIndex 5 and sCoin 100 the message ends " sIndex=5 sCoin=100". Any other
				// previous number gets just the base message.
				switch (strBeforeSocket)
				{
					case "2000" : // 캐시 구매 과정에서 오류가 발생했을때
						check_info.errmsg = check_info.errmsg + " sIndex=" + sIndex +" sCoin="+ sCoin;
						break;
					
					case "2003" : // 유저 인덱스 못받아 올때,,,!!
						check_info.errmsg = check_info.errmsg + " GetUserIndex";
						break;
					
					case "2005" : // 아이템 구매시... 
						// Item count comes from the general popup's multiple-buy counter, the same
						// source case 2005 uses.
						check_info.errmsg = check_info.errmsg + " itemID=" + sIndex + " itemCount=" + mFriendEvent.mRF2UI_Control.popup_control.Popup_General_Panel.Multiple_BuyCount;
						break;
				}
				strJson = JsonMapper.ToJson(check_info); // unity3d json
				break;
				 
			case 2005 : // 아이템 구입
				Json_2005 GameMapBuy = new Json_2005 ();
				GameMapBuy.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				GameMapBuy.itemindex = sIndex;
				// Quantity is read from the general popup panel at send time, so the panel must
				// still hold the chosen count.
				GameMapBuy.itemcount = mFriendEvent.mRF2UI_Control.popup_control.Popup_General_Panel.Multiple_BuyCount;
				strJson = JsonMapper.ToJson(GameMapBuy); // unity3d json			
				break;
			
			case 2010 : // 캐시상품 빠른 수령
			case 2020 : // 이메일 보낸후 정보제공을 위한 캐시 데이타 갱신
			case 2030 : // 애드팜 광고
			case 2040 : // 개별 맵 추가요청.
			case 2050 : // 캐시구입이력
			case 4013 :  // 소셜인지 체크
				// All of these numbers send the header only.
				UnityJsonDataHeader BucksData = new UnityJsonDataHeader();
				BucksData.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(BucksData); // unity3d json
				break;
			
			case 2060 : // 캐쉬 사용내역
			  // Reuses the BattleLogJson field instead of a new object, restamping its header;
			  // case 5010 reads BattleLogJson.bIndex from the same instance.
			  BattleLogJson.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
	      strJson = JsonMapper.ToJson(BattleLogJson); // unity3d json
				break;
			
			case 2070 : // 캐시 쿠폰 사용
				Json_2070 useReqCoupon = new Json_2070();
				useReqCoupon.SetHeader (comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				useReqCoupon.today = nowDateInt;
				strJson = JsonMapper.ToJson(useReqCoupon); // unity3d json				
				break;
			
			case 3000 : // 친구 초대
				Json_3000 recommendJalvedor = new Json_3000();
				recommendJalvedor.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);				
				recommendJalvedor.userid = facebook_Long_Id;
				// Sends the invite token received for the invited friend.
				recommendJalvedor.friend_id = facebook_invite_token; //초데받은친구 토큰 보낸다.
				recommendJalvedor.today = nowDateInt;
				// check is inverted relative to isCheckInvite: true sends 0, false sends 1.
				if(isCheckInvite == true)
					recommendJalvedor.check = 0;
				else
					recommendJalvedor.check = 1;
				strJson = JsonMapper.ToJson(recommendJalvedor); // unity3d json
				break;
			
			case 3001 : // friend list
				Json_3001 flist = new Json_3001();
				flist.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				flist.userid = facebook_Long_Id;
				// Friend ids come as one grouped string from the UI control, not as an array.
				flist.friendsID = RF2UI_Control.instance().GetFaceBookFriendsID_str_grp;
				strJson = JsonMapper.ToJson(flist); // unity3d json
				break;
			
			case 3002 : // Friend List 조회 , 갱신
				// Header-only request to read or refresh the friend list.
				UnityJsonDataHeader fList = new UnityJsonDataHeader();
				fList.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(fList); // unity3d json
				break;
			
			case 3003 : // Friend invite Data Insert
				Json_3003 Friend_invite = new Json_3003 ();
				Friend_invite.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(Friend_invite); // unity3d json
				break;
			
			case 3005 : // 초대받은 유저정보 ( 받은유저 인덱스 넘겨줭 ~ )
				Json_3005 fInfo = new Json_3005();
				fInfo.SetHeader (comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// The long Facebook user id is sent alongside the header for the invited-user
				// lookup.
				fInfo.userid = facebook_Long_Id;
				fInfo.today = nowDateInt;
				strJson = JsonMapper.ToJson(fInfo); // unity3d json
				break;
			
			case 3006 : // 친구초대 이벤트 보상
				Json_3006 GetReward = new Json_3006();
				GetReward.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				GetReward.userid = facebook_Long_Id;
				// pIndex selects which invite reward is claimed.
				GetReward.pIndex = pIndex;
				GetReward.today = nowDateInt;
				strJson = JsonMapper.ToJson(GetReward); // unity3d json
				break;
			
			case 3008 :
				Json_3008 getMultiInfo = new Json_3008();
				getMultiInfo.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(getMultiInfo); // unity3d json
				break;
				 
			case 3009 : // 멀티플레이 시작 요청
				Json_3009 multiBegin = new Json_3009();
				multiBegin.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(multiBegin); // unity3d json
				break;
			
			case 3010 : // 멀티플레이 종료 요청
				Json_3010 multiEnd = new Json_3010();
				multiEnd.SetHeader(comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(multiEnd); // unity3d json
				break;
				
			case 3011 : // 멀티 관련 혐오스 리프레시
				// Header-only refresh for multiplayer state.
				UnityJsonDataHeader multiReset = new UnityJsonDataHeader();
      	multiReset.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(multiReset); // unity3d json
				break;
			
			case 3013 : // 수중돌입
				Json_3013 MultiGoToWater = new Json_3013();
      	MultiGoToWater.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(MultiGoToWater); // unity3d json
				break;
			
			case 3014 : // 구매했는지 체크
				Json_3014 checkBuy = new Json_3014();
      	checkBuy.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				// The purchase check carries today's date with the header.
				checkBuy.today = nowDateInt;
  	    strJson = JsonMapper.ToJson(checkBuy); // unity3d json
				break;
			
			case 4000 : // 친구 메시지 확인
				Json_4000 getMessageInfo = new Json_4000();
				getMessageInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Friend message check keyed by the long Facebook user id.
				getMessageInfo.userid = facebook_Long_Id;
				strJson = JsonMapper.ToJson(getMessageInfo); // unity3d json
				break;
			
			case 4020 : // 공지 팝업 정보 가져오기
				Json_4020 getMessageInformations = new Json_4020();
				getMessageInformations.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				strJson = JsonMapper.ToJson(getMessageInformations); // unity3d json
				break;
			
			case 4022 : // 앱 실행 ROADING
				Json_4022 roading = new Json_4022();
				roading.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				strJson = JsonMapper.ToJson(roading); // unity3d json
				break;
			
			case 4023 : // 국가코드 가져오기
				Json_4023 countryValue = new Json_4023();
				countryValue.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				strJson = JsonMapper.ToJson(countryValue); // unity3d json
				break;
				
			case 4024:
				Json_4024 OptionInfo = new Json_4024();
				// Options request carries only the header.
				OptionInfo.SetHeader( comm , facebookid, idfa , userIndex , gamever , gameid, (long)millis);
				strJson = JsonMapper.ToJson(OptionInfo);
				break;
				
			case 4002 : // quest relase && get quest
				Json_4002 dailyquest = new Json_4002();
				dailyquest.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				dailyquest.today = nowDateInt;
				// region is 0 for app language 0 and 1 for any other; if reading
				// GlobalData.AppLanguage throws, the catch falls back to 0.
				try
				{
					if(GlobalData.AppLanguage==0)
						dailyquest.region = 0;
					else
						dailyquest.region = 1;
				}
				catch
				{
					dailyquest.region = 0;
				}
				strJson = JsonMapper.ToJson(dailyquest); // unity3d json
				break;
			
			case 4003 : // dailt quest info
			case 4004 : // return gift
			case 4005 : // attendance reward
			case 4006 : // free 이벤트 개설
			case 4009 : // 오픈 시간 가져오기 
			case 4010 : // 우편함 리스트 가져오기
			case 5017 : // 상점 상태값 요청
			case 5021 : // 신상품 갯수 요청
				// Header-only requests spread over several ranges; the port is still chosen by
				// number range after the switch.
				UnityJsonDataHeader DailyQuest = new UnityJsonDataHeader();
				DailyQuest.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(DailyQuest); // unity3d json
				break;
			
			case 4007 : // 한정 이벤트 그룹 정보 가져오기
				Json_4007 eventLimited = new Json_4007();
				eventLimited.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(eventLimited); // unity3d json
				break;
			
			case 4008 : // 무료이벤트 상태 가져오기
				Json_4008 eventFree_State = new Json_4008();
				eventFree_State.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				// Calls nowDateToInt() again rather than reusing nowDateInt.
				eventFree_State.today = nowDateToInt ();
  	    strJson = JsonMapper.ToJson(eventFree_State); // unity3d json
				break;
			
			case 4011 : // 선물함 받기
				Json_4011 recivePresent = new Json_4011();
				recivePresent.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				
				// m_iMailIndex selects the mailbox entry to claim and must be set before the call.
				recivePresent.mailIndex = m_iMailIndex;
  	    	strJson = JsonMapper.ToJson(recivePresent); // unity3d json
				break;
			
			case 4012 : // 시간대 체크
				Json_4012 checkTimeZone = new Json_4012();
				checkTimeZone.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				
				// Takes the device's current offset from UTC, including any daylight-saving shift
				// in force now.
				System.TimeZone currentTimeZone = System.TimeZone.CurrentTimeZone;
				DateTime currentDT = DateTime.Now;
				TimeSpan utcOffSet = currentTimeZone.GetUtcOffset(currentDT);
				
				char[] splitList = {':'};
				// TimeSpan text has the form hours:minutes:seconds, so the first piece is the
				// signed hour count.
				string[] WorldTime = utcOffSet.ToString().Split(splitList);
				
				// Hours times 100, e.g. +09:00 gives "09" and 900, and -05:00 gives "-05" and
				// -500; for +05:30 only "05" is read, so 500 is sent and the minutes are dropped.
				int cvInt = int.Parse(WorldTime[0]) * 100;
				
				checkTimeZone.UTC = cvInt;
				strJson = JsonMapper.ToJson(checkTimeZone); // unity3d json
				break;
			
			case 4014 : // Notice Help 체크하는 거
				Json_4014 helpInfo = new Json_4014();
				helpInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// endHelpNum identifies the help notice being checked.
				helpInfo.helpNum = endHelpNum;
  	    strJson = JsonMapper.ToJson(helpInfo); // unity3d json
				break;
			
			case 4016 :  // special event Information (목록 가져와서 보여주기)
				Json_4016 specialEventInfo = new Json_4016();
				specialEventInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// The fish id for the album quest is sent as fid.
				specialEventInfo.fid = m_iAlbumQuestFishID;
  	    strJson = JsonMapper.ToJson(specialEventInfo); // unity3d json
				break;
			
			case 4018 : // Spot Album 조회
				Json_4018 getSpotAlbumInfo = new Json_4018();
				getSpotAlbumInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// m_iSpotAlbumeDoneIndex is sent as the quest index qIndex.
				getSpotAlbumInfo.qIndex = m_iSpotAlbumeDoneIndex;
  	    	strJson = JsonMapper.ToJson(getSpotAlbumInfo); // unity3d json
				break;
			
			case 4019 : // spot album map alret general
				Json_4019 spotAlbumeMalrtInfo = new Json_4019();
				
				spotAlbumeMalrtInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid,(long)millis);
				// Map index for the spot album alert.
				spotAlbumeMalrtInfo.mapIndex = m_iSpotAlbumeMapIndex;
				strJson = JsonMapper.ToJson(spotAlbumeMalrtInfo); // unity3d json
				break;
			
			case 5000 : // type equip item purchase
				Json_5000 JsonItemFundingInfo;
				JsonItemFundingInfo = new Json_5000();
				
				JsonItemFundingInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// The m_Equip_* fields are shared by the 5000 to 5009 requests; here type, id and
				// the coin-or-bucks type are sent, the last one as rtype.
				JsonItemFundingInfo.type = m_Equip_type_i;
				JsonItemFundingInfo.id = m_Equip_id_i;
				JsonItemFundingInfo.rtype = m_Equip_coin_bucks_type_i;
				strJson = JsonMapper.ToJson(JsonItemFundingInfo); // unity3d json
				break;
			
			case 5001 :
				Json_5001 JsonItemUpgradeInfo;
				JsonItemUpgradeInfo = new Json_5001();
				
				JsonItemUpgradeInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				JsonItemUpgradeInfo.type = m_Equip_type_i;
				JsonItemUpgradeInfo.id = m_Equip_id_i;
				// Same three fields as 5000, but the coin-or-bucks type is sent as utype.
				JsonItemUpgradeInfo.utype = m_Equip_coin_bucks_type_i;
				strJson = JsonMapper.ToJson(JsonItemUpgradeInfo); // unity3d json
				break;
			
			case 5002 : //type equip item load condition
				Json_5002 JsonItemLoadInfo;
				JsonItemLoadInfo = new Json_5002();
				
				JsonItemLoadInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Loads equipment state for one type; its reply is what the rod and line lookups
				// in 6004, 6009 and 7102 search through result_Json_5002.
				JsonItemLoadInfo.type = m_Equip_type_i;
				strJson = JsonMapper.ToJson(JsonItemLoadInfo); // unity3d json
				break;
			
			case 5003 : // type equip item repair
				Json_5003 JsonItemFixInfo;
				JsonItemFixInfo = new Json_5003();
				
				JsonItemFixInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				JsonItemFixInfo.type = m_Equip_type_i;
				// Repair targets one owned record by its long rIndex.
				JsonItemFixInfo.rIndex = m_Equip_rIndex_l;
				strJson = JsonMapper.ToJson(JsonItemFixInfo); // unity3d json
				break;
					
			case 5004 :  // type equip coin matching ench
			// 5004 and 5014 share one body, so the same m_Equip_* fields must be set for either.
			case 5014 : // reel downdate
				Json_5004 JsonItemSellInfo;
				JsonItemSellInfo = new Json_5004();
				
				JsonItemSellInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				JsonItemSellInfo.type = m_Equip_type_i;
				JsonItemSellInfo.rID = m_Equip_id_i;
				JsonItemSellInfo.btype = m_Equip_buyType;
				JsonItemSellInfo.bcount = m_Equip_buyCount;
				JsonItemSellInfo.shopindex = m_Equip_shopIndex;
				JsonItemSellInfo.today = nowDateToInt ();
				strJson = JsonMapper.ToJson(JsonItemSellInfo); // unity3d json
				break;
			
			case 5005 : // 리엘 구매시 요청
				Json_5005 bulkBuyReq = new Json_5005();
				
				bulkBuyReq.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Bulk buy sends the shop slot and item id with today's date.
				bulkBuyReq.shopindex = m_Equip_shopIndex;
				bulkBuyReq.itemID = m_Equip_id_i;
				bulkBuyReq.today = nowDateToInt ();
				strJson = JsonMapper.ToJson(bulkBuyReq); // unity3d json
				break;
			
			case 5006 : // dura refill
				Json_5006 bulkBuyReq_rod_reel = new Json_5006();
				
				bulkBuyReq_rod_reel.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				
				bulkBuyReq_rod_reel.type = m_Equip_type_i;
				bulkBuyReq_rod_reel.shopindex = m_Equip_shopIndex;
				// Durability refill sends m_Equip_bCount, a different field from the
				// m_Equip_buyCount used by 5004, and a fixed ucount of 0.
				bulkBuyReq_rod_reel.bcount = m_Equip_bCount;
				bulkBuyReq_rod_reel.today = nowDateToInt ();
				bulkBuyReq_rod_reel.ucount = 0;
				strJson = JsonMapper.ToJson(bulkBuyReq_rod_reel); // unity3d json
				break;
			
			case 5007 : // 벌칙 받음...  체 연결..
				Json_5007 BugNo = new Json_5007();
				
				BugNo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Only the shop index and date are sent here.
				BugNo.shopindex = m_Equip_shopIndex;
				BugNo.today = nowDateToInt ();
				strJson = JsonMapper.ToJson(BugNo); // unity3d json
				break;
			
			case 5008 : // equip item refresh
				Json_5008 equipRefresh = new Json_5008();
				
				equipRefresh.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Equipment refresh sends the shop index and date.
				equipRefresh.shopindex = m_Equip_shopIndex;
				equipRefresh.today = nowDateToInt ();
				strJson = JsonMapper.ToJson(equipRefresh); // unity3d json
				break;
			
			case 5009 :	// 전체장착 장착~
				Json_5009 Json_5009_DATA = new Json_5009();
				
				Json_5009_DATA.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Equips rod and line together; the coin-or-bucks type goes as rtype.
				Json_5009_DATA.rid = m_iEquip_Rid;
				Json_5009_DATA.lid = m_iEquip_Lid;
				Json_5009_DATA.rtype = m_Equip_coin_bucks_type_i;
				
				strJson = JsonMapper.ToJson(Json_5009_DATA); // unity3d json				
				break;
			case 5010 : // 루어소실
				Json_5010 lostLure = new Json_5010();
				
				lostLure.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// The lost lure index comes from the popup control and the battle index from the
				// shared BattleLogJson, so a battle log must already be in that field.
				lostLure.lureIndex = mFriendEvent.mRF2UI_Control.popup_control.LostLureIndex;
				lostLure.battleIndex = BattleLogJson.bIndex;
				strJson = JsonMapper.ToJson(lostLure); // unity3d json
				break;
			
			case 5011 : // 낚시대, 릴 교체
				Json_5011 spinningLine = new Json_5011();
				
				spinningLine.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Rod and line swap uses the same m_iEquip_Rid and m_iEquip_Lid fields as 5009.
				spinningLine.rodID = m_iEquip_Rid;
				spinningLine.lineID = m_iEquip_Lid;
				strJson = JsonMapper.ToJson(spinningLine); // unity3d json
				break;
			
			case 5018 : // 부가상품 관련 쪼무래 이벤트
				Json_5018 JsonExtraIitem = new Json_5018();
				JsonExtraIitem.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// The shop index is turned into a map index by subtracting 1000800, e.g. a shop
				// index of 1000803 sends mapIndex 3.
				JsonExtraIitem.mapIndex = m_Equip_shopIndex - 1000800;
				JsonExtraIitem.today = nowDateToInt ();
				strJson = JsonMapper.ToJson (JsonExtraIitem);
				break;
				
			case 5020 : // 주사위 상품 리스트 가져오기
				// Dice product list request with header only.
				Json_5020 GetDiceItem_LIST = new Json_5020();
				GetDiceItem_LIST.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(GetDiceItem_LIST); // unity3d json
				break;
			
			case 5015 : // 거래 완료 ACK
				Json_5015 tActivityAck = new Json_5015();
				// Acknowledges a finished trade with the header only.
				tActivityAck.SetHeader (comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				strJson = JsonMapper.ToJson(tActivityAck); // unity3d json
				break;
			
			
			case 5016 :  // 개조 신청
			case 5019 : // 부화 신청
				// 5016 and 5019 share a header-only body.
				UnityJsonDataHeader DIYItem = new UnityJsonDataHeader();
      	DIYItem.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(DIYItem); // unity3d json
				break;
			
			case 3007 : // 아이템 전송
				Json_3007 Event_Item_Send = new Json_3007();
				// Item send request carries the header only.
				Event_Item_Send.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
      	strJson = JsonMapper.ToJson(Event_Item_Send); // unity3d json
				break;
			
			case 6000 : // 맵 초기화
			case 6002 : // 채비 가져오기
			case 6008 : // Daily News
			case 6012 : // 낚시젯 듀라비리티 확인 갱신
			case 6014 : // 낚시사진 조회
			case 6019 : // 강도 가져오기
				// All of these fishing-related requests send the header only.
				UnityJsonDataHeader FishingMain_MAP = new UnityJsonDataHeader();
      	FishingMain_MAP.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    strJson = JsonMapper.ToJson(FishingMain_MAP); // unity3d json
				break;
			
			case 6020 : // 퀘스트 완료 회수 가져오기
				Json_6020 questComplite = new Json_6020();
      	questComplite.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
      	// The m_q* quest fields must be set before this call; 6001 below sends the same fields
      	// plus qType and qNext.
      	questComplite.qID = m_qID;
      	questComplite.qCount = m_qCount;
      	questComplite.qEnd = m_qEnd;
      	questComplite.today = nowDateToInt ();
  	    strJson = JsonMapper.ToJson(questComplite); // unity3d json
				break;
			
			case 6001 : // 세부정보 지우기... ( 퀘스트 완료와 비슷하나 , 실제 저장을 할 수가 없음.. 그래서 최종사라지면 지우는 방객 서버적 방향 )
				Json_6001 fishingDetailDelete = new Json_6001();
				fishingDetailDelete.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				
				// Same quest fields as 6020, with the quest type and the next-step value added.
				fishingDetailDelete.qType = m_qType;
				fishingDetailDelete.qID = m_qID;
				fishingDetailDelete.qCount = m_qCount;
				fishingDetailDelete.qEnd = m_qEnd;
				fishingDetailDelete.qNext = m_qNext;
				fishingDetailDelete.today = nowDateToInt ();
  	    		strJson = JsonMapper.ToJson(fishingDetailDelete); // unity3d json
				break;
			
			case 6003 : // 미끼 정보 넘겨주기
				Json_6003 fishingMainLureDataInfo = new Json_6003();
				fishingMainLureDataInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				
				Player m_player_fmb = Player.Instance();
				// Starts at 0 so a missing item 409 counts as having none.
				int PeroEnergy = 0; // null 에러 방지 
				ItemData m_Infoata = m_player_fmb.Inventory.GetItemDataFromID(409);
				
				if(m_Infoata != null)
				{
					PeroEnergy = m_Infoata.Quantity;
				}
				
				// item1 is 1 only when the player has turned the item on and still holds at least
				// one item 409; UseOnePeromon records which branch was taken.
				if(m_player_fmb.UsePeromon && PeroEnergy > 0)	// 장착호출중일때만
				{
					fishingMainLureDataInfo.item1 = 1;
					m_player_fmb.UseOnePeromon = true;
					
					// analytys
					MonoSingleton<Adbrix>.Instance.AdbrixRetention("USE_ITEM", "409");
				}
				else
				{
					fishingMainLureDataInfo.item1 = 0;	
					m_player_fmb.UseOnePeromon = false; // 사용 안했다
				}
				
				// item2 is always 0 here, and UseOneLuckyItem is reset to match.
				fishingMainLureDataInfo.item2 = 0;						
				m_player_fmb.UseOneLuckyItem = false; // 사용 안했다..! 
				// Fishing type is the energy-spend code from the map selection control.
				fishingMainLureDataInfo.fishing_type = RF2UI_Control.instance().selectMapControl.SpendEnergyCode;
				strJson = JsonMapper.ToJson(fishingMainLureDataInfo); // unity3d json
				
				break;
			
			case 6004 : // 낚시 결과 갱신
				// Same build as 7102 without mapNum: object fields are filled for gauge and rod
				// and line values, then the body is written by hand.
				Json_6004 fishingEndResult = new Json_6004();
				
				fishingEndResult.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
        fishingEndResult.getSC = (int)mGame_GetCoin;
        fishingEndResult.getBucks = (int)mGame_GetBuck;
        fishingEndResult.fishid = (int)mGame_FishID;
        fishingEndResult.fishwe = (float)mGame_FishLbs;
        fishingEndResult.today = nowDateToInt ();
        Player m_player = Player.Instance();
        // Hook bar value as a truncated percentage, e.g. 0.4 gives 40.
        fishingEndResult.gauge = (int)(m_player.SetTheHookBarValue * 100);
				// Equipped rod is matched by rID in the 5002 reply; the last match wins and no
				// match leaves the fields unassigned.
				for(int i = 0;i < result_Json_5002.data_rod.Length; i++)
				{
					if(result_Json_5002.data_rod[i].rID == (int)m_player.GetSelectRodData().id)
					{	
						fishingEndResult.rodIndex = long.Parse(result_Json_5002.data_rod[i].rIndex.ToString());
						fishingEndResult.rodDur = (int)m_player.GetSelectRodData().CurDuration;						
					}
				}
				
				// Same lookup for the equipped line.
				for(int i = 0 ; i < result_Json_5002.data_line.Length; i++)
				{
					if(result_Json_5002.data_line[i].rID == (int)m_player.GetSelectLineData().id)
					{
						fishingEndResult.lineIndex = long.Parse(result_Json_5002.data_line[i].rIndex.ToString());
						fishingEndResult.lineDur = (int)m_player.GetSelectLineData().CurDuration;					
					}
				}
					
				fishingEndResult.gExp = (int)mGame_GetExp;
				fishingEndResult.get408 = (int)mGame_Get408;
        		fishingEndResult.get409 = (int)mGame_Get409;
        		fishingEndResult.get410 = (int)mGame_Get410;       
				
				// Header fields written out in the same order as SetHeader.
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";

				strJson += "\"getSC\":"+mGame_GetCoin+ ",";
				strJson += "\"getBucks\":"+mGame_GetBuck+ ",";
				strJson += "\"fishid\":"+mGame_FishID+ ",";
				// Invariant culture keeps the decimal point a dot whatever the device locale.
				strJson += "\"fishwe\":"+((float)mGame_FishLbs).ToString(CultureInfo.InvariantCulture)+ ",";
				strJson += "\"gauge\":"+fishingEndResult.gauge+ ",";
				strJson += "\"rodIndex\":"+fishingEndResult.rodIndex+ ",";
				strJson += "\"rodDur\":"+fishingEndResult.rodDur+ ",";
				strJson += "\"lineIndex\":"+fishingEndResult.lineIndex+ ",";
				strJson += "\"lineDur\":"+fishingEndResult.lineDur+ ",";
				// Nine values: gained counts for items 408, 409 and 410, then six zeros.
				strJson += "\"getItems\":[";
				strJson += mGame_Get408 + "," +
									mGame_Get409 + "," +
									mGame_Get410 + "," +
									"0,0,0,0,0,0],";
				strJson += "\"today\":"+fishingEndResult.today + ",";
				// gExp closes the object, so it takes no trailing comma.
				strJson += "\"gExp\":" + mGame_GetExp + "}";
  	    	break;
			
			case 6005 : // Fish Inventory에서 수산물 직접 판매.
				Json_6005 fishSell = new Json_6005();
				fishSell.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Coin from selling fish is cast to int; use416 is passed through unchanged.
				fishSell.getSC              = (int)mGame_FishSell_Coin;
				fishSell.use416             = mGame_FishSell_use416;
				strJson = JsonMapper.ToJson(fishSell);
				break;
			
			case 6006 : // 대어 정보 저장
				Json_6006 JsonBigFishInfo;
				JsonBigFishInfo = new Json_6006();
	
				JsonBigFishInfo.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// Big fish record from the collection screen takes m_FishID.
				JsonBigFishInfo.fishid       = m_FishID;
				strJson = JsonMapper.ToJson(JsonBigFishInfo); // unity3d json
				break;
			
			case 6007 : // 인게임에서 대어 정보 저장
				Json_6007 InGameBigFish_Info = new Json_6007();
				
				InGameBigFish_Info.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// The in-game big fish record uses the strIN_ fields rather than the mGame_
				// results.
				InGameBigFish_Info.fishid       = strIN_fishID;
				InGameBigFish_Info.fishwe 	= strIN_fishlbs;
				strJson = JsonMapper.ToJson(InGameBigFish_Info); // unity3d json
				break;
			
			case 6009 : // 수중 교체 요청
				Json_6009 changeUnderGround = new Json_6009();
				
				changeUnderGround.SetHeader(comm, facebookid, idfa, userIndex, gamever, gameid, (long)millis);
				// rIndex and nrIndex come from game_rIndex and game_nIndex, followed by the same
				// rod and line lookup used in 6004.
				changeUnderGround.rIndex = game_rIndex;
				changeUnderGround.nrIndex = game_nIndex;
				Player m_player_withUnder = Player.Instance();
				for(int i = 0; i < result_Json_5002.data_rod.Length; i++)
				{
					// Last matching rod record wins; no match leaves rodIndex and rodDur
					// unassigned.
					if(result_Json_5002.data_rod[i].rID == (int)m_player_withUnder.GetSelectRodData().id)
					{	
						changeUnderGround.rodIndex = long.Parse(result_Json_5002.data_rod[i].rIndex.ToString());
						changeUnderGround.rodDur = (int)m_player_withUnder.GetSelectRodData().CurDuration;
					}
				}
				
				for(int i = 0 ; i < result_Json_5002.data_line.Length; i++)
				{
					// Same lookup for the equipped line.
					if(result_Json_5002.data_line[i].rID == (int)m_player_withUnder.GetSelectLineData().id)
					{
						changeUnderGround.lineIndex = long.Parse(result_Json_5002.data_line[i].rIndex.ToString());
						changeUnderGround.lineDur = (int)m_player_withUnder.GetSelectLineData().CurDuration;					
					}
				}
				
				// Unlike 6004 and 7102, this body is serialized from the object.
				strJson = JsonMapper.ToJson(changeUnderGround); // unity3d json
				break;
			
			case 6015 : // 출첵
				Json_6015 attendanceCheck = new Json_6015();
				// Attendance check request with header only.
				attendanceCheck.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    	strJson = JsonMapper.ToJson(attendanceCheck); // unity3d json
				break;
			
			case 6017 : // KTF
				Json_6017 KakaoKTF = new Json_6017();
				// Header-only request.
				KakaoKTF.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    	strJson = JsonMapper.ToJson(KakaoKTF); // unity3d json
				break;
			
			case 6016 : // PlayCode
				Json_6016 playCode = new Json_6016();
				// Header-only request.
				playCode.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    	strJson = JsonMapper.ToJson(playCode); // unity3d json
				break;
			
			case 6018 : // MobileCash 결제 방식만?
				Json_6018 mobileCash = new Json_6018();
				// Header-only request.
				mobileCash.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
  	    	strJson = JsonMapper.ToJson(mobileCash); // unity3d json
				break;
				
			case 6010 : // 자랑하기를 했을 경우
				Json_6010 bragCountInfo = new Json_6010();
      	bragCountInfo.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				bragCountInfo.type = game_brag_type;
				// The body is written by hand with type as the only field after the header.
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";
				strJson += "\"type\":"+game_brag_type + "}";
				break;
				
			case 6013 : // 실행 아이템 제외 체크
				Json_6013 useItemInfo = new Json_6013();
				useItemInfo.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				useItemInfo.useItem = userItemType;
				// Hand-built body whose only extra field is useItem.
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";
				strJson += "\"useItem\":"+userItemType + "}";
				break;
			
			case 7000 : // send user info
				Player m_player_ranking = Player.Instance();
				int Item_408_Ranking = 0;
				int Item_409_Ranking = 0;
				int Item_410_Ranking = 0;
				
				// Each of items 408, 409 and 410 may be missing from the inventory, in which case
				// its count stays 0.
				ItemData data408_ranking = m_player_ranking.Inventory.GetItemDataFromID(408);
				ItemData data409_ranking = m_player_ranking.Inventory.GetItemDataFromID(409);
				ItemData data410_ranking = m_player_ranking.Inventory.GetItemDataFromID(410);

				if(data408_ranking != null)
				{
					Item_408_Ranking = data408_ranking.Quantity;
				}
				if(data409_ranking != null)
				{
					Item_409_Ranking = data409_ranking.Quantity;
				}
				if(data410_ranking != null)
				{
					Item_410_Ranking = data410_ranking.Quantity;
				}
				
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";
				// Rank and tank level are sent one-based, e.g. Rank 0 is sent as userLv 1.
				strJson += "\"userLv\":"+(m_player_ranking.Rank+1) + ",";
				strJson += "\"SC\":"+m_player_ranking.Coins + ",";
				strJson += "\"fishTank\":" + (m_player_ranking.FishTanks.Level + 1) + ",";
				strJson += "\"item408\":"+Item_408_Ranking+ ",";
				strJson += "\"item409\":"+Item_409_Ranking+ ",";
				strJson += "\"item410\":"+Item_410_Ranking + "}";
				break;
			
			case 7001 :	// 낚시대 리스트
				// Rod list: "data" is an object keyed by the strings "0", "1" and so on rather
				// than a JSON array.
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";
				strJson += "\"data\":{";
				Player m_player_pole_ranking = Player.Instance();
				int PoleCount = m_player_pole_ranking.Inventory.GetRodCount();
				
				// Holds rod ids already written so each id appears only once in the list.
				List<int> ListReady = new List<int>();
				ListReady.Clear();
				
				int crash_index = 0;
				for(int i = 0; i < PoleCount ; i++)
				{
				RodData RodDatatemp = m_player_pole_ranking.Inventory.GetRodDataFromIndex(i);
					
					bool BugJudge = false;
					
					if(ListReady.Count > 0)
					{
						// Linear scan of ids already written; any match marks this rod as a
						// duplicate to skip.
						for(int ks =0; ks < ListReady.Count ; ks++)
						{
							if(RodDatatemp.id == ListReady[ks])
							{
								BugJudge = true;
							}
						}	
					}
					
					
					if(BugJudge == false)
					{
						// Upgrade levels outside 0 to 9 are set to 0 before sending, so rodLv is
						// always between 1 and 10.
						if(RodDatatemp.UpgradeLevel < 0 || RodDatatemp.UpgradeLevel > 9)
						{
							RodDatatemp.UpgradeLevel = 0;
						}
						
						// crash_index counts written entries, not loop steps, so keys stay gapless
						// and only non-first entries get a leading comma; e.g. rod ids 5, 7, 5
						// give keys "0" and "1" only.
						if (crash_index == 0)
						{
							strJson += "\""+crash_index+"\":{";
						}
						else
						{
							strJson += ",\""+crash_index+"\":{";
						}
						strJson += "\"rodId\":"+RodDatatemp.id+ ",";
						strJson += "\"rodLv\":"+(RodDatatemp.UpgradeLevel+1) + ",";
						strJson += "\"rodDur\":" + (int)RodDatatemp.CurDuration;
						strJson += "}";
						
						crash_index = crash_index + 1;
						
						ListReady.Add(RodDatatemp.id);
					}
				}
				// The first brace closes "data", the second the whole request.
				strJson += "}";
				strJson += "}";
				break;
			
			case 7002 : // 찌 리스트
				// Line list built the same way as the rod list, with its own seen-id list and key
				// counter.
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";
				strJson += "\"data\":{";
				Player m_player_float_ranking = Player.Instance();
				int LineCount = m_player_float_ranking.Inventory.GetLineCount();				
				
				List<int> ListRightNow = new List<int>();
				ListRightNow.Clear ();
				
				int crash_index_line = 0;
				for(int i = 0; i < LineCount ; i++)
				{
					LineData LineDatatemp = m_player_float_ranking.Inventory.GetLineDataFromIndex(i);

					bool BugJudge = false;
					
					if(ListRightNow.Count > 0)
					{
						for(int ks =0; ks < ListRightNow.Count ; ks++)
						{
							if(LineDatatemp.id == ListRightNow[ks])
							{
								BugJudge = true;
							}
						}	
					}
					
					
					if(BugJudge == false)
					{
							// Out-of-range line levels are sent as level 1.
							if(LineDatatemp.UpgradeLevel < 0 || LineDatatemp.UpgradeLevel > 9)
							{
								LineDatatemp.UpgradeLevel = 0;
							}
							
							// Comma goes before every entry after the first, keeping the object
							// valid when duplicates are skipped.
							if (crash_index_line == 0)
							{
								strJson += "\""+crash_index_line+"\":{";
							}
							else
							{
								strJson += ",\""+crash_index_line+"\":{";
							}
							strJson += "\"lineId\":"+LineDatatemp.id+ ",";
							strJson += "\"lineLv\":"+(LineDatatemp.UpgradeLevel+1) + ",";
							strJson += "\"lineDur\":" + (int)LineDatatemp.CurDuration;
							strJson += "}";
							
							crash_index_line = crash_index_line + 1;
							
							ListRightNow.Add(LineDatatemp.id);
					}
				}
				strJson += "}";
				strJson += "}";
				break;
			 
			case 7003 : // Lure
				// Lure list keyed by the loop index itself; lures are not checked for repeated
				// ids.
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";
				strJson += "\"data\":{";
				Player m_player_lure_ranking = Player.Instance();
				
				int counter_Luer = m_player_lure_ranking.Inventory.GetLureCount();
				for(int i = 0; i < counter_Luer ; i++)
				{
					LureData Lure_data = m_player_lure_ranking.Inventory.GetLureDataFromIndex(i);
						
					if(Lure_data.rank <0 || Lure_data.rank > 9)
					{
						Lure_data.rank = 0;
					}
					
					if (i == 0)
					{
						strJson += "\""+i+"\":{";
					}
					else
					{
						strJson += ",\""+i+"\":{";
					}
					// Only id and quantity are written for each lure.
					strJson += "\"lureId\":"+Lure_data.id+ ",";
					strJson += "\"lureCount\":" + Lure_data.Quantity;
					strJson += "}";
				}
				strJson += "}";
				strJson += "}";
				break;
			
			case 7004 : // Reel
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";
				strJson += "\"data\":{";
				Player m_player_reel_ranking = Player.Instance() ;
				
				// Mask values tested against MaxReelType; 0 never passes the bit test, so at most
				// four reels are written.
				int[] ReelTypeOnly = {0,1,2,4,8};
				
				int crash_index_reel = 0;
				int ReelTypeCount = 0;
				// First pass counts the set bits so the second pass knows which entry is last and
				// gets no trailing comma.
				for(int ks = 0; ks < ReelTypeOnly.Length ; ks++)	/// reel type loop
				{
					if((m_player_reel_ranking.MaxReelType & ReelTypeOnly[ks]) > 0)
					{
						ReelTypeCount = ReelTypeCount + 1;
					}
				}
				
				for(int ks = 0; ks < ReelTypeOnly.Length ; ks++)	/// reel type loop
				{		
					if((m_player_reel_ranking.MaxReelType & ReelTypeOnly[ks]) > 0)
					{
							strJson += "\""+crash_index_reel+"\":{";
							
							// reelId is 800 plus the entry's position, not the bit value; e.g.
							// MaxReelType 5 (bits 1 and 4) gives reelId 800 and 801.
							strJson += "\"reelId\":"+(800+crash_index_reel);
							
							if(crash_index_reel < ReelTypeCount -1)
							{
								strJson += "},";
							}
							else
							{
								strJson += "}";
							}
							
							crash_index_reel = crash_index_reel + 1;
					}
				}
				// Closes "data" and then the request object.
				strJson += "}";
				strJson += "}";
				break;
			
			case 7005 : // Fish info
				// Fish list keyed by index, with one entry for every fish the tanks report.
				strJson = "{\"comm\":\"" + comm + "\",\"facebookid\":\"" + facebookid+"\",\"idfa\":\""+idfa+"\",\"userIndex\":"+userIndex+
				",\"gamever\":"+gamever+",\"gameid\":"+gameid+",\"time\":"+(long)millis+",";
				strJson += "\"data\":{";
				Player m_player_fish_ranking = Player.Instance();
				
				int counter_Fish = m_player_fish_ranking.FishTanks.GetFishCount();
				
				for(int i = 0; i < counter_Fish ; i++)
				{
					int Searched_FishID = (int)m_player_fish_ranking.FishTanks.GetFishDataFromIndex(i).id;
				
					// Best size is read by the same index used for the fish id.
					float Searched_FishSize = m_player_fish_ranking.FishTanks.GetBesFishSize(i);
					
					if(i == 0)
					{
						strJson += "\""+i+"\":{";
					}
					else
					{
						
						strJson += ",\""+i+"\":{";
					}
	      	
					strJson += "\"fishId\":"+Searched_FishID+ ",";
	      	  		// Size uses the invariant culture so it is always written with a dot.
	      	  		strJson += "\"fishWe\":"+Searched_FishSize.ToString(CultureInfo.InvariantCulture);
					strJson += "}";
				}
				strJson += "}";
				strJson += "}";
				break;
			
			case 8001 :
				Json_8001 request8001 = new Json_8001();
				// today is set before SetHeader; the order does not matter since SetHeader fills
				// only header fields.
				request8001.today = nowDateInt;
				request8001.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(request8001); // unity3d json
				break;
			
			case 8002 :
				Json_8002 request8002 = new Json_8002();
				// Same body shape as 8001 under a different request number.
				request8002.today = nowDateInt;
				request8002.SetHeader (comm,facebookid,idfa,userIndex,gamever,gameid,(long)millis);
				strJson = JsonMapper.ToJson(request8002); // unity3d json
				break;

		}
		#endregion
		
		// Every labelled case falls through to default, so the port depends only on the number's
		// range.
		switch( m_iSendScoket_Number)
		{
		case 7000: //JSON_7000_RankingCount
		case 7001 : //JSON_7001_RankingPole
		case 7002 : //JSON_7002_RankingFloat
		case 7003 : //JSON_7003_RankingLure
		case 7004 : //JSON_7004_RankingReel
		case 7005 : //JSON_7005_RankingFish
		case 2003 : // 캐시상품 체크용
		case 6003 :	// 캐스팅중
		case 6015 : // 출첵
		case 6016 : // PlayCode			
		default :		
			// Port string by thousand range: below 3000 is 13000, 3000 to 3999 is 13001, and so
			// on, e.g. 6004 gives 13404; a number of 10000 or more leaves url_port_number as set
			// by the previous call.
			if(m_iSendScoket_Number < 3000)
			{ url_port_number = "13000";}
			else if(m_iSendScoket_Number < 4000)
			{ url_port_number = "13001";}
			else if(m_iSendScoket_Number < 5000)
			{ url_port_number = "13202";}
			else if(m_iSendScoket_Number < 6000)
			{ url_port_number = "13303";}
			else if(m_iSendScoket_Number < 7000)
			{ url_port_number = "13404";}
			else if(m_iSendScoket_Number < 8000)
			{ url_port_number = "13005";}						
			else if(m_iSendScoket_Number < 9000)
			{ url_port_number = "13006";}
			else if(m_iSendScoket_Number < 10000)
			{ url_port_number = "13007";}
			
			break;
		}
     	
		// Started last, once strJson, url_socket_number and url_port_number are all set for this
		// call.
		StartCoroutine(SendJsonWait());
	}

}
