/*
 * Applies each JSON reply from the game server to client state, keyed by the socket kind that
 * identifies which request it answers. GetResult_Json releases the network lock, reads the shared
 * "ret", "error" and "data" fields with MiniJSON, and handles result 98 and the 90/80/81 group
 * before any per-kind code runs. Every other reply goes through one large switch. Each case copies
 * fields into a Result_ object held on this partial class, updates shared singletons such as
 * Player, GlobalData and RF2UI_Control, and shows popups. Many cases call SetJsonData to send the
 * next request, so cases form chains such as 2010 → 2020 → 7100 and 7200 → 7105 → 7106; some
 * instead re-read the raw text into typed classes with JsonFx's JsonReader.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;
using Facebook.MiniJSON;
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class RF2Facebook_Json : MonoBehaviour {
	/// <summary>
	/// m_iSocketKind is the request kind this reply answers and wwwData is the raw response text.
	/// There is no return value; every effect is written into fields, singletons and UI. The reply
	/// must be a JSON object holding the keys "ret", "error" and "data", because the dictionary
	/// indexer throws KeyNotFoundException when a key is missing.
	/// </summary>
	public void GetResult_Json( int m_iSocketKind, string wwwData){
		// This runs before any parsing, so the lock is released for every reply, including one
		// whose parsing throws further down.
		setNetworkLocks(false);
		// If the text is not a JSON object, the "as" cast gives null and the lookup of "ret" on
		// the next line throws.
		Dictionary<string, object> dicData = Json.Deserialize(wwwData) as Dictionary<string, object>;
		
		// Going through ToString and int.Parse accepts "ret" either as a JSON number or as numeric
		// text; any other text throws FormatException.
		int result = int.Parse(dicData["ret"].ToString());
		// Kept as a raw object and parsed only by the cases that read an error code; it is null
		// when the reply holds JSON null.
		object error_code_data = dicData["error"];
		// Raw payload. Cases that parse it themselves use obj below, while typed cases re-read the
		// whole wwwData instead.
		object data = dicData["data"];
		
		// Result 98 bypasses the per-kind switch completely. Only the four kinds listed stop the
		// loading indicator before the generic popup 31 appears.
		if( result == 98 ){
			switch( m_iSocketKind ) {
				// Only these four kinds stop the indicator here; any other kind answered with 98
				// still shows popup 31 but leaves its indicator as it was.
				case 2010:			case 4001:			case 6001:			case 6020:
					Support.StopIndicator();
				break;
			}
			// Popup 31 goes through PopupManager here, not through popup_control, as it also does
			// in the 4002–4004 and 7000 cases.
			PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
		}
		else if( result == 90 || result == 80 || result == 81  ){
			
			// bBlackOrMain allows at most one maintenance popup while it stays true. Later
			// 90/80/81 replies do nothing until other code clears the flag.
			if( !bBlackOrMain ){
				// The popup prefab is loaded from an asset bundle and added as a child of
				// PopupPoint's parent object, so it sits beside the normal popup point.
				GameObject go = NGUITools.AddChild (RF2UI_Control.instance().popup_control.PopupPoint.transform.parent.gameObject, AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Popup2/", "Maintainance_Popup"));
				// The same text is parsed a second time into the typed Result_90 so that
				// Maintenance.Init gets the full structured reply.
				go.GetComponent<Maintenance>().Init(  JsonReader.Deserialize<Result_90>(wwwData) );
				bBlackOrMain = true;
			}
			
		}
		else {
			
			// obj starts as an empty dictionary, so cases that read obj.Count see 0 when "data" is
			// null.
			Dictionary<string, object> obj = new Dictionary<string, object>();
			// If "data" is present but is not a JSON object (an array, for example), the cast
			// gives null, and any case that then reads obj throws.
			if( data != null ){
				obj = data as Dictionary<string, object>;	
			}
		
		// Each case owns one request kind. Kinds with no case here are ignored apart from the lock
		// release above.
		switch( m_iSocketKind ){
			// 2090: on success the raw text goes to NowPlay, which parses the mission data itself.
			case 2090:		//CCU
				if( result == 1 ){
					// NowPlay receives the raw text, not obj, so it reads the fields it needs on
					// its own.
					MonoSingleton<NowPlay>.Instance.SetNowPlayMission(wwwData);
				}
				else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
			// 7303 builds the top-ranker list and assigns rank numbers on the client side.
			case 7303:
			{
				// The previous list is dropped first, so a failed reply leaves champsTopRanker
				// null rather than holding older data.
				if( RF2UI_Control.instance().champsTopRanker != null ){
					RF2UI_Control.instance().champsTopRanker = null;
				}
				
				// The whole reply is deserialized into Result_7303, and the loop below fills in
				// each entry's ranking field.
				if( result == 1 ){
					RF2UI_Control.instance().champsTopRanker = JsonReader.Deserialize<Result_7303>(wwwData);
					// Standard competition ranking. Equal neighbouring scores share a rank and the
					// next different score takes its position plus one: scores 500, 500, 300 get
					// ranks 1, 1, 3.
					int _rank = 0;
					int _totalCnt = RF2UI_Control.instance().champsTopRanker.data.list.Count;
					int _score = 0;
					int _prevScore = -1;
					// Trace for 500, 500, 300: i=0 differs from the -1 start, so rank 1; i=1
					// equals 500, so rank stays 1; i=2 differs, so rank is i+1 = 3.
					for( int i = 0; i < _totalCnt; i++ ){
						_score = RF2UI_Control.instance().champsTopRanker.data.list[i].score;
						// Ties are found only between neighbours, so the ranks come out right only
						// when the list arrives in score order. A first score of -1 would keep
						// rank 0.
						if( _score != _prevScore ){
							_rank = i+1;
						}
						// The rank is written back into the deserialized list entry in place.
						RF2UI_Control.instance().champsTopRanker.data.list[i].ranking = _rank;
						_prevScore = _score;
					}
				}
				break;
			}
			
			// The shop and gotcha kinds below pass the raw text on to their managers, which parse
			// it and decide success on their own.
			case 6015:			//	상점 리스트 가져오기
				RechargePurchase.Instance.SetShopList (wwwData);
				break;
			case 6017:			//	상점구입
				RechargePurchase.Instance.PurchaseComplete (wwwData);
				break;
			// Both cash-item kinds share one completion handler.
			case 8001:
			case 8002:
				RechargePurchase.Instance.PurchaseCashItemComplete(wwwData);
				break;
			// 6016 and 6018 both go to ShopInvenMgr, one to load the package list and one to
			// finish a package purchase.
			case 6016:			//	부피고정 아이템
				ShopInvenMgr.Instance.SetPackageList (wwwData);
				break;
			case 6018:			//	부피고정 아이템
				ShopInvenMgr.Instance.PackagePurchaseOK (wwwData);
				break;
			// 5015 gives the full reply to GotchaUI. 4011 also parses this layout when a gotcha
			// reward arrives by mail.
			case 5015 :
				GotchaUI.Instance.GotchaResult(wwwData);
				break;
				
			case 5019:			//	빅오버 상품 구매 완료
				GotchaUI.Instance.BonusGotchaResult(wwwData);
				break;
			
			//FRIEND
			case 3001:			//친구 찾기
				// The indicator stops before the result is checked, so it is cleared on failure as
				// well.
				Support.StopIndicator ();
				if( result == 1 ){
					Friend_Panel mFriendPanel = Friend_Panel.Instance;
					// A fresh packet replaces the panel's previous facebookListPacket, so no rows
					// carry over from earlier replies.
					mFriendPanel.facebookListPacket = new Result_3002();
					mFriendPanel.facebookListPacket.ret = result;
					mFriendPanel.facebookListPacket.GetData = new List<Result_3002.Result_3002_Data>();
					// Rows are keyed by the strings "0", "1", … up to obj.Count - 1. A gap in the
					// numbering makes _tmp null and the next field read throws.
					for( int i = 0; i < obj.Count; i++ ){
						// string.Empty + i turns the loop index into the text key, for example 2
						// becomes "2".
						Dictionary<string, object> _tmp = obj[string.Empty + i] as Dictionary<string, object>;
						Result_3002.Result_3002_Data _data = new Result_3002.Result_3002_Data();
						_data.username					= _tmp["nickName"].ToString();
						_data.userLv 					= int.Parse( _tmp["userLv"].ToString() );
						_data.totalExp 					= int.Parse( _tmp["totalExp"].ToString() );
						_data.message 					= int.Parse( _tmp["message"].ToString() );
						_data.fuserid 					= long.Parse(_tmp["fuserid"].ToString());
						_data.userIndex					= int.Parse(_tmp["fuserIndex"].ToString());
						_data.sendtime 					= int.Parse( _tmp["sendtime"].ToString() );
						// Any nonzero value means a request is pending; only 0 gives false.
						_data.requestFriend				= int.Parse( _tmp["requestFriend"].ToString() )==0?false:true;
						_data.lastPacketTime			= long.Parse(_tmp["lastPacketTime"].ToString());
						mFriendPanel.facebookListPacket.GetData.Add (_data);
					}
					// SetFriendList gets the socket kind; 3001, 3002, 3007 and 3011 all call it
					// after filling different packets on the panel.
					mFriendPanel.SetFriendList (m_iSocketKind);
				}
				break;
				
			// 3002 parses like 3001 but fills friendListPacket, adds so_userid and soType, and
			// reads no requestFriend field.
			case 3002:			//친구의 친구
				Support.StopIndicator ();
				if( result == 1 ){
					Friend_Panel mFriendPanel = Friend_Panel.Instance;
					// The packet is replaced, not appended to, each time a successful reply
					// arrives.
					mFriendPanel.friendListPacket = new Result_3002();
					mFriendPanel.friendListPacket.ret = result;
					mFriendPanel.friendListPacket.GetData = new List<Result_3002.Result_3002_Data>();
					for( int i = 0; i < obj.Count; i++ ){
						Dictionary<string, object> _tmp = obj[string.Empty + i] as Dictionary<string, object>;
						Result_3002.Result_3002_Data _data = new Result_3002.Result_3002_Data();
						_data.username					= _tmp["nickName"].ToString();
						_data.userLv 					= int.Parse( _tmp["userLv"].ToString() );
						_data.totalExp 					= int.Parse( _tmp["totalExp"].ToString() );
						_data.message 					= int.Parse( _tmp["message"].ToString() );
						_data.fuserid 					= long.Parse(_tmp["fuserid"].ToString());
						_data.userIndex					= int.Parse(_tmp["fuserIndex"].ToString());
						_data.sendtime 					= int.Parse( _tmp["sendtime"].ToString() );
						_data.lastPacketTime			= long.Parse(_tmp["lastPacketTime"].ToString());
						// so_userid is kept as text while soType is parsed as an integer.
						_data.so_userid					= _tmp["so_userid"].ToString();
						_data.soType					= int.Parse( _tmp["soType"].ToString() );
						mFriendPanel.friendListPacket.GetData.Add (_data);
					}
					mFriendPanel.SetFriendList (m_iSocketKind);
				}
				break;
			
			// Gift sending. Each known result shows its own popup, and results not listed here
			// show nothing.
			case 3003:			//선물함 보내기
				Support.StopIndicator ();
				// Only result 1 reads from the payload; the other results depend on the code
				// alone.
				switch( result ){
					case 0:
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 1:										//선물보내기 성공
						// The updated friendship point total comes only with success and replaces
						// the shown value through SetFriendship_Point.
						int fPoint = int.Parse(obj["fPoint"].ToString());
						mFriendEvent.SetFriendship_Point(fPoint);
						// The success popup names the friend from Friend_Panel.FIND_NICKNAME,
						// which must still hold the target chosen when the request was sent.
						mFriendEvent.mRF2UI_Control.popup_control.ShowSendGiftSuccessPopup(Friend_Panel.Instance.FIND_NICKNAME);
						break;
						
					case 2:										//일일 선물 한도 초과 
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(65, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 3:										//주간 선물 한도 초과
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(66, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 4:										//친하지 않음
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(10119, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case -1:									//친구아님
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(67, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
				}
				
				break;

			// The recommendation list does not stop the indicator, unlike the other friend kinds.
			case 3007:			//추천친구 리스트 조회
				Friend_Panel mFriendPanel7 = Friend_Panel.Instance;
				// The packet is created and given its ret before the result check, so after a
				// failure the panel holds a packet that has only ret set.
				mFriendPanel7.recommandListPacket = new Result_3002();
				mFriendPanel7.recommandListPacket.ret = result;
				
				if( result == 1 ){
					// _count is the number of numbered row keys in the payload.
					int _count	= obj.Count;
					// An empty reply, or a single empty entry, means no recommendations. The
					// packet and its rows are cleared and a popup is shown.
					if( _count == 0 || _count == 1 &&  ( obj["0"] as Dictionary<string,object>).Count == 0 ){
						// With no real rows the packet is set to null before SetFriendList runs,
						// so the panel is given an empty state rather than old rows.
						mFriendPanel7.recommandListPacket = null;	
						mFriendPanel7.SetFriendList(m_iSocketKind);
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(94, RF2UI_Popup_Control.PopupType.PB_OK);
					}
					
					// The list is built only when the reply holds real entries.
					else if( _count > 0 ){
						// A new list is created each time, so earlier recommendations do not
						// remain.
						mFriendPanel7.recommandListPacket.GetData = new List<Result_3002.Result_3002_Data>();
						for( int i = 0; i < _count; i++){
							Dictionary<string, object> _tmp 		= obj[string.Empty + i] as Dictionary<string, object>;
							Result_3002.Result_3002_Data _data 		= new Result_3002.Result_3002_Data();
							
							// Unlike 3011, the friend's id here comes from the "fuserid" key.
							_data.fuserid 							= long.Parse(_tmp["fuserid"].ToString());
							_data.username							= _tmp["nickName"].ToString();
							_data.userLv 							= int.Parse( _tmp["userLv"].ToString() );
							_data.totalExp 							= int.Parse( _tmp["totalExp"].ToString() );
							_data.message 							= int.Parse( _tmp["message"].ToString() );
							_data.userIndex							= int.Parse(_tmp["fuserIndex"].ToString());
							_data.requestFriend						= int.Parse( _tmp["requestFriend"].ToString() ) == 0 ? false : true;
							_data.so_userid							= _tmp["so_userid"].ToString();
							_data.soType							= int.Parse( _tmp["soType"].ToString() );
							_data.lastPacketTime					= long.Parse(_tmp["lastPacketTime"].ToString());
							mFriendPanel7.recommandListPacket.GetData.Add(_data);
						}
						mFriendPanel7.SetFriendList(m_iSocketKind);
					}
				}
				else{
					// Any result other than 1 shows popup 32, and the packet created above stays
					// on the panel.
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				
				break;
			
			// Friend request results: 1 confirms the request, and each negative code picks its own
			// popup.
			case 3008:			//친구요청 보내기
				Support.StopIndicator ();
				// result_3008 is a local object and is not stored anywhere after its ret is set.
				Result_JsonBase result_3008 	= new Result_JsonBase();
				result_3008.ret 				= result;
				
				switch( result ){
					case 0:																								//에러 발생
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 1:																								//요청성공
						// The confirmation names the target through Friend_Panel.FIND_NICKNAME.
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup_Request(Friend_Panel.Instance.FIND_NICKNAME);
						// A named retention event is recorded only when the request succeeds.
						MonoSingleton<Analytics.Adbrix>.Instance.AdbrixRetention("Request_GameFriend");
						break;
						
					case -1:		//요청 초과
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(79, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
					
					case -2:		//이미 친구
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(67, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
				    
					case -3:      	//이미 요청한경우
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(68, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case -4:		//요청 대상이 본인
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(76, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
				}
				break;
			
			// Friend deletion reacts only to result 0 with popup 32. Success and every other code
			// do nothing here.
			case 3010:			//친구 삭제
				Support.StopIndicator ();

				// Result 1 has an empty case, so a successful delete gives no visual feedback from
				// this handler.
				switch( result ){
					case 0:
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 1:
						break;
				}
				break;
			
			// 3011 rebuilds the pending friend-request list after a decline or cancel. The
			// indicator is not stopped here.
			case 3011:			//친구요청 거절/취소
				Friend_Panel mFriendPanel_3011 = Friend_Panel.Instance;
				if( result == 1 ){
					int _count = obj.Count;
					// The list is cleared before counting, so a success with no rows leaves
					// requestListPacket null.
					mFriendPanel_3011.requestListPacket = null;
					// Rows are parsed only when present. SetFriendList and SetInviteCount still
					// run below for an empty list.
					if( _count > 0 ){ 
						mFriendPanel_3011.requestListPacket = new Result_3002();
						mFriendPanel_3011.requestListPacket.ret 	= result;
						mFriendPanel_3011.requestListPacket.GetData = new List<Result_3002.Result_3002_Data>();
						for( int i = 0; i < _count; i++ ){
							Dictionary<string, object> _tmp 	= obj[string.Empty + i] as Dictionary<string, object>;
							Result_3002.Result_3002_Data _data 	= new Result_3002.Result_3002_Data();
							// In this reply the friend's id comes from the "friendid" key, not
							// "fuserid".
							_data.fuserid 						= long.Parse(_tmp["friendid"].ToString());
							_data.username 						= _tmp["nickName"].ToString();
							_data.userLv 						= int.Parse( _tmp["userLv"].ToString() );
							_data.totalExp 						= int.Parse( _tmp["totalExp"].ToString() );
							_data.message 						= int.Parse( _tmp["message"].ToString() );
							_data.userIndex						= int.Parse(_tmp["fuserIndex"].ToString());
							_data.so_userid						= _tmp["so_userid"].ToString();
							_data.soType						= int.Parse( _tmp["soType"].ToString() );
							_data.lastPacketTime				= long.Parse(_tmp["lastPacketTime"].ToString());
							mFriendPanel_3011.requestListPacket.GetData.Add (_data);
						}
					}
					// The panel refresh runs whether or not any rows were parsed.
					mFriendPanel_3011.SetFriendList (m_iSocketKind);
					// The badge count equals the number of numbered keys in the payload, which is
					// 0 for an empty list.
					mFriendEvent.SetInviteCount( _count );
					
				} else if( result == -1 ){
					// On -1 the previous requestListPacket is kept, the panel is refreshed, and
					// the invite badge is set to 0.
					mFriendPanel_3011.SetFriendList (m_iSocketKind);
					mFriendEvent.SetInviteCount (0);
				}
				break;
				
			// Like 3003 but with fewer outcomes. There are no daily or weekly limit cases, and
			// success shows popup 10125 instead of naming the friend.
			case 3013:			//카카오 선물 보내기
				Support.StopIndicator ();
				// Codes that are not listed, such as 2 or 3, show nothing for this kind.
				switch( result ){
					case 0:
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 1:										//선물보내기 성공
						// As in 3003, success carries the new friendship point total in "fPoint".
						int fPoint = int.Parse(obj["fPoint"].ToString());
						mFriendEvent.SetFriendship_Point(fPoint);
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(10125, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 4:										//친하지 않음
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(10119, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case -1:									//전송 실패
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(67, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
				}
				
				break;
				//FRIEND END

			//HELP
			case 4013:			//도움말 조회
				// A new Result_4013 is stored on every reply, whatever the outcome.
				result_Json_4013 = new Result_4013();
				result_Json_4013.ret = result;
				
				// Only 0 counts as failure. Any other value, negative ones included, goes on to
				// read "helpList".
				if( result == 0 ){																	//에러 발생
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(31, RF2UI_Popup_Control.PopupType.PB_OK);

				}
				else{
					// "helpList" must be a JSON array; if it is not, temp is null and reading
					// Count throws.
					List<System.Object> temp = obj["helpList"] as List<System.Object>;
					
					HelpMgr readHelpMgr = HelpMgr.Instance();
					int _tempCnt = temp.Count;
					// The completion array is rebuilt at the length the server sends, replacing
					// any earlier array.
					readHelpMgr.isCompleteHelp = new bool[_tempCnt];
					for( int i = 0; i < _tempCnt; i++ ){
						readHelpMgr.isCompleteHelp[i] = false;
						// Convert.ToInt32 handles the long values MiniJSON produces. Only 1 marks
						// an entry complete; every other value leaves it false.
						if( Convert.ToInt32( temp[i] ) == 1 ){
							readHelpMgr.isCompleteHelp[i] = true;
						}
					}

					// Entries 0 to 7 are overwritten with entry 8, so the first nine flags always
					// match. The list needs at least nine entries or this indexing throws.
					// Example: if entry 8 is true, entries 0–8 all become true.
					for( int i = 0; i < 8; i++ ){
						readHelpMgr.isCompleteHelp[i] = readHelpMgr.isCompleteHelp[8];
					}
					
					// Once help is loaded, the notice request 2040 follows.
					SetJsonData( (int)JsonSocketKind.JSONDATA_2040, false, null );
				}
			
				break;
				
			// Ending the help talk. Success closes the current talk through HelpMgr, and any other
			// result shows popup 31.
			case 4014:			//도움말 조회
				result_Json_4014 = new Result_4014();
				result_Json_4014.ret = result;
				
				if( result == 1 ){
					// EndTalk runs only after the server accepts the request.
					HelpMgr.Instance().EndTalk();
				}
				else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(31, RF2UI_Popup_Control.PopupType.PB_OK);

				}

				break;
			//HELP END

			//FISHALBUM
			case 4015:			// 어업도감 조회
				// The album-quest reply has two uses, chosen by m_bIsCheckAlbumQuest: lighting the
				// red dot only, or rebuilding the full list and opening the album.
				result_Json_4015 		= new Result_4015();
				result_Json_4015.ret 		= result;
				
				// In dot-only mode the player's quest list is left untouched.
				if( m_bIsCheckAlbumQuest ){
					// The dot is turned off first, so it stays off on failure and when no entry
					// has reached its goal.
					mFriendEvent.SetAlbumQuestDot( false );
					if( result_Json_4015.ret == 1 ){
						List<System.Object> objFish = obj["f_list"] as List<System.Object>;
						// Each element must be a JSON object, or the foreach cast throws
						// InvalidCastException.
						foreach( Dictionary<string, object> dic in objFish )
						{
							int _f_id			= int.Parse(dic["fId"].ToString());
							string _f_name		= dic["fName"].ToString();
							int _f_goal			= int.Parse(dic["fGoal"].ToString());
							int _f_count		= int.Parse(dic["f_count"].ToString());
							int _reward_id		= int.Parse(dic["rewardId"].ToString());
							int _reward_value	= int.Parse(dic["rewardValue"].ToString());
							int _get_reward		= int.Parse(dic["get_reward"].ToString());
							// The goal grows with the number of rewards already claimed: fGoal 10
							// with get_reward 2 gives 10 × 3 = 30.
							_f_goal				= _f_goal * (_get_reward+1);

							// The first entry that has reached its scaled goal lights the dot, and
							// break ends the scan. Every field before it is still parsed, so a
							// malformed entry throws in this mode too.
							if( _f_count >= _f_goal ){
								mFriendEvent.SetAlbumQuestDot( true );
								break;
							}
						}
					}
				}
				else{
				
					// In full mode the list is rebuilt from nothing, and the album opens only on
					// success.
					if( result_Json_4015.ret == 1 ){
						Player tempPlayer = Player.Instance();
						// The old entries are cleared before the new ones are added, so the list
						// always matches this reply.
						tempPlayer.AlbumQuestInfo.ClearList();
						List<System.Object> objFish = obj["f_list"] as List<System.Object>;
						foreach( Dictionary<string, object> dic in objFish )
						{
							int _f_id			= int.Parse(dic["fId"].ToString());
							string _f_name		= dic["fName"].ToString();
							int _f_goal			= int.Parse(dic["fGoal"].ToString());
							int _f_count		= int.Parse(dic["f_count"].ToString());
							int _reward_id		= int.Parse(dic["rewardId"].ToString());
							int _reward_value	= int.Parse(dic["rewardValue"].ToString());
							int _get_reward		= int.Parse(dic["get_reward"].ToString());
							_f_goal				= _f_goal * (_get_reward+1);
							// Each entry gets the scaled goal computed the same way as in dot-only
							// mode.
							tempPlayer.AlbumQuestInfo.AddList(new AlbumQuestData(_f_id, _f_name, _f_goal, _f_count, _reward_id, _reward_value, _get_reward));
						}
						// Entries are sorted once, after all of them are added.
						tempPlayer.AlbumQuestInfo.SortList();
						mFriendEvent.mRF2UI_Control.ShowFishAlbum(0);						//0  보통   1조개  나중에 확장을 위해서 일단 0
					}
					else{
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
					}
					// Only full mode stops the indicator; dot-only mode leaves it as it was.
					Support.StopIndicator();
				}
				break;
				
			// Claiming an album-quest reward. The fish id and item index used here come from
			// fields set before the request was sent.
			case 4016:			//조각으로 보상 받기
				result_Json_4016 		= new Result_4016();
				result_Json_4016.ret	= result;
				
				if( result_Json_4016.ret == 1 ){
					// get_count is the only payload value read, and only on success.
					result_Json_4016.data.get_count = int.Parse(obj["get_count"].ToString());
					// m_iAlbumQuestFishID and m_iAlbumQuestItemIndex must still hold the values of
					// the request this reply answers.
					mFriendEvent.mRF2UI_Control.RewardAlbumQuest( m_iAlbumQuestFishID, result_Json_4016.data.get_count, m_iAlbumQuestItemIndex );
				}
				else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
			//FISHALBUM END

			//SPOTALBUM
			case 4017:			//SpotAlbum 퀘스트 List
				// The spot album quest list arrives here. On success it goes on to request the
				// fish album.
				result_Json_4017 = new Result_JsonBase();
				result_Json_4017.ret = result;
				// The list is cleared before the result check, so after a failure the manager is
				// left with an empty list.
				mFriendEvent.mRF2UI_Control.spotAlbumQuestt_Mgr.ClearList();
				
				if( result == 1 ){
					// "q_list" must be an array of objects; each element is cast to a dictionary.
					List<System.Object> objQuestList = obj["q_list"] as List<System.Object>;
					foreach( Dictionary<string, object> dic in objQuestList ){
						int _questIndex = int.Parse(dic["qIndex"].ToString());
						int _goal		= int.Parse(dic["qGoal"].ToString());
						int _rewardId	= int.Parse(dic["rewardID"].ToString());
						// The fourth constructor argument is taken from the "rewardValue" key.
						int _rewardType = int.Parse(dic["rewardValue"].ToString());
						mFriendEvent.mRF2UI_Control.spotAlbumQuestt_Mgr.AddList(new SpotAlbumQuestData(_questIndex, _goal, _rewardId, _rewardType));
					}
					// Game_GetFishAlbumList is called only after the quest list is complete.
					Game_GetFishAlbumList();
				}
				else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(31, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
			// After a spot album reward is claimed, this pays it out into the temporary balances
			// and swaps in the next quest sent by the server.
			case 4018:			//보상 완료후 바뀐 퀘스트를 입력 받는다.
				if( result == 1 ){
					// The reward type and value are read from the current quest before
					// ChangeCurrentQuest replaces it; in the other order, the new quest's reward
					// would be used.
					int rewardType = mFriendEvent.mRF2UI_Control.spotAlbumQuestt_Mgr.GetCurrentRewardType();
					int rewardValue = mFriendEvent.mRF2UI_Control.spotAlbumQuestt_Mgr.GetCurrentRewardValue();
					Player tempPlayer = Player.Instance();
					// Both temporary balances start from the real ones, so reward types other than
					// 0 and 1 leave them equal to Coins and Bucks.
					tempPlayer.GetTempCoins = (int)tempPlayer.Coins;
					tempPlayer.GetTempBucks = (int)tempPlayer.Bucks;
					// Type 0 adds to coins and type 1 to bucks. Example: Coins 1200, type 0, value
					// 300 gives GetTempCoins 1500.
					if( rewardType == 0 ){
						tempPlayer.GetTempCoins += rewardValue;
					}
					else if( rewardType == 1 ){
						tempPlayer.GetTempBucks += rewardValue;
					}
					
					// The next quest's fields come from the top level of "data", not from a list.
					int questIndex 	= int.Parse(obj["qIndex"].ToString());
					int goal		= int.Parse(obj["qGoal"].ToString());
					int rewardId	= int.Parse(obj["rewardID"].ToString());
					int reward_value = int.Parse(obj["rewardValue"].ToString());
					// The current quest is replaced before the popup is told to redraw it with
					// ChangeSpotAlbumQuest.
					mFriendEvent.mRF2UI_Control.spotAlbumQuestt_Mgr.ChangeCurrentQuest(new SpotAlbumQuestData( questIndex, goal, rewardId, reward_value));
					mFriendEvent.mRF2UI_Control.popup_control.ChangeSpotAlbumQuest();
					//보상 획득 팝업 보여주기
					RF2UI_Control.instance().popup_control.SetRewardPopupIcon( rewardType );
					// The reward amount is passed as text, for example 300 becomes "300".
					RF2UI_Control.instance().popup_control.SetRewardPopup_Value( "" + rewardValue );
					// ShowRewardPopup gets true for types 0 and 1 and false for every higher type.
					if( rewardType < 2 ){				//아이템은 보상이 없다.
						RF2UI_Control.instance().popup_control.ShowRewardPopup( true );
					}
					else{
						RF2UI_Control.instance().popup_control.ShowRewardPopup( false );
					}
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
			case 4019:			//Spot Album 잡았던 어자원 표시.
				// Fish caught at the spot are read here, and the spot album opens only on success.
				result_Json_4019 = new Result_JsonBase();
				result_Json_4019.ret = result;
				
				// The catch list is cleared before the result check, so on failure nothing from
				// earlier requests remains.
				mFriendEvent.mRF2UI_Control.spotAlbumQuestt_Mgr.ClearCatchFishList();
				if( result == 1 ){
					// Each element of "fish_list" needs an "f_id"; only that id is kept.
					List<System.Object> objFish = obj["fish_list"] as List<System.Object>;
					
					foreach( Dictionary<string, object> dic in objFish ){
						int _fishID = int.Parse(dic["f_id"].ToString());
						mFriendEvent.mRF2UI_Control.spotAlbumQuestt_Mgr.AddCatchFish(_fishID);
					}
				
					mFriendEvent.mRF2UI_Control.popup_control.ShowSpotAlbum();
				}
				else{
					//에러 팝업 띄우고 창끄기
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
					// On failure the blocking panel is hidden along with the error popup, so the
					// screen does not stay locked.
					mFriendEvent.mRF2UI_Control.blockPanel.SetActive(false);
				}
				break;
			//SPOTALBUM END
				
			//회원가입
			case 2050:
				// Sign-up stores its reply in a Result_2040 object.
				result_Json_2050 		= new Result_2040();
				result_Json_2050.ret 	= result;
				
				// The error code is stored when present and defaults to 0 when "error" is JSON
				// null.
				if( error_code_data != null ){
					result_Json_2050.error = int.Parse(error_code_data.ToString());	
				}
				else{
					result_Json_2050.error = 0;
				}
				
				// Only 0 counts as failure; every other result goes on to read "serverIP".
				if( result == 0 ){				//회원가입 실패
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(31, RF2UI_Popup_Control.PopupType.PB_OK);
					
				} else {
					// The socket server address is saved globally before the next request is sent.
					GlobalData.Str_Server_Ip		= obj["serverIP"].ToString();					//소켓서버 아이피
					
					// Sign-up continues with the server check 2010, which begins the 2010 → 2020
					// chain below.
					SetJsonData( (int)JsonSocketKind.JSONDATA_2010, false, null );					//업데이트 정보 가져오기(어드민서버)
				}
				break;

			// Notices: the list is emptied first, then refilled only on success.
			case 2040:				//공지사항 가져오기
				result_Json_2040 		= new Result_2040();
				result_Json_2040.ret 	= result;
				
				// Clearing before the check means a failed reply leaves no old notices behind.
				NoticeMgr.Instance().clearList();
				if( result_Json_2040.ret == 1 ){
					// "notice" is passed through as a raw list; if it is not an array, setNotice
					// is given null.
					NoticeMgr.Instance().setNotice( obj["notice"] as List<System.Object> );
				}
				else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(31, RF2UI_Popup_Control.PopupType.PB_OK);
					Support.StopIndicator();
				}
				break;
			
			// Lobby sync: mail and friend counts, hot-time settings, and spot catch counts,
			// followed by red dots and the daily mission request.
			case 2070:				//업데이트 정보 가져오기
				result_Json_2070		= new Result_2070();
				result_Json_2070.ret 	= result;
				if( result_Json_2070.ret == 1 ){
					Player tempPlayer = Player.Instance();
					// The three counts are gathered first and passed to SetMessageCount together.
					result_Json_2070.data.mailCount		= int.Parse( obj["mailCount"].ToString() );								//우편수
					result_Json_2070.data.fInviteCount	= int.Parse( obj["fInviteCount"].ToString() );							//친구요청수
					result_Json_2070.data.fMessageCount = int.Parse( obj["fMessageCount"].ToString() );							//친구메세지수
					// Hot-time values are written straight onto the Player singleton.
					tempPlayer.HotTimeEndTime = long.Parse( obj["end_hot_time"].ToString() );
					tempPlayer.HotTimeHotEnergy = int.Parse( obj["hot_time_energy"].ToString() );
					tempPlayer.HotTimeOrgEnergy = int.Parse( obj["original_energy"].ToString() );
					tempPlayer.HotTimeRareRatio = int.Parse( obj["rare_fish_ratio"].ToString() );
					
					mFriendEvent.SetMessageCount(result_Json_2070.data.mailCount, result_Json_2070.data.fInviteCount, result_Json_2070.data.fMessageCount );
					
					// "spot_fish" is a plain array of counts whose position is the spot index.
					List<System.Object> tempList 			= obj["spot_fish"] as List<System.Object>;							//스팟에서 잡은 어자원 수
					
					int _count  = tempList.Count;
					// The counter array is resized to the server's length before each index is
					// set.
					RF2UI_Control.instance().spotAlbumQuestt_Mgr.ResetCatchCount( _count );
					for( int i = 0; i < _count; i++ ){
						RF2UI_Control.instance().spotAlbumQuestt_Mgr.SetCatchCount( i, System.Convert.ToInt32( tempList[i] ) );
					}
				
					// CheckEndQuest runs only after every count has been written, so it sees the
					// full set.
					RF2UI_Control.instance().spotAlbumQuestt_Mgr.CheckEndQuest();
					
					// Red dots are initialised, and then the daily mission list is requested.
					ReddotManager.Instance.Init();
					GetDailyMissionList();
				}
				else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;

			//TOURNAMENT
			case 7100:
			// 7100 and 7200 share this parsing and differ only in what happens after it.
			case 7200:	// TOURNAMENT VER2
				result_Json_7100		= new Result_7100();
				result_Json_7100.ret 	= result;
				// The list object is created once and reused, and it is cleared on every reply, so
				// a failure leaves it empty.
				if( mFriendEvent.mRF2UI_Control.TournamentList == null )
					mFriendEvent.mRF2UI_Control.TournamentList		= new List<TournamentData>();
				mFriendEvent.mRF2UI_Control.TournamentList.Clear();
				
				// Anything other than 1 leaves TournamentList empty, and the follow-up step below
				// still runs.
				if( result_Json_7100.ret == 1){
					if( mFriendEvent.mRF2UI_Control.CurrentTournament == null )
						mFriendEvent.mRF2UI_Control.CurrentTournament	= new TournamentData();
					
					// Each element becomes a TournamentData, with both times converted by
					// GetLocalTime; the final false marks it as an open tournament, while 7106
					// passes true.
					List<System.Object> objTournament = obj["list"] as List<System.Object>;
					foreach( Dictionary<string, object> dic in objTournament )
					{
						// Entries are kept in the order the server sends them.
						mFriendEvent.mRF2UI_Control.TournamentList.Add(
							new TournamentData(
							int.Parse(dic["tIndex"].ToString()),
							int.Parse(dic["tMap"].ToString()),
							int.Parse(dic["tFish"].ToString()),
							int.Parse(dic["tType"].ToString()),
							GetLocalTime(int.Parse(dic["tStTime"].ToString())),
							GetLocalTime(int.Parse(dic["tEndTime"].ToString())),
							false
											));
					}
					// The first tournament becomes the current one. A success reply with an empty
					// "list" makes index 0 throw here.
					mFriendEvent.mRF2UI_Control.CurrentTournament = mFriendEvent.mRF2UI_Control.TournamentList[0];
					// The alarm is set up only after CurrentTournament has been updated.
					mFriendEvent.mRF2UI_Control.SetTournamentAlram();
					
				}else{
					// no regist opened tournament. nothing to do;
				}
				
				// 7100 only advances ServerStateStep to 1. 7200 goes on to the rankings when there
				// are open tournaments, and otherwise goes straight to the closed list 7106.
				if( m_iSocketKind == 7100 )
					GlobalData.Instance ().ServerStateStep = 1;
				else{	
					// ReqMyRanking is given the OPENED state, and the 7105 handler below uses
					// tourRankingType to pick which list to fill.
					if( mFriendEvent.mRF2UI_Control.TournamentList.Count > 0 )
						ReqMyRanking(false, (int)TournamentStateType.OPENED);
					else
						SetJsonData( (int)JsonSocketKind.JSONDATA_7106, false, null);
					}
				break;
		
				
			// The player's rank and score per tournament arrive as numbered keys:
			// "myRank0"/"myScore0" for list entry 0, and so on.
			case 7105:
				result_Json_7105		= new Result_7105();
				result_Json_7105.ret 	= result;
				if( result_Json_7105.ret == 1){
					
					// For OPENED, TournamentList is filled and the chain goes on to 7106. For any
					// other state, TournamentResultList is filled and the tournament view opens.
					if( tourRankingType == (int)TournamentStateType.OPENED ){
						for( int i=0 , iMax=mFriendEvent.mRF2UI_Control.TournamentList.Count ; i<iMax ; i++ ){
							
							// The reply must hold a key pair for every list entry; a missing
							// "myRank" + i throws.
							mFriendEvent.mRF2UI_Control.TournamentList[i].myRanking = int.Parse(obj["myRank"+i].ToString());
							// float.Parse here uses the current culture, unlike the
							// InvariantCulture parse in 6002.
							mFriendEvent.mRF2UI_Control.TournamentList[i].myScore = float.Parse( obj["myScore"+i].ToString() );
							
						}
						// After the open rankings, the closed-tournament list is requested.
						SetJsonData( (int)JsonSocketKind.JSONDATA_7106, false, null);
					}else{
						// The closed list's ranking fills TournamentResultList, which 7106 built
						// just before.
						for( int i=0 , iMax=mFriendEvent.mRF2UI_Control.TournamentResultList.Count ; i<iMax ; i++ ){
							mFriendEvent.mRF2UI_Control.TournamentResultList[i].myRanking = int.Parse(obj["myRank"+i].ToString());
							mFriendEvent.mRF2UI_Control.TournamentResultList[i].myScore = float.Parse( obj["myScore"+i].ToString() );
							
						}
						// This is the end of the 7200 chain: the tournament screen opens after
						// both lists and their rankings are loaded.
						mFriendEvent.mRF2UI_Control.tournamentMgr.showTournament();
					}
					
					
				}else{
					// no regist opened tournament. nothing to do;
				}
				break;
				
				
			// The closed-tournament list parses like 7100, but into TournamentResultList, with the
			// final constructor flag set to true.
			case 7106:
				result_Json_7100		= new Result_7100();
				result_Json_7100.ret 	= result;
				// The list is created once and cleared on every reply, so after a failure it is
				// empty and showTournament runs below.
				if( mFriendEvent.mRF2UI_Control.TournamentResultList == null )
					mFriendEvent.mRF2UI_Control.TournamentResultList		= new List<TournamentData>();
				mFriendEvent.mRF2UI_Control.TournamentResultList.Clear();
				
				// On success each element is appended with its times converted by GetLocalTime.
				if( result_Json_7100.ret == 1){
					
					List<System.Object> objTournament = obj["list"] as List<System.Object>;
					foreach( Dictionary<string, object> dic in objTournament )
					{
						// Entries keep the server's order, the same order that 7105 uses to match
						// "myRank" + i.
						mFriendEvent.mRF2UI_Control.TournamentResultList.Add(
							new TournamentData(
							int.Parse(dic["tIndex"].ToString()),
							int.Parse(dic["tMap"].ToString()),
							int.Parse(dic["tFish"].ToString()),
							int.Parse(dic["tType"].ToString()),
							GetLocalTime(int.Parse(dic["tStTime"].ToString())),
							GetLocalTime(int.Parse(dic["tEndTime"].ToString())),
							true
											));
					}
				}else{
					// no registed or opened tournament. nothing to do;
				}
				
				
				// If closed tournaments exist, their rankings are requested (the CLOSED path in
				// 7105); otherwise the screen opens at once.
				if( mFriendEvent.mRF2UI_Control.TournamentResultList.Count > 0 )
					ReqMyRanking(false, (int)TournamentStateType.CLOSED);
					else
					mFriendEvent.mRF2UI_Control.tournamentMgr.showTournament();
					
				
				break;
				
			// Result 1 means joined, 2 means withdrawn, and other codes change nothing.
			case 7101:	// Apply or Give up
				result_Json_7101		= new Result_7101();
				result_Json_7101.ret 	= result;
				// GoTournament's flag tells the manager which of the two actions the server
				// confirmed.
				if( result_Json_7101.ret == 1 ){
					mFriendEvent.mRF2UI_Control.tournamentMgr.GoTournament(true);	// true : Apply
				}else if(result_Json_7101.ret == 2){
					mFriendEvent.mRF2UI_Control.tournamentMgr.GoTournament(false);	// false : Give up
				}
				// The indicator stops after both outcomes, failures included.
				Support.StopIndicator();
				break;
				
			// 7107 and 7103 share the same parsing and both store into result_Json_7103.
			case 7107:
				result_Json_7103		= new Result_7103();
				result_Json_7103.ret 	= result;
				if( result_Json_7103.ret == 1 ){
					// The prize list is cleared only on success, so a failed reply leaves the
					// previous prizes and shows no popup.
					if( mFriendEvent.mRF2UI_Control.TournamentPrizeList == null )
						mFriendEvent.mRF2UI_Control.TournamentPrizeList	= new List<TournamentPrizeData>();
					mFriendEvent.mRF2UI_Control.TournamentPrizeList.Clear();
					
					// Each prize needs "rRank", "rewardId" and "rReward" as integer text.
					List<System.Object> objTournamentPrize = obj["list"] as List<System.Object>;
					foreach( Dictionary<string, object> dic in objTournamentPrize )
					{
						mFriendEvent.mRF2UI_Control.TournamentPrizeList.Add(
							new TournamentPrizeData(
							int.Parse(dic["rRank"].ToString()),
							int.Parse(dic["rewardId"].ToString()),
							int.Parse(dic["rReward"].ToString())
						));
					}
					
					mFriendEvent.mRF2UI_Control.popup_control.ShowTournamentReward();
				}
				Support.StopIndicator();
				break;
				
			// Same handling as 7107: on success the prize table is rebuilt and the reward popup
			// shown, and the indicator always stops.
			case 7103:
				result_Json_7103		= new Result_7103();
				result_Json_7103.ret 	= result;
				// A failure leaves TournamentPrizeList unchanged.
				if( result_Json_7103.ret == 1 ){
					if( mFriendEvent.mRF2UI_Control.TournamentPrizeList == null )
						mFriendEvent.mRF2UI_Control.TournamentPrizeList	= new List<TournamentPrizeData>();
					mFriendEvent.mRF2UI_Control.TournamentPrizeList.Clear();
					
					List<System.Object> objTournamentPrize = obj["list"] as List<System.Object>;
					foreach( Dictionary<string, object> dic in objTournamentPrize )
					{
						mFriendEvent.mRF2UI_Control.TournamentPrizeList.Add(
							new TournamentPrizeData(
							int.Parse(dic["rRank"].ToString()),
							int.Parse(dic["rewardId"].ToString()),
							int.Parse(dic["rReward"].ToString())
						));
					}
					
					mFriendEvent.mRF2UI_Control.popup_control.ShowTournamentReward();
				}
				Support.StopIndicator();
				break;
				
			// Ranking table: results 1 and 2 both carry data and are parsed in the same way.
			case 7104:
				result_Json_7104		= new Result_7104();
				result_Json_7104.ret 	= result;
				// On other results the rankList is not cleared, yet the ranking popup below still
				// opens with whatever it held before.
				if( result_Json_7104.ret == 1 || result_Json_7104.ret == 2 ){
					if( mFriendEvent.mRF2UI_Control.TournamentRanking == null )
						mFriendEvent.mRF2UI_Control.TournamentRanking = new TournamentRankData();
					if( mFriendEvent.mRF2UI_Control.TournamentRanking.rankList == null )
						mFriendEvent.mRF2UI_Control.TournamentRanking.rankList	= new List<RankData>();
					mFriendEvent.mRF2UI_Control.TournamentRanking.rankList.Clear();
					
					// The player's own rank and score come from the top level of "data", apart
					// from the list.
					mFriendEvent.mRF2UI_Control.TournamentRanking.myRanking				= int.Parse( obj["myRank"].ToString() );
					mFriendEvent.mRF2UI_Control.TournamentRanking.myScore				= float.Parse( obj["myScore"].ToString() );
					
					// Each row gives the user name, level, score and country code, in the order
					// the server sends them.
					List<System.Object> objTournamentRanking = obj["list"] as List<System.Object>;
					foreach( Dictionary<string, object> dic in objTournamentRanking ){
						mFriendEvent.mRF2UI_Control.TournamentRanking.rankList.Add(
							new RankData(
							dic["userName"].ToString(),
							int.Parse(dic["userLv"].ToString()),
							float.Parse( dic["score"].ToString() ) ,
							dic["country"].ToString()
						));
					}
				}
				// ShowTournamentRanking runs on every outcome, failure included.
				mFriendEvent.mRF2UI_Control.popup_control.ShowTournamentRanking();
				Support.StopIndicator();
				break;
			//TOURNAMENT END
			
			//FREE CALL
			case 2000:		//프리콜 - 이벤트가 종료되었습니다.
				// Free-call reward: result 1 sets the bucks balance, and other results do nothing.
				result_Json_2000 		= new Result_2000();
				result_Json_2000.ret 	= result;
				
				// Result 0 has an empty case, and any code not listed is ignored as well.
				switch( result ){
					case 0:
						break;
				
					case 1:												//2초후에 지갑에 코인(프리콜 1회에 리워드 1000 코인)
						// The server's "coin" value is the new total, not an increment.
						result_Json_2000.data.coin = int.Parse( obj["coin"].ToString() );
						
						// isBuyRechargeBuck decides which balance takes the value: the real Bucks,
						// or the temporary GetTempBucks.
						if( !isBuyRechargeBuck ){
							Player.Instance().Bucks = result_Json_2000.data.coin;
						}
						else{
							Player.Instance().GetTempBucks = result_Json_2000.data.coin;
						}
						break;
				}
				
				break;
				//FREE CALL END

			//UID 생성/요청
			case 2003:
				// User-index creation: success stores the server-assigned index globally.
				result_Json_2003 		= new Result_2003();
				result_Json_2003.ret 	= result;
				
				switch( result ){
					case 0:												//에러
						PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
						break;
						
					case 1:												// UID(user_index) 생성했음
						// The index is parsed from the payload only when the result is 1.
						result_Json_2003.data.userIndex = int.Parse(obj["userIndex"].ToString());
						// GlobalData.UserIndexID is later passed to ChangeUseItemState in the 5006
						// battle path.
						GlobalData.Instance().UserIndexID = result_Json_2003.data.userIndex;
						break;
				}
				break;
				
			//SERVER CHECK
			case 2010:					//업데이트 정보 가져오기 - 어드민서버통신
				// Server check step. Its outcome decides between the maintenance popup, the update
				// popup, or going on to 2020.
				result_Json_2010 = new Result_2010();
				result_Json_2010.ret = result;
				
				// Error defaults to 0 when "error" is JSON null.
				if( error_code_data != null ){
					result_Json_2010.error = int.Parse(error_code_data.ToString());	
				}
				else{
					result_Json_2010.error = 0;
				}
				
				// Three outcomes: 0 fails, 1 inspects the status, and any other result goes on to
				// 2020 without inspecting anything.
				switch( result ){
					// Failure shows popup 85 and stops the indicator; no request follows.
					case 0:											//실패
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(85, RF2UI_Popup_Control.PopupType.PB_OK);
						Support.StopIndicator();
						break;
					case 1:											//성공
						// A success without a payload is handled like a failure, with popup 85.
						if( data != null ){
							// Four status fields are read, and three of them are copied into
							// GlobalData for later use.
							result_Json_2010.data.adStatus 			= int.Parse( obj["adStatus"].ToString() );
							result_Json_2010.data.access 			= int.Parse( obj["access"].ToString() );
							result_Json_2010.data.fbStatus 			= int.Parse( obj["fbStatus"].ToString() );
							result_Json_2010.data.curServerVer		= int.Parse( obj["curServerVer"].ToString() );
							
							// The ad and social status flags are stored globally before the access
							// check, so they are set even if maintenance blocks entry.
							GlobalData.Instance().ServerStateAD 	= result_Json_2010.data.adStatus;
							GlobalData.Instance().ServerFBStateAD 	= result_Json_2010.data.fbStatus;
							GlobalData.Instance().ServerVersion		= result_Json_2010.data.curServerVer;
							
							// access 0 opens the maintenance popup in update-notice mode (true)
							// and sets bBlackOrMain, which also blocks the 90/80/81 popup at the
							// top.
							if( result_Json_2010.data.access == 0 ){
								GameObject go = NGUITools.AddChild (RF2UI_Control.instance().popup_control.PopupPoint.transform.parent.gameObject, AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Popup2/", "Maintainance_Popup"));
								go.GetComponent<Maintenance>().OpenUpdateNotice(true);
								bBlackOrMain = true;
								Support.StopIndicator();
								
							}
							else if( GlobalData.Instance().ServerVersion > gamever ){
								// A server version above gamever opens the update notice with
								// false and ends the chain here. Example: curServerVer 105 with
								// gamever 104 lands here.
								GameObject go = NGUITools.AddChild (RF2UI_Control.instance().popup_control.PopupPoint.transform.parent.gameObject, AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Popup2/", "Maintainance_Popup"));
								go.GetComponent<Maintenance>().OpenUpdateNotice(false);
								Support.StopIndicator();
								
							}
							else{
								// m_bAdCheckInit marks that 2020 was reached through this start-up
								// path, so 2020 will go on to the tournament request 7100.
								m_bAdCheckInit = true;
								// With access allowed and the version current, the chain goes on
								// to 2020.
								SetJsonData( (int)JsonSocketKind.JSONDATA_2020, false, null );	
							}
						}
						else{
							// Same handling as a failure: popup 85 and the indicator stopped.
							mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(85, RF2UI_Popup_Control.PopupType.PB_OK);
							Support.StopIndicator();
						}
						break;
					// Any result other than 0 or 1 still goes on to 2020 with the flag set,
					// exactly as a valid success does.
					default:
						// The flag is set here too, so 2020 picks 7100 on this path as well.
						m_bAdCheckInit = true;
						SetJsonData( (int)JsonSocketKind.JSONDATA_2020, false, null );	
						break;
				}
				break;

			// Free-bucks ad status. The next request depends on m_bAdCheckInit, which 2010 sets;
			// this handler never clears it.
			case 2020:					//업데이트 정보 가져오기 - 어드민서버통신
				result_Json_2020 = new Result_2020();
				result_Json_2020.ret = result;
				
				if( error_code_data != null ){
					result_Json_2020.error = int.Parse(error_code_data.ToString());	
				}
				else{
					result_Json_2020.error = 0;
				}
				
				switch( result ){
					case 0:											//실패
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(85, RF2UI_Popup_Control.PopupType.PB_OK);
						Support.StopIndicator();
						break;
					case 1:											//성공

						// Both fields are needed; a success with null data shows popup 85.
						if( data != null ){
							result_Json_2020.data.adStatus 			= int.Parse( obj["adStatus"].ToString() );
							result_Json_2020.data.freeBucks 		= int.Parse( obj["freeBucks"].ToString() );
							
							// Ads are on only when adStatus is exactly 1.
							GlobalData.Instance().FreeBucksAdOn		= (result_Json_2020.data.adStatus==1)?true:false;
							GlobalData.Instance().FreeBucksAdCount	= result_Json_2020.data.freeBucks;
							
							// After 2010 the flag is true and tournaments load next (7100);
							// otherwise the user info request 2060 follows.
							if( m_bAdCheckInit ){
								SetJsonData( (int)JsonSocketKind.JSONDATA_7100, false, null );		// TOURNAMENT START
							}
							else{
								// 2060 in turn picks the fishing-result request through
								// m_iAfterLog.
								SetJsonData( (int)JsonSocketKind.JSONDATA_2060, false, null);
							}
						}
						else{
							mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(85, RF2UI_Popup_Control.PopupType.PB_OK);
							Support.StopIndicator();
						}
						break;
						
					// Unknown results follow the same branching as success, without updating the
					// ad fields.
					default:
						if( m_bAdCheckInit ){
							SetJsonData( (int)JsonSocketKind.JSONDATA_7100, false, null );		// TOURNAMENT START
						}
						else{
							SetJsonData( (int)JsonSocketKind.JSONDATA_2060, false, null);
						}
						break;
				}
				break;
			//SERVER CHECK END
			
			// Get Tackle Box List with LureList
			case 2030:
				// Free-bucks claim: success replaces the bucks balance and shows a popup with the
				// remaining ad count.
				result_Json_2030 		= new Result_2030();
				result_Json_2030.ret 	= result;
				if( error_code_data != null ){
					result_Json_2030.error = int.Parse(error_code_data.ToString());	
				}
				else{
					result_Json_2030.error = 0;
				}
			
				// Only 0 counts as failure; every other result reads "bucks".
				if( result == 0 ){
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				else{
					// The server's total is written straight into Player.Bucks, not into the
					// temporary balance.
					result_Json_2030.data.bucks = int.Parse( obj["bucks"].ToString() );
					Player tempPlayer = Player.Instance();
					tempPlayer.Bucks = result_Json_2030.data.bucks;
					// The popup shows FreeBucksAdCount as last set by a 2020 reply.
					mFriendEvent.mRF2UI_Control.popup_control.ShowGetFreeBucksPopup( GlobalData.Instance().FreeBucksAdCount );
				}
				Support.StopIndicator();
				break;
				
			// 2004 and 2005 have no client handling; only the lock release and the result checks
			// at the top apply to them.
			case 2004:										//카카오 인증토큰 가져오기
				break;

			case 2005:		//선물받기 - 서버에서 NF 발송
				break;
				
			// The result is stored but never checked, and the next request depends only on local
			// state.
			case 2060:									//유저정보 가져오기
				result_Json_2060 		= new Result_2040();
				result_Json_2060.ret 	= result;
				
				// m_iAfterLog 0 asks for a fishing result, tournament (7102) or normal (6004)
				// according to m_bIsTournament; any other value asks for the lure limit 6009.
				if( m_iAfterLog == 0 ){
					// m_bIsTournament must already reflect the session that just ended.
					if( mFriendEvent.mRF2UI_Control.m_bIsTournament ){
						SetJsonData( (int)JsonSocketKind.JSONDATA_7102, false, null );			//토너먼트 낚시 결과
					}
					else{
						SetJsonData( (int)JsonSocketKind.JSONDATA_6004, false, null );			//일반 낚시결과						
					}
				}
				else{
					// The lure limit request 6009 follows when m_iAfterLog is not 0.
					SetJsonData( (int)JsonSocketKind.JSONDATA_6009, false, null );	
				}
				break;
				
			//INBOX
			case 3005:			//AfterGetGift에게 받은 선물
				// Received gifts: a count field next to numbered gift rows.
				result_Json_3005 		= new Result_3005();
				result_Json_3005.ret 	= result;
				
				// Success and negative results both update the daily count; only 0 shows the error
				// popup.
				if( result_Json_3005.ret == 1 ){
					// "getCount" sits at the same level as the rows and is kept in a field for
					// later calls.
					m_iGetTodayPcount	 				= int.Parse(obj["getCount"].ToString());
					
					// One key in the payload is "getCount", so the rows number Count - 1. Example:
					// getCount plus three gifts gives Count 4 and size 3, with keys "0" to "2".
					int size = obj.Count -1;
					if( size > 0 ){
                        Result_3005.Result_3005_Data[] giftData = new Result_3005.Result_3005_Data[size];
						for( int i = 0; i < size; i++ ){
							// Each gift row must be an object; a missing numbered key makes gift
							// null, and the next read throws.
							Dictionary<string, object> gift = obj[string.Empty + i] as Dictionary<string, object>;
							giftData[i] = new Result_3005.Result_3005_Data();
							giftData[i].pIndex = long.Parse(gift["pIndex"].ToString());
							giftData[i].sender = gift["sender"].ToString();
							giftData[i].socialID = long.Parse(gift["socialID"].ToString());
							giftData[i].endTime = long.Parse(gift["endTime"].ToString());
							giftData[i].socialID2 = gift["socialID2"].ToString();
							giftData[i].socialType = int.Parse( gift["socialType"].ToString() );
						}

						// getCount is copied onto the result only when there are gifts. With none,
						// SetData is not called on this new object.
						result_Json_3005.getCount	= m_iGetTodayPcount;
						result_Json_3005.SetData(giftData);
					}
					
					// The inbox refreshes after both success and a negative result.
					mFriendEvent.SetInbox();
				}
				else if( result_Json_3005.ret < 0 ){
					// Negative results still carry "getCount", and it is stored in the same way.
					m_iGetTodayPcount	 				= int.Parse(obj["getCount"].ToString());
					result_Json_3005.getCount			= m_iGetTodayPcount;
					
					mFriendEvent.SetInbox();
				}
				else{
					// Only result 0 shows a popup.
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
			// Accepting a gift: only result 1 changes state, and -2 and 0 show popups.
			case 3006:			//선물함 선물 받기
				Support.StopIndicator ();
				// The indicator has already stopped before the result is examined.
				result_Json_3006 								= new Result_3006();
				result_Json_3006.ret 							= result;
				
				// -3 and -1 have empty cases and give no feedback.
				switch( result ){
					case -3:     //유저 인덱스 전송안한경우 서버에서 처리 안함.
						break;
						
					case -2:     //이미 처리된 선물 (맥시멈 보유시 보상없음. 등등)
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(80, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
					
					case -1:     //유저 페킷 조회 에러
						break;
						
					case 0:		//실패
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 1:      //받기 성공
						// The received item and count are parsed, but only getItem is shown in the
						// popup below.
						result_Json_3006.data.getItem				= int.Parse(obj["getItem"].ToString());
						result_Json_3006.data.getCount				= int.Parse(obj["getCount"].ToString());

						result_Json_3006.data.SC					= int.Parse(obj["SC"].ToString());
						result_Json_3006.data.energy				= int.Parse(obj["energy"].ToString());
						result_Json_3006.data.coin					= int.Parse(obj["coin"].ToString());
						// As in 5000, 5001 and 5009, "SC" feeds the temporary coin balance and
						// "coin" feeds the temporary bucks balance.
						Player.Instance().GetTempCoins				= result_Json_3006.data.SC;
						Player.Instance().GetTempBucks				= result_Json_3006.data.coin;
						// Energy is written directly, not through a temporary value, and
						// SetEnergyAlarm below reschedules from it.
						Player.Instance().Energy 					= result_Json_3006.data.energy;
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup_Inbox (result_Json_3006.data.getItem);
						//	프리펩 선물 목록 갱신
						Friend_MyGift_List();		//선물함 목록 갱신

						// The energy alarm is reset after the gift list refresh is requested.
						Player.Instance().SetEnergyAlarm();
						break;
				}
				break;
				
			// Gift approval is parsed by JsonFx into Result_3009, so the code is read from
			// result_3009.ret, not from result.
			case 3009:													//AfterGetGift의 선물 승인하기
				Support.StopIndicator ();
				// The second parse reads the same text as the MiniJSON pass at the top.
				Result_3009 result_3009 								= JsonReader.Deserialize<Result_3009>( wwwData );
				
				// Each known code maps to a popup, and success only records an analytics event.
				switch( result_3009.ret ){
					case 0:			//실패
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 1:			//승인성공
						// A named retention event is recorded on approval.
						MonoSingleton<Analytics.Adbrix>.Instance.AdbrixRetention("Approval_GameFriend");
						break;
						
					case -1:												//데이터 없음
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(10117, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
					
					case -2:												//이미 처리함
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(10116, RF2UI_Popup_Control.PopupType.PB_OK);
						break;

					case -3:												//이미 다른 승인자가 있음
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(10118, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
				}
				break;
				
			// Collecting all gifts, parsed into the typed Result_3014.
			case 3014:													//일괄 받기
				Support.StopIndicator ();
				// Result_3014 provides the totals as typed fields, so no dictionary lookups are
				// needed.
				Result_3014 result_3014 								= JsonReader.Deserialize<Result_3014>( wwwData );
				
				switch( result_3014.ret ){
					case 0:			//실패
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);

						break;
						
					case 1:			//승인성공
						Player tempPlayer									= Player.Instance();

						// Unlike 3006, the totals go straight into Bucks, Coins and Energy, not
						// into the temporary balances.
						tempPlayer.Bucks 									= result_3014.data.coin;
						tempPlayer.Coins 									= result_3014.data.SC;
						tempPlayer.Energy 									= result_3014.data.energy;
						// Mail popup 88 is given -1 as the reward type and 0 as the amount.
						RF2UI_Control.instance().popup_control.ShowGeneralPopup_Mail(88,RF2UI_Popup_Control.PopupType.PB_OK, -1,0);
						
						// The gift list is requested again so the collected entries disappear.
						Friend_MyGift_List();		//선물함 목록 갱신
						Player.Instance().SetEnergyAlarm();
						break;
						
					// -3 and -1 have empty cases, and -2 shows popup 80.
					case -3:												//데이터 없음
						break;
					
					case -2:												//이미 처리함
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(80, RF2UI_Popup_Control.PopupType.PB_OK);
						break;

					case -1:												//이미 다른 승인자가 있음
						break;
				}
				break;
				//INBOX END
				
			case 4000:			//에너지 동기화
				// Energy sync: the server's energy, timers and per-action costs replace the local
				// values.
				result_Json_4000 		= new Result_4000();
				result_Json_4000.ret 	= result;
				
				// Failure leaves the local energy untouched and shows nothing.
				if( result_Json_4000.ret == 1 ){
					result_Json_4000.data.energy			=	int.Parse( obj["energy"].ToString() );
					// energytime is kept as a raw object and parsed to long when it is copied to
					// Player.
					result_Json_4000.data.energytime		=	obj["energytime"];
					result_Json_4000.data.curTime			=	long.Parse( obj["curTime"].ToString() );
					result_Json_4000.data.e_charge_time		=	int.Parse( obj["e_charge_time"].ToString() );
					// "energy_list" gives the energy cost for each action code.
					List<System.Object> tempList 			=  obj["energy_list"] as List<System.Object>;
					foreach( Dictionary<string, object> dic in tempList ){
						int _code						        =   int.Parse( dic["code"].ToString() );
						int _minus_energy						=   int.Parse( dic["minusEnergy"].ToString() );
						// The code is used directly as an index into spendEnergy, so it must fall
						// within that array.
						RF2UI_Control.instance().spendEnergy[_code]		=   _minus_energy;
					}
					
					Player.Instance().Energy 					= result_Json_4000.data.energy;
					// EnergyTime and EnergyTimeServer both take the server's values, and
					// EnergyDeltaTime restarts at 0.
					Player.Instance().EnergyTime 				= long.Parse(result_Json_4000.data.energytime.ToString());
					Player.Instance().EnergyTimeServer			= long.Parse(result_Json_4000.data.curTime.ToString());
					// Resetting the delta makes the local countdown start again from the new
					// server time.
					Player.Instance().EnergyDeltaTime			= 0;
					
					// The charge interval is treated as milliseconds and split into minutes and
					// seconds. Example: 150000 → 150 s → 2 minutes 30 seconds.
					int nextTime = result_Json_4000.data.e_charge_time;
					// Integer division drops any leftover milliseconds.
					nextTime /= 1000;
					// Minutes come from the quotient and seconds from the remainder by 60.
					Player.Instance ().EnergyReccoverMinute 	= (nextTime / 60);
					Player.Instance ().EnergyReccoverSecond 	= (nextTime % 60);
					
					// The pending energy check flag is cleared once the sync has been applied.
					mFriendEvent.mRF2UI_Control.bCheck_Energy = false;
					
					// Root_grp[8] is the group whose PrepareWindow shows energy costs; it is
					// refreshed only while that group is active.
					if( mFriendEvent.mRF2UI_Control.Root_grp[8].activeSelf ){
						mFriendEvent.mRF2UI_Control.Prepare_grp.m_PrepareWindow.SetSpendEnergy();
					}
					
					// The waiting coroutine starts only after a successful sync.
					StartCoroutine(Synk_Energy_wait());
				}
				break;
				
			//FRIEND PAGE
			case 4002:													//친구 요청 수
				// Friend request count and notice text. The fields present depend on how many keys
				// the payload holds.
				result_Json_4002 		= new Result_4002();
				result_Json_4002.ret 	= result;
				
				switch( result ){
					case 0:
						PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
						break;
					case 1:
						// The Count checks limit how many keys are read, not which. A payload
						// whose only key is not "pCount" still throws.
						if( obj.Count > 0 ){
							result_Json_4002.data.pCount = int.Parse( obj["pCount"].ToString() );
						}
						// nBody is read only when at least two keys exist, and nLink only when
						// three exist.
						if( obj.Count > 1 ){
							result_Json_4002.data.nBody = obj["nBody"].ToString();
						}
						if( obj.Count > 2 ){
							result_Json_4002.data.nLink = obj["nLink"].ToString();
						}
						break;
						
					case -1:
						break;
				}
				break;
				
			// Mail notice text, read the same way as in 4002 but without a count field.
			case 4003:		//우편 정보 가져오기
				result_Json_4003 		= new Result_4003();
				result_Json_4003.ret 	= result;
				switch( result ){
					case 0:
						PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
						break;
						
					case 1:
						// With one key only nBody is read; with two, nLink as well.
						if( obj.Count > 0 ){
							result_Json_4003.data.nBody = obj["nBody"].ToString();
						}
						if( obj.Count > 1 ){
							result_Json_4003.data.nLink = obj["nLink"].ToString();
						}
						break;
				}
				break;
			
			// Friend gift counts: rows of shop index and amount are collected in the shared
			// list_4004.
			case 4004:			//친구 선물 수 가져오기
				result_Json_4004 	= new Result_4004();
				result_Json_4004.ret 	= result;
				switch( result_Json_4004.ret ){
					case 0:
						PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
						break;
						
					case 1:
						// Rows are numbered keys from "0" to Count - 1.
						int _count = obj.Count;
						if( _count > 0 ){
							// list_4004 is created once and reused by later replies.
							if( list_4004 == null ){
								list_4004 = new List<Result_4004.Result_4004_Data>();					
							}
							// The list is cleared only when rows exist, so an empty success leaves
							// the previous rows in list_4004 and does not call SetData.
							list_4004.Clear();
							
							for( int i = 0; i < _count; i++ ){
								// Each row needs "pIndex" and "amount" as integer text.
								Dictionary<string, object> _tmp = obj[string.Empty + i] as Dictionary<string, object>;
								list_4004.Add( new Result_4004.Result_4004_Data(
									int.Parse(_tmp["pIndex"].ToString()),
									int.Parse(_tmp["amount"].ToString())
								));
							}	
							// The shared list is handed to the result object itself, not copied
							// here.
							result_Json_4004.SetData(list_4004);
						}
						break;
						
					case -1:
						break;
				}
				break;
			
			// Bulk gift collection: only the result code is stored; nothing else is read.
			case 4005:		//일괄 선물 받기
				result_Json_4005 = new Result_4005();
				result_Json_4005.ret = result;
				break;
			
			// Tutorial bucks: the map selector is told whether the grant succeeded.
			case 4006:		//buck 10개 획득 ( 튜토리얼 ) 
				result_Json_4006 		= new Result_4006();
				result_Json_4006.ret 	= result;
				
				switch( result ){
					case 1:
						// Success sets the flag and then syncs the bucks balance with
						// SetBaseBucksSync(0, 0).
						RF2UI_Control.instance().selectMapControl_old.SetbTutorialGetBucks(true);
						SetBaseBucksSync(0, 0);		
						break;
						
					default:
						// Every other result, including 0 and negatives, sets the flag to false.
						RF2UI_Control.instance().selectMapControl_old.SetbTutorialGetBucks(false);
						break;
				}
				break;
				
			// Toggling message reception switches the stored flag locally after the server
			// confirms.
			case 4007:		//수신메세지 변경
				if( result == 1 ){
					// result_Json_4020 must already exist from an earlier 4020 reply. The value
					// flips 0 → 1, and any nonzero value becomes 0.
					if( result_Json_4020.data.message == 0 ){
						result_Json_4020.data.message = 1;
					}
					else{
						result_Json_4020.data.message = 0;
					}
				}
				else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
			//FRIEND PAGE END

			case 4008:						//아이템 가격 & 세일율 갱신

				// Shop prices and discounts: the store table is rebuilt, then applied to every
				// priced item the client knows.
				result_Json_4008 		= new Result_4008();
				result_Json_4008.ret 	= result;

				// Failure shows popup 31 and leaves every price as it was.
				if( result_Json_4008.ret == 1 ){
					// Each numbered key is one shop entry.
					int _count = obj.Count;
					
					if( _count > 0 ){
						// storeData on the new result is created if needed and then cleared before
						// filling.
						if( result_Json_4008.storeData == null ){
							result_Json_4008.storeData = new List<Result_4008.Result_4008_Data>();					
						}
						result_Json_4008.storeData.Clear();
					
						// Shop index, sale rate, price and range index make up one stored row.
						int _shopindex 	= 0;
						int _sales		= 0;
						int _price 		= 0;
						int _rangeIndex	= 0;
						for( int i = 0; i < _count; i++ ){
							// Rows must be numbered without gaps; a missing key makes _tmp null
							// and the next read throws.
							Dictionary<string, object> _tmp = obj[string.Empty + i] as Dictionary<string, object>;
							_shopindex 	= int.Parse( _tmp["shopindex"].ToString());
							_sales 		= int.Parse( _tmp["sales"].ToString());
							_price 		= int.Parse( _tmp["price"].ToString());
							_rangeIndex	= int.Parse( _tmp["rangeIndex"].ToString());
							
							// Rows are added in server order, and GetStoreInfo_Sales_Price looks
							// them up by shop index.
							result_Json_4008.storeData.Add(new Result_4008.Result_4008_Data( _shopindex, _sales, _price, _rangeIndex));
						}
						
						// From here, GetStoreInfo_Sales_Price returns an array with the sale rate
						// at [0], the price at [1] and an order or range index at [2].
						if( result_Json_4008.storeData.Count > 0 ){
							Player tempPlayer = Player.Instance();
							
							//가격
							int[] _saleAndPrice = new int[2];
							//낚싯대
							for( int i = 0; i < 8; i++ ){
								// Tackle boxes use shop indices 1000500 to 1000507, mapped to
								// slots 0 to 7.
								_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(1000500+i);		//1000500 1개 이런식으로 산다.. 그래서 여기에서 1000500이 기준 주의..
								// A missing entry or a price of 0 or less leaves that slot's
								// current price unchanged.
								if( _saleAndPrice != null && _saleAndPrice[1] > 0 ){
									ShopInvenMgr.Instance.SetTackleBoxPrice( i, _saleAndPrice[0], _saleAndPrice[1] );
								}
							}
							
							//탱크
							for( int i = 0; i < 6; i++ ){
								// Tank upgrades use 1001000 to 1001005 for levels 0 to 5; only the
								// price is applied.
								_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(1001000+i);
								if( _saleAndPrice != null && _saleAndPrice[1] > 0 ){
									// The sale rate at [0] is not used for tanks.
									tempPlayer.FishTanks.SetUpgradeCost( i, _saleAndPrice[1] );
								}
							}
							
							//즉시강화
							for( int i = 0; i < 10; i++ ){
								// Instant tank upgrades use 1002000 to 1002009; these are the
								// indices that case 5008 treats as temporary slots.
								_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(1002000+i);
								if( _saleAndPrice != null && _saleAndPrice[1] > 0 ){
									// Only the price is stored, in InstantFishTankUp.
									tempPlayer.InstantFishTankUp[i] = _saleAndPrice[1];
								}
							}
							
							//퀵강화
							_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(1003000);
							// Shop index 1003000 sets QuickItemPrice417 when a positive price is
							// present.
							if( _saleAndPrice != null && _saleAndPrice[1] > 0 ){
								tempPlayer.QuickItemPrice417 = _saleAndPrice[1];
							}
							
							//빠른 재화
							_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(1003001);
							// Shop index 1003001 sets QuickItemPrice418 in the same way.
							if( _saleAndPrice != null && _saleAndPrice[1] > 0 ){
								tempPlayer.QuickItemPrice418 = _saleAndPrice[1];
							}
							
							//power-up
							_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(1000914);
							// Shop index 1000914 sets TempPowerUp; case 5008 handles the purchase
							// of this same index.
							if( _saleAndPrice != null && _saleAndPrice[1] > 0 ){
								tempPlayer.TempPowerUp = _saleAndPrice[1];
							}
							
							//2차 탭이 아니면 가지고 있는 리스트에 선물세일 적용
							FishingStore _store 	= FishingStore.Instance();
							
							//Rod
							int _rodCount = _store.SalesGoods.GetRodCount();
							// Rods map to shop index id + 1000000. Unlike the fixed items above,
							// these lookups are used without a null or price check.
							for( int i = 0; i < _store.SalesGoods.GetRodCount(); i++ ){
								// Null rod slots are skipped.
								RodData _tmpRodData = _store.SalesGoods.GetRodDataFromIndex(i);
								if( _tmpRodData != null ){
									// Example: a rod with id 120 is looked up at shop index
									// 1000120.
									_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price((int)_tmpRodData.id + 1000000);
									// The sale rate, price and range index are all copied from the
									// returned array.
									_tmpRodData.Sales			= _saleAndPrice[0];
									_tmpRodData.bucks 			= _saleAndPrice[1];
									_tmpRodData.rangeIndex		= _saleAndPrice[2];
								}
							}
							// Rods are re-sorted after every price is set, so the order follows
							// the new values.
							_store.SortRodGoods();
							
							//Line
							for( int i = 0; i < _store.SalesGoods.GetLineCount(); i++ ){
								// Lines follow the same id + 1000000 mapping and copying as rods.
								LineData _tmpLineData = _store.SalesGoods.GetLineDataFromIndex(i);
								if( _tmpLineData != null ){
									_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price((int)_tmpLineData.id + 1000000);
									_tmpLineData.Sales			= _saleAndPrice[0];
									_tmpLineData.bucks 			= _saleAndPrice[1];
									_tmpLineData.rangeIndex		= _saleAndPrice[2];
								}
							}
							// Lines are re-sorted once all prices are in.
							_store.SortLineGoods();
							
							//LURE
							for( int i = 0; i < _store.SalesGoods.GetLureCount(); i++ ){
								// Lures use the same mapping, then are sorted.
								LureData _tmpLureData = _store.SalesGoods.GetLureDataFromIndex(i);
								if( _tmpLureData != null ){
									_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price((int)_tmpLureData.id + 1000000);
									_tmpLureData.Sales			= _saleAndPrice[0];
									_tmpLureData.bucks 			= _saleAndPrice[1];
									_tmpLureData.rangeIndex		= _saleAndPrice[2];
								}
							}
							// Lures are re-sorted last among the three store lists.
							_store.SortLureGoods();
							
							
							
							//Reel
							for( int i = 1; i < mFriendEvent.mRF2UI_Control.mReelData.transform.childCount; i++ ){
								// Reel data sits on the children of mReelData, and child 0 is
								// skipped because the loop starts at 1.
								ReelData _tmpReelData = mFriendEvent.mRF2UI_Control.mReelData.transform.GetChild(i).GetComponent<ReelData>();
								// Reels map to id + 1000400, and only the sale rate and price are
								// copied.
								_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(_tmpReelData.id + 1000400);
								_tmpReelData.Sales = _saleAndPrice[0];
								_tmpReelData.bucks = _saleAndPrice[1];
							}
							
							
							
							//보석충전 가격( 1차 ) ( 1,2는 시세이고 3은 수동 )
							for( int i = 0; i < 6; i++ ){
								// Recharge tier 1 reads shop indices 1000600 to 1000605 into slots
								// 0 to 5.
								_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(i + 1000600);
								// The first argument picks the tier; the slot is the loop index.
								mFriendEvent.mRF2UI_Control.SetRecharge_Bucks( 1, i, _saleAndPrice[0], _saleAndPrice[1] );
							}
	
							//보석충전 가격( 2차 )
							for( int i = 0; i < 6; i++ ){
								// Recharge tier 2 reads 1000700 to 1000705 into slots 0 to 5, with
								// the order index taken from [2].
								_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(i + 1000700);
								mFriendEvent.mRF2UI_Control.SetRecharge_Bucks( 2, i, _saleAndPrice[0], _saleAndPrice[1] );
								// The display order of each recharge item comes from the third
								// array element.
								mFriendEvent.mRF2UI_Control.SetRecharge_Item_OrderIndex(i, _saleAndPrice[2] );
							}
							
							// This continues tier 2 from 1000707 to 1000718 and skips 1000706,
							// which 5006 handles as a tutorial item.
							for( int i = 7; i < 19; i++ ){
								// Example: i = 7 reads index 1000707.
								_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(i + 1000700);
								// Subtracting 1 closes the gap: index 1000707 lands in slot 6 and
								// 1000718 in slot 17.
								mFriendEvent.mRF2UI_Control.SetRecharge_Bucks( 2, i-1, _saleAndPrice[0], _saleAndPrice[1] );
								mFriendEvent.mRF2UI_Control.SetRecharge_Item_OrderIndex(i-1, _saleAndPrice[2] );
							}
							
							
							//보석충전 가격 (3차)
							for( int i = 0; i < 6; i++ ){
								// Recharge tier 3 reads 1000610 to 1000615 into slots 0 to 5.
								_saleAndPrice = result_Json_4008.GetStoreInfo_Sales_Price(i + 1000610);
								// Tier 3 sets prices only; no order index is applied.
								mFriendEvent.mRF2UI_Control.SetRecharge_Bucks( 3, i, _saleAndPrice[0], _saleAndPrice[1] );
							}
							
						}
						
						// bEnd4008 is set only when the reply held rows, so an empty success
						// leaves it as it was.
						bEnd4008 = true;
						// The daily album check runs after prices have been applied.
						DailyAlbum.Instance.CheckDailyAlbum(-1);
					}
				}else{
					// Failure shows popup 31 through PopupManager.
					PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
				}
				
				break;
			
			// Shop version check: the price list is requested again only when the server's version
			// differs from the one held.
			case 4009:						//새로고침
				result_Json_4009 		= new Result_4009();
				result_Json_4009.ret 	= result;
				
				if( result_Json_4009.ret == 1 ){
					// "ver" is the server's current shop version number.
					result_Json_4009.data.ver		= int.Parse( obj["ver"].ToString() );
					
					// Any difference triggers a reload, lower numbers included.
					if( result_Json_4009.data.ver != m_iVerShopInfo ){
						m_iVerShopInfo = result_Json_4009.data.ver;
						// The new version is stored before the request, so a second identical
						// reply does not reload again.
						GetShopPriceInfo(0);
					}
				}else{
					PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
				}
				
				break;
			
			// Mail list: rows are appended to a fresh Result_4010, and the inbox is told how many
			// there are.
			case 4010:						//우편목록
				result_Json_4010 		= new Result_4010();
				result_Json_4010.ret 	= result;
				
				// Error defaults to 0 when "error" is null.
				if( error_code_data != null ){
					result_Json_4010.error = int.Parse(error_code_data.ToString());	
				}
				else{
					result_Json_4010.error = 0;
				}
				
				// The payload is checked, not the result code; any reply with data is parsed as a
				// list.
				if( data != null ){
					int _count = obj.Count;
					for( int i = 0; i < _count; i++ ){
						// Mail rows use numbered keys with no gaps.
						Dictionary<string, object> _tmp = obj[string.Empty + i] as Dictionary<string, object>;
						long mailIndex 	= long.Parse(_tmp["mailIndex"].ToString());
						int mesType 	= int.Parse(_tmp["messageType"].ToString());
						int rType		= int.Parse(_tmp["rewardItemType"].ToString());
						int rCount		= int.Parse(_tmp["rewardItemAmount"].ToString());
						long expireTime	= long.Parse(_tmp["expTime"].ToString());
						// Each mail keeps its index, message type, reward type, reward amount and
						// expiry time.
						result_Json_4010.AddList( mailIndex, mesType, rType, rCount, expireTime );
					}
					// The inbox gets the row count, 0 when there is no data.
					mFriendEvent.SetInbox_Mail_List(_count);		//상점에 갱신
				}
				else{
					// With no payload the inbox is refreshed as empty.
					mFriendEvent.SetInbox_Mail_List(0);
				}
				break;
				
			// Claiming mail: the reward is applied according to the reward type stored when the
			// claim was sent.
			case 4011:						//우편가져오기
				// The indicator stops before anything else is done.
				Support.StopIndicator();
				result_Json_4011 		= new Result_4011();
				result_Json_4011.ret 	= result;
				
				// The error code is set only when present; otherwise the new result keeps its
				// default.
				if( error_code_data != null ){
					result_Json_4011.error = int.Parse(error_code_data.ToString());	
				}
				
				// 1 applies the reward, 2 and 3 show popups, and 0 does nothing.
				switch( result_Json_4011.ret ){
					case 0:										//실패
						break;
						
					case 1:										//성공
						// Reward types from ITEM up to, but not including, RODSKIN are equipment
						// and go into the inventory lists.
						if( m_iRewardType >= (int)RewardType.ITEM            &&      m_iRewardType < (int)RewardType.RODSKIN    ){              //아이템이라면..
							// The server sends the new inventory index of the item in "rIndex".
							long rindex		= long.Parse(obj["rIndex"].ToString());
							// Only types from LURE upward carry an amount; rods and lines are
							// added with 0.
							int _Amount 	= m_iRewardType >= (int)RewardType.LURE ? m_iRewardItemAmount : 	0;
							// The first argument picks the list: 0 for rods (below LINE), 1 for
							// lines (below LURE), 2 for lures (below RODSKIN).
							if( m_iRewardType < (int) RewardType.LINE ){		//낚싯대
								Equip_List_Add( 0, m_iRewardType, rindex, _Amount );
							}
							else if( m_iRewardType <  (int) RewardType.LURE ){								//라인
								Equip_List_Add( 1, m_iRewardType, rindex, _Amount );
							}
							else if( m_iRewardType <  (int) RewardType.RODSKIN ){							//루어
								Equip_List_Add( 2, m_iRewardType, rindex, _Amount );
							}
							// The item-received UI shows the same reward type and amount.
							GetItemUI.Instance.GetItem( m_iRewardType, _Amount, false );
						}
						else{								//일반아이템이라면..
							//Check GotchaData Mail Send vailable
							if( m_iRewardType == (int)RewardType.GOTCHA_1 || m_iRewardType == (int)RewardType.GOTCHA_2 ){
								// Gotcha rewards reuse the 5015 reply layout, so the same text is
								// parsed as Result_5015.
								Result_5015 result5015 = JsonReader.Deserialize<Result_5015>( wwwData );
								GotchaUI.OpenGotchaUI();
								GotchaUI.Instance.OpenResultByMail(m_iRewardType, result5015.data);
								// This return leaves the method early, so the mail list refresh at
								// the end of the case does not run for gotcha rewards.
								return;
							}
							else{
								// Other reward types show mail popup 88 with the stored type and
								// amount.
								mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup_Mail(88,RF2UI_Popup_Control.PopupType.PB_OK, m_iRewardType, m_iRewardItemAmount);
							}
						}
						break;
						
					case 2:
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(86, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 3:
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(87, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
				}
				
				// Every positive result (1, 2 or 3) reloads the mail list, and 0 does not.
				if( result_Json_4011.ret > 0 ){
					// GetMailList refreshes the list after a claim, and its reply comes back
					// through 4010.
					GetMailList();
				}

				break;
				
			// Attendance check: reward rows and streak fields are stored, and the daily popup is
			// requested only for result 1.
			case 4012:														//출석체크
				result_Json_4012 		= new Result_4012();
				result_Json_4012.ret 	= result;
				
				// Error defaults to 0 when missing.
				if( error_code_data != null ){
					result_Json_4012.error = int.Parse(error_code_data.ToString());	
				}
				else{
					result_Json_4012.error = 0;
				}

				// The fields are parsed whenever data exists, whatever the result.
				if( data != null ){
					
					result_Json_4012.newMail 		= int.Parse( obj["newMail"].ToString() );
					result_Json_4012.month 			= int.Parse( obj["month"].ToString() );
					result_Json_4012.conCount 		= int.Parse( obj["conCount"].ToString() );
					result_Json_4012.fw_day 		= int.Parse( obj["fw_day"].ToString() );
					result_Json_4012.fw_flag 		= int.Parse( obj["fw_flag"].ToString() );
					// "Data" is an object of reward rows.
					Dictionary<string, object> _tmpData = obj["Data"] as Dictionary<string, object>;
					// Its row keys start at "1", unlike the other lists in this handler. Count 3
					// means keys "1", "2" and "3".
					int _count = _tmpData.Count;
					for( int i = 0; i < _count; i++ ){
						// string.Empty + (i+1) builds the 1-based key.
						Dictionary<string, object> _tmp = _tmpData[ string.Empty + (i+1) ] as Dictionary<string, object>;
						// Each reward row contributes an id and an amount.
						result_Json_4012.addList( int.Parse( _tmp["rewardId"].ToString() ), int.Parse( _tmp["rewardAmount"].ToString() ) );
					}
					
					// The popups are triggered only when the result is exactly 1.
					if( result == 1 ){
						// The special popup is shown only when fw_flag is 1 and fw_day is below 8.
						// Example: fw_flag 1 with fw_day 7 shows it, and fw_day 8 does not.
						RF2UI_Control.instance().bShowSpecialDailyPopup = (result_Json_4012.fw_flag==1 && result_Json_4012.fw_day < 8 ) ? true : false;
						
						// setShowDaily(true) asks for the daily popup.
						RF2UI_Control.instance().setShowDaily(true);
					}
					
				}

				break;
				
			//UPGRADE FISHINGROD & LINE AND GET REPAIR
			case 5000:
				// Single-item repair. m_Equip_type_i (0 for rod, 1 for line) and m_Equip_id_i come
				// from the request.
				Support.StopIndicator();
				result_Json_5000 		= new Result_5000();
				result_Json_5000.ret 	= result;
				
				// Failure shows popup 32 and allows the store to close again.
				if( result_Json_5000.ret == 1 ){
					result_Json_5000.data.SC			= int.Parse(obj["SC"].ToString());
					result_Json_5000.data.coin			= int.Parse(obj["coin"].ToString());
					
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(12, RF2UI_Popup_Control.PopupType.PB_OK);
					//구입했을 때 가지고 있는돈을 변경시킨다.
					Player.Instance().GetTempCoins		= result_Json_5000.data.SC;
					// The new totals replace the temporary balances and are not added to them.
					Player.Instance().GetTempBucks		= result_Json_5000.data.coin;
					
					// The log name gets a suffix for the repaired item type, for example
					// "ITEM_REPAIR_Rod".
					string logName = "ITEM_REPAIR";
					// Types other than 0 and 1 repair nothing, but the log, mission and NowPlay
					// calls below still run.
					switch( m_Equip_type_i ){
						case 0:
							RodData rod 				= Player.Instance().Inventory.GetRodDataFromID_NGUI(m_Equip_id_i);
							// Repair restores durability to the item's current maximum.
							rod.CurDuration				= rod.CurMaxDuration;
							ShopInvenMgr.Instance.ChangeCurrentRodInfo();
							logName += "_Rod";
							break;
							
						case 1:
							LineData line 				= Player.Instance().Inventory.GetLineDataFromID_NGUI(m_Equip_id_i);
							line.CurDuration			= line.CurMaxDuration;
							ShopInvenMgr.Instance.ChangeCurrentLineInfo();
							logName += "_Line";
							break;
					}
					// The item is logged as m_Equip_id_i + 1000000, the same offset the shop uses
					// for rods and lines.
					RF2UI_Control.instance ().SendLogItemMgr( logName , m_Equip_id_i+1000000 , m_Equip_coin_bucks_type_i );
					// A repair counts toward daily mission 1 and NowPlay mission 5.
					mFriendEvent.mRF2UI_Control.mDailyMissionEvent.CheckDailyMission(1);
					MonoSingleton<NowPlay>.Instance.ChangeNowPlayMission(5);
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
					// Clearing ISCanNotCloseStore lets the store close after a failed repair.
					ShopInvenMgr.Instance.ISCanNotCloseStore = false;
				}
				break;
				
			// Item upgrade, with the same result and balance handling as the repair in 5000.
			case 5001:
				Support.StopIndicator();
				result_Json_5001 		= new Result_5001();
				result_Json_5001.ret 	= result;
				// Failure shows popup 32, but unlike 5000 it leaves ISCanNotCloseStore unchanged.
				if( result_Json_5001.ret == 1 ){
					result_Json_5001.data.SC			= int.Parse(obj["SC"].ToString());
					result_Json_5001.data.coin			= int.Parse(obj["coin"].ToString());
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(36, RF2UI_Popup_Control.PopupType.PB_OK);
					//구입했을 때 가지고 있는돈을 변경시킨다.
					Player.Instance().GetTempCoins		= result_Json_5001.data.SC;
					Player.Instance().GetTempBucks		= result_Json_5001.data.coin;
					
					string logName = "ITEM_UPGRADE";
					switch( m_Equip_type_i ){
						case 0:
							// Upgrade is called on the inventory item that matches m_Equip_id_i.
							Player.Instance().Inventory.GetRodDataFromID_NGUI(m_Equip_id_i).Upgrade();
							ShopInvenMgr.Instance.ChangeCurrentRodInfo();
							logName += "_Rod";
							break;
							
						case 1:													
							Player.Instance().Inventory.GetLineDataFromID_NGUI(m_Equip_id_i).Upgrade(); 
							ShopInvenMgr.Instance.ChangeCurrentLineInfo();
							logName += "_Line";
							break;
					}
					// The upgrade is logged with the same id offset as the repair.
					RF2UI_Control.instance ().SendLogItemMgr( logName , m_Equip_id_i+1000000 , m_Equip_coin_bucks_type_i );
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
			//UPGRADE FISHINGROD & LINE AND GET REPAIR END
			
			//EQUIP
			case 5002:														// 기어목록 가져오기
				// Gear list: rows are split into rod, line, lure and reel lists, then applied to
				// the player's inventory, reel mask and default selections.
				result_Json_5002 		= new Result_5002();
				result_Json_5002.ret 	= result;
				
				switch( result ){
					case 1:
						
						// The four lists are shared fields, created once and cleared on every
						// successful reply.
						if( list_rod == null ){
							list_rod 			= new List<Result_5002.Result_5002_Data_Rod>();
						}
						if( list_line == null ){
							list_line 			= new List<Result_5002.Result_5002_Data_Line>();
						}
						if( list_lure == null ){
							list_lure 			= new List<Result_5002.Result_5002_Data_Lure>();
						}
						if( list_reel == null ){
							list_reel 			= new List<Result_5002.Result_5002_Data_Reel>();
						}
						// Clearing all four first makes the lists match this reply exactly.
						list_rod.Clear();
						list_line.Clear();
						list_lure.Clear();
						list_reel.Clear();
						
						// Each numbered key is one owned item.
						int _count					= obj.Count;
						int rType					= 0;
						long rIndex					= 0;
						int rID 					= 0;
						
						for( int i = 0; i < _count; i++ ){
							// Rows must be numbered without gaps.
							Dictionary<string, object> _tmp = obj[string.Empty + i] as Dictionary<string, object>;
							rType 					= int.Parse(_tmp["rType"].ToString());
							rIndex 					= long.Parse(_tmp["rIndex"].ToString());
							rID 					= int.Parse(_tmp["rID"].ToString());
							
							// The type is switched on as text; any rType other than 0–3 is
							// skipped.
							switch( rType.ToString() ){
								case "0":		//ROD
									list_rod.Add( new Result_5002.Result_5002_Data_Rod(rType, rIndex, rID, int.Parse(_tmp["rLv"].ToString()), int.Parse(_tmp["rDur"].ToString())));
									break;
								
								case "1":		//LINE
									list_line.Add( new Result_5002.Result_5002_Data_Line(rType, rIndex, rID, int.Parse(_tmp["rLv"].ToString()), int.Parse(_tmp["rDur"].ToString())));
									break;
								
								case "2":		//LURE
									// Lures store a count ("rCount") instead of level and
									// durability.
									list_lure.Add( new Result_5002.Result_5002_Data_Lure(rType, rIndex, rID, int.Parse(_tmp["rCount"].ToString())));
									break;
								
								case "3":		//REEL
									// Reels store only their ids.
									list_reel.Add( new Result_5002.Result_5002_Data_Reel(rType, rIndex, rID));
									break;
							}
						}
						
						// The result keeps the lists; 5003 later reads them back as data_rod,
						// data_line, data_lure and data_reel.
						result_Json_5002.SetRod( list_rod );
						result_Json_5002.SetLine( list_line );
						result_Json_5002.SetLure( list_lure );
						result_Json_5002.SetReel( list_reel );
						//기어정보를 다 셋팅했다면 유저에게 뿌려라
						Player _player			= Player.Instance();
						// Each owned rod is turned into a data object from GlobalData and added to
						// the player's inventory.
						for( int i = 0; i < list_rod.Count; i++ ) {
							// An id unknown to GlobalData is skipped.
							RodData psd			= GlobalData.Instance().GetRodDataFromID( list_rod[i].rID );
							if( psd != null ) {
								psd.CurDuration			= list_rod[i].rDur;
								// The server level is 1-based and SetUpgradeLevel is 0-based, so
								// rLv 3 becomes 2.
								psd.SetUpgradeLevel(list_rod[i].rLv-1);
								// The upgrade cap is fixed at 9, whatever the server sends.
								psd.MaxUpgradeLevel		= 9;
								psd.PartNumber			= 0;
								// The data object is parented under the player's transform before
								// it is added to the inventory.
								psd.transform.parent	= _player.transform;
								_player.Inventory.AddRodData( psd );
							}
						}
					
						for( int i = 0; i < list_line.Count; i++ ) {
							LineData psd				= GlobalData.Instance().GetLineDataFromID( list_line[i].rID );
							if( psd != null ) {
								psd.CurDuration 		= list_line[i].rDur;
								psd.SetUpgradeLevel(list_line[i].rLv-1);
								psd.MaxUpgradeLevel 	= 9;
								psd.PartNumber 			= 0;
								psd.transform.parent 	= _player.transform;
								_player.Inventory.AddLineData( psd );
							}
						}
						
					
						
						for( int i = 0; i < list_lure.Count; i++ ) {
							LureData psd = GlobalData.Instance().GetLureDataFromID( list_lure[i].rID );
							if( psd != null ) {
								// A lure's quantity comes straight from the server count.
								psd.Quantity 			= list_lure[i].rCount;
								psd.transform.parent 	= _player.transform;
								_player.Inventory.AddLureData( psd );
							}
						}

						//릴셋팅
						int[] reelKind				= new int[]{0, 1, 2, 4, 8};
						// Reel ids run from 800. Subtracting 800 gives an index into reelKind,
						// whose values are bit flags.
						int tReelType				= 0;
						// The mask is rebuilt from nothing on every reply.
						_player.MaxReelType			= 0;
						// Each owned reel ORs its flag into the mask. Example: reels 801 and 803
						// give 1 | 4 = 5, and reel 800 adds nothing.
						for( int i = 0; i < list_reel.Count; i++ ){
							// An id outside 800–804 gives an index outside reelKind and throws.
							tReelType 				= list_reel[i].rID - 800;
							// The OR keeps earlier bits, so the order of the reels does not
							// matter.
							_player.MaxReelType 	|= reelKind[tReelType];
						}
						
						
						//초기 기어미착용땜시
						if( list_rod.Count == 1 ){
							// When exactly one item of a kind is owned, it is selected, so the
							// player starts with gear equipped.
							_player.SelectRodID( list_rod[0].rID );
						}
						if( list_line.Count == 1 ){
							_player.SelectLineID( list_line[0].rID );
						}
						if( list_lure.Count == 1 ){
							_player.SelectLureID( list_lure[0].rID );
						}
						if( list_reel.Count == 1 ){
							// A single owned reel also sets the reel skin type.
							tReelType 								= list_reel[0].rID - 800;
							SettingData.Instance().reelSkinType 	= tReelType;
						}
						
						// Equip_change(-1, 0) is called once the lists have been applied.
						Equip_change(-1,0);
						break;
				}
				break;
				
			// Gear selection: the server returns the chosen inventory indices, which are matched
			// to item ids using the last 5002 reply.
			case 5003:														//기어 선택
				result_Json_5003 		= new Result_5003();
				result_Json_5003.ret 	= result;
				
				// On failure nothing is selected.
				if( result_Json_5003.ret == 1 ){
					// The indices are kept as raw objects and parsed inside the loops.
					result_Json_5003.data.rodIndex = obj["rodIndex"];
					result_Json_5003.data.lineIndex = obj["lineIndex"];
					result_Json_5003.data.lureIndex = obj["lureIndex"];
					result_Json_5003.data.reelIndex = obj["reelIndex"];
					Player _player 					= Player.Instance();
					int tIndex 						= 0;
					int tID							= 0;
					string log						= string.Empty;
					// result_Json_5002 must hold a successful 5002 reply; its rod, line and reel
					// arrays are used without a null check.
					for( int i = 0; i < result_Json_5002.data_rod.Length; i++ ){
						// Each comparison reads the selected index as int, so a match needs the
						// inventory index to fit in an int.
						tIndex 						= int.Parse(result_Json_5003.data.rodIndex.ToString());
						tID							= int.Parse(result_Json_5002.data_rod[i].rIndex.ToString());

						// A match selects that rod's id; a later match in the same array would
						// override it.
						if( tIndex == tID ){
							_player.SelectRodID( result_Json_5002.data_rod[i].rID );
							log = "Equip Rod id = " + result_Json_5002.data_rod[i].rID;
						}
					}
					
					for( int i = 0; i < result_Json_5002.data_line.Length; i++ ){
						tIndex 						= int.Parse(result_Json_5003.data.lineIndex.ToString());
						tID							= int.Parse(result_Json_5002.data_line[i].rIndex.ToString());

						if( tIndex == tID ) {
							_player.SelectLineID( result_Json_5002.data_line[i].rID );
							log = log + " Line id = " + result_Json_5002.data_line[i].rID;
						}
					}
					
					// The lure array is checked for null because a player may own no lures.
					if( result_Json_5002.data_lure != null ){
						for( int i = 0; i < result_Json_5002.data_lure.Length; i++ ){
							tIndex 						= int.Parse(result_Json_5003.data.lureIndex.ToString());
							tID							= int.Parse(result_Json_5002.data_lure[i].rIndex.ToString());
	
							if( tIndex == tID ) {
								_player.SelectLureID( result_Json_5002.data_lure[i].rID );
								log = log + " Lure id = " + result_Json_5002.data_lure[i].rID;
							}
						}
					}
					
					// The selected reel becomes the reel skin type (rID - 800).
					for( int i = 0; i < result_Json_5002.data_reel.Length; i++ ){
						tIndex 						= int.Parse(result_Json_5003.data.reelIndex.ToString());
						tID							= int.Parse(result_Json_5002.data_reel[i].rIndex.ToString());
						if( tIndex == tID ) {
							// tIndex is reused here to hold the skin type, not the inventory
							// index.
							tIndex 					= result_Json_5002.data_reel[i].rID - 800;
							SettingData.Instance().reelSkinType 	= tIndex;
							log = log + " Reel id = " + result_Json_5002.data_reel[i].rID;
							
							// Any ReelSkin object in the scene is updated to the new skin at once.
							ReelSkin reelSkin			= (ReelSkin) UnityEngine.Object.FindObjectOfType(typeof(ReelSkin));
							if( reelSkin != null ) {
								reelSkin.skinType		= SettingData.Instance().reelSkinType;
								reelSkin.SetNomalSkin();
							}
						}
					}
					
					// When m_Equip_type_i is negative, shop prices are requested again with
					// GetShopPriceInfo(1).
					if( m_Equip_type_i < 0 ){
						GetShopPriceInfo(1);
					}
					
					// The battle scene's item skins and the type-7 rank quest check are refreshed
					// after every successful selection.
					RF2UI_Control.instance().ChangeBattleScene_ItemSkin ();
					// The quest check is given the player's current Power.
					RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type7(Player.Instance().Power);
				}
				break;
				
			// 5004 and 5014 share this handler, since both buy gear with the same reply layout.
			case 5004:														//기어 구매
			case 5014:														//기어 상점 전용
				// The indicator stops before the result check.
				Support.StopIndicator();
				result_Json_5004 		= new Result_5004();
				result_Json_5004.ret 	= result;
				
				// Failure shows popup 32 and nothing else changes.
				if( result_Json_5004.ret == 1 ){
					result_Json_5004.data.rIndex		= long.Parse(obj["rIndex"].ToString());
					result_Json_5004.data.rCount		= int.Parse(obj["rCount"].ToString());
					result_Json_5004.data.SC			= int.Parse(obj["SC"].ToString());
					result_Json_5004.data.bucks			= int.Parse(obj["bucks"].ToString());

					// The purchase source in m_Equip_buyType is passed to the popup before it
					// opens.
					mFriendEvent.mRF2UI_Control.popup_control.SetEquipBuyType(m_Equip_type_i, m_Equip_buyType);		//구매는 무조건 재화상점 구매로

					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(10106, RF2UI_Popup_Control.PopupType.PB_OK);

					Player localPlayer					= Player.Instance();
					
					localPlayer.GetTempCoins			= result_Json_5004.data.SC;
					localPlayer.GetTempBucks 			= result_Json_5004.data.bucks;
					
					// The new item goes into the owned lists with its server index and a fixed
					// amount of 50.
					Equip_List_Add( m_Equip_type_i, m_Equip_id_i, result_Json_5004.data.rIndex, 50 );		//내 보유 목록에 셋팅
					
					// m_Equip_type_i picks the category: 0 rod, 1 line, 2 lure, 3 reel.
					switch( m_Equip_type_i ){
						case 0:
							// The bought rod is added and selected at once, then the shop's rod
							// view is refreshed.
							localPlayer.AddRod(m_Equip_id_i);
							localPlayer.SelectRodID(m_Equip_id_i);
							ShopInvenMgr.Instance.ChangeCurrentRodInfo();
							
							// Rod, line and lure purchases run the type-6 rank quest check; reel
							// purchases do not.
							RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type6(m_Equip_id_i);
							RF2UI_Control.instance ().SendLogItemMgr("ITEM_PURCHASE_Rod" , m_Equip_id_i+1000000 , m_Equip_buyType );
							break;
							
						case 1:
							localPlayer.AddLine(m_Equip_id_i);
							localPlayer.SelectLineID(m_Equip_id_i);
							ShopInvenMgr.Instance.ChangeCurrentLineInfo();
							
							RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type6(m_Equip_id_i);
							RF2UI_Control.instance ().SendLogItemMgr("ITEM_PURCHASE_Line" , m_Equip_id_i+1000000 , m_Equip_buyType );
							break;
						
						case 2:
							// The server's rCount is the new total, so only the difference is
							// added.
							int remainLure		= localPlayer.GetRemainLureCount( m_Equip_id_i );
							// Example: 3 lures held and rCount 8 gives AddLure(id, 5), for a total
							// of 8.
							localPlayer.AddLure( m_Equip_id_i, result_Json_5004.data.rCount - remainLure );
							localPlayer.SelectLureID(m_Equip_id_i);
							// LureManager may be missing outside battle, hence the null check.
							LureManager lureMgr = LureManager.Instance();
							if( lureMgr != null ){
								if( lureMgr.lureData != null ){
									// The active lure is swapped only when it differs from the new
									// selection.
									if( localPlayer.SelectedLureID != (int)lureMgr.lureData.id ){
										lureMgr.ChangeLure();
									}
								}else{
									// If no lure is loaded yet, the manager is told to load the
									// selected one.
									lureMgr.ChangeLure();
								}
							}
							ShopInvenMgr.Instance.ChangeCurrentLureInfo();
							
							RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type6(m_Equip_id_i);
							RF2UI_Control.instance ().SendLogItemMgr("ITEM_PURCHASE_Lure" , m_Equip_id_i+1000000 , m_Equip_buyType );
							break;
						
						case 3:
							// The same bit flags as in 5002: id 803 ORs in 4.
							int[] reelKind				= new int[]{0, 1, 2, 4, 8};
							// The purchase sets one bit without clearing the others.
							localPlayer.MaxReelType 	|= reelKind[m_Equip_id_i -800];
							// The bought reel also becomes the current skin.
							SettingData.Instance().reelSkinType = m_Equip_id_i - 800;
							ShopInvenMgr.Instance.ChangeCurrentReelInfo();
							
							RF2UI_Control.instance ().SendLogItemMgr("ITEM_PURCHASE_Reel" , m_Equip_id_i+1000000 , m_Equip_buyType );
							break;
					}
					// The new item's server index is passed to Equip_change so it gets equipped.
					Equip_change( m_Equip_type_i, long.Parse(result_Json_5004.data.rIndex.ToString()));
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				
				break;
				
			// Changing worn items has no client handling.
			case 5005:													//착용아이템 수정하기
				break;
			//EQUIP END

			//SHOP
			case 5006:													//에너지, 아이템 구입
				// Energy or item purchase: balances, energy and item counts are replaced, and in
				// battle some items are activated at once.
				result_Json_5006 		= new Result_5006();
				result_Json_5006.ret 	= result;
				
				// On failure, 1000706 also closes the help window (see below).
				if( result_Json_5006.ret == 1 ){
					result_Json_5006.data.SC			= int.Parse(obj["SC"].ToString());
					result_Json_5006.data.energy		= int.Parse(obj["energy"].ToString());
					result_Json_5006.data.bucks			= int.Parse(obj["bucks"].ToString());
					// A direct cast is used here, so a non-array "itemAmounts" throws
					// InvalidCastException.
					List<System.Object> tempList 		=  (List<System.Object>) obj["itemAmounts"] ;
					result_Json_5006.data.itemAmounts	= new int[ tempList.Count ];
					for( int i = 0; i < tempList.Count; i++ ){
						result_Json_5006.data.itemAmounts[i] = System.Convert.ToInt32( tempList[i] );
					}
					
					// The purchase is logged under m_Equip_shopIndex.
					RF2UI_Control.instance ().SendLogItemMgr("ITEM_PURCHASE_Energy" , m_Equip_shopIndex , 1);
					
					// Lure-type purchases set buy kind 1 before the popup.
					if( m_Equip_type_i == 2 ){			//루어일땐 개수제한제품의 부족한 개수 사라고 띄울거니까..
						mFriendEvent.mRF2UI_Control.popup_control.SetBuyKind(1);
					}
					
					// Rod and line purchases choose effect 1 or 2 for the popup.
					if( m_Equip_type_i == 0 ){
						mFriendEvent.mRF2UI_Control.popup_control.SetBuyGetEffectKind(1);					//1 낚싯대, 2 라인
					}
					if( m_Equip_type_i == 1 ){
						mFriendEvent.mRF2UI_Control.popup_control.SetBuyGetEffectKind(2);					//1 낚싯대, 2 라인
					}
					
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(40, RF2UI_Popup_Control.PopupType.PB_OK);
					//구입했을 때 가지고 있는돈을 변경시킨다.
					Player tempPlayer					= Player.Instance();
					// The server totals replace the temporary balances.
					tempPlayer.GetTempCoins				= result_Json_5006.data.SC;
					tempPlayer.GetTempBucks				= result_Json_5006.data.bucks;
					
					//유저 에너지 차감
					tempPlayer.Energy 					= result_Json_5006.data.energy;
					// Energy changed, so the alarm is rescheduled.
					Player.Instance().SetEnergyAlarm();

					// itemAmounts runs in order from item 408: index 0 is 408, index 1 is 409, and
					// so on.
					for( int i = 0; i < result_Json_5006.data.itemAmounts.Length; i++ ){
						// Every listed item is set, not only the bought one.
						tempPlayer.SetItem(408+i, result_Json_5006.data.itemAmounts[i]);
						
						// Item 0 updates buff icon slot 2.
						if( i == 0 ){
							mFriendEvent.mRF2UI_Control.BuffIconView_Grp[2].SetCount(result_Json_5006.data.itemAmounts[i]);
						}
						else if( i == 1 || i == 2 ){				//0은 사용하는 릴임..
							// Items 1 and 2 update buff slots 0 and 1, so the icon order differs
							// from the item order.
							mFriendEvent.mRF2UI_Control.BuffIconView_Grp[i-1].SetCount(result_Json_5006.data.itemAmounts[i]);
						}
					}

					// For type 2 the effect depends on the current scene: map selection refreshes
					// slot counts, and battle activates the item.
					if( m_Equip_type_i == 2 ){			//한개 구입시 구입 개수 갱신
						// In map selection the slot counts are refreshed only while Root_grp[8] is
						// active.
						if( GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect ){
							if( mFriendEvent.mRF2UI_Control.Root_grp[8].activeSelf ){
								mFriendEvent.mRF2UI_Control.SetItemSlotCount();
								
								// Buying 1000706 during help talk 9 moves the tutorial to its next
								// talk.
								if( m_Equip_shopIndex == 1000706 && HelpMgr.Instance().CheckPlayingTalk(9) ){
									HelpMgr.Instance().NextTalk();
								}
								
							}
						}
						else if( GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle ){

							// In battle, shop items 1000700, 1000701 and 1000702 switch on item
							// states 0, 1 and 2, with buff icons 2, 0 and 1.
							if( m_Equip_shopIndex == 1000700 ){					//8초간 입 통과 리드
								tempPlayer.UseReelItem = true;
								// The state change is sent with the user index and the state
								// number.
								tempPlayer.ChangeUseItemState( GlobalData.Instance().UserIndexID, 0, tempPlayer.UseReelItem );
								mFriendEvent.mRF2UI_Control.SetBuffIcon(2, true);
							}
							else if( m_Equip_shopIndex == 1000701 ){		//포수
								tempPlayer.UsePeromon = true;
								tempPlayer.ChangeUseItemState( GlobalData.Instance().UserIndexID, 1, tempPlayer.UsePeromon );
								mFriendEvent.mRF2UI_Control.SetBuffIcon(0, true);
							}
							else if( m_Equip_shopIndex == 1000702 ){		//물방울 중복
								tempPlayer.UseLuckyItem = true;
								tempPlayer.ChangeUseItemState( GlobalData.Instance().UserIndexID, 2, tempPlayer.UseLuckyItem );
								mFriendEvent.mRF2UI_Control.SetBuffIcon(1, true);
							}
						}
					}
				}else{
					// A failed 1000706 purchase closes the help window before the error popup.
					if( m_Equip_shopIndex == 1000706 ){			//이때 튜토리얼을 봤다면 서버에서 튜토리얼 봤어요를 호출하는데 튜토리얼 창끄기 해줌
						// CloseHelp runs only for this one shop index.
						HelpMgr.Instance().CloseHelp();
					}
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
			// Map unlock: fourteen map states arrive as "map0" to "map13" together with the new
			// bucks total.
			case 5007:													//맵 open
				result_Json_5007 		= new Result_5007();
				result_Json_5007.ret 	= result;
				
				// Failure shows popup 32 and leaves every map state as it was.
				if( result_Json_5007.ret == 1 ){
					result_Json_5007.data.map0			= int.Parse(obj["map0"].ToString());
					result_Json_5007.data.map1			= int.Parse(obj["map1"].ToString());
					result_Json_5007.data.map2			= int.Parse(obj["map2"].ToString());
					result_Json_5007.data.map3			= int.Parse(obj["map3"].ToString());
					result_Json_5007.data.map4			= int.Parse(obj["map4"].ToString());
					result_Json_5007.data.map5			= int.Parse(obj["map5"].ToString());
					result_Json_5007.data.map6			= int.Parse(obj["map6"].ToString());
					result_Json_5007.data.map7			= int.Parse(obj["map7"].ToString());
					result_Json_5007.data.map8			= int.Parse(obj["map8"].ToString());
					result_Json_5007.data.map9			= int.Parse(obj["map9"].ToString());
					result_Json_5007.data.map10			= int.Parse(obj["map10"].ToString());
					result_Json_5007.data.map11			= int.Parse(obj["map11"].ToString());
					result_Json_5007.data.map12			= int.Parse(obj["map12"].ToString());
					result_Json_5007.data.map13			= int.Parse(obj["map13"].ToString());
					result_Json_5007.data.bucks			= int.Parse(obj["bucks"].ToString());
					
					Player tempPlayer 					= Player.Instance();
					
					// map0 to map6 fill the normal map states.
					tempPlayer.MapOpenState_Normal[0]	= result_Json_5007.data.map0;
					tempPlayer.MapOpenState_Normal[1]	= result_Json_5007.data.map1;
					tempPlayer.MapOpenState_Normal[2]	= result_Json_5007.data.map2;
					tempPlayer.MapOpenState_Normal[3]	= result_Json_5007.data.map3;
					tempPlayer.MapOpenState_Normal[4]	= result_Json_5007.data.map4;
					tempPlayer.MapOpenState_Normal[5]	= result_Json_5007.data.map5;
					tempPlayer.MapOpenState_Normal[6]	= result_Json_5007.data.map6;
					
					// map7 to map13 fill the extended map states 0 to 6.
					tempPlayer.MapOpenState_Ex[0]		= result_Json_5007.data.map7;
					tempPlayer.MapOpenState_Ex[1]		= result_Json_5007.data.map8;
					tempPlayer.MapOpenState_Ex[2]		= result_Json_5007.data.map9;
					tempPlayer.MapOpenState_Ex[3]		= result_Json_5007.data.map10;
					tempPlayer.MapOpenState_Ex[4]		= result_Json_5007.data.map11;
					tempPlayer.MapOpenState_Ex[5]		= result_Json_5007.data.map12;
					tempPlayer.MapOpenState_Ex[6]		= result_Json_5007.data.map13;
					
					// The bucks total replaces the real balance directly.
					tempPlayer.Bucks					= result_Json_5007.data.bucks;
					
					// Map selection is redrawn before the purchase popup opens.
					mFriendEvent.mRF2UI_Control.RefreshSelectMap();
					// The popup gets the map's offset from 1000800. Example: shop index 1000803
					// gives 3.
					mFriendEvent.mRF2UI_Control.popup_control.ShowBuyMapOpen( m_Equip_shopIndex - 1000800 );
					RF2UI_Control.instance ().SendLogItemMgr("ITEM_PURCHASE_Map" , m_Equip_shopIndex , 1);
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
			// Map list, parsed into the typed Result_5017.
			case 5017:													//맵 목록 정보
				// The typed parse reads the whole text again, separately from obj.
				Result_5017 result_5017 			= JsonReader.Deserialize<Result_5017>( wwwData );
				
				if( result_5017.ret == 1 ){

					Player tPlayer 						= Player.Instance();
					// Each list entry gives a map index and its open state.
					int _count 							= result_5017.data.map_list.Count;
					int _mapIndex						= 0;
					for( int i = 0; i < _count; i++ ){
						_mapIndex						= result_5017.data.map_list[i].mapIndex;
						// Indices below 100 are normal maps.
						if( _mapIndex < 100 ){
							tPlayer.MapOpenState_Normal[ _mapIndex ] = result_5017.data.map_list[i].opened;
						}
						else{
							// Indices of 100 and above are extended maps, reduced modulo 100.
							// Example: 103 sets MapOpenState_Ex[3].
							_mapIndex 						%= 100;
							tPlayer.MapOpenState_Ex[ _mapIndex ] = result_5017.data.map_list[i].opened;
						}
					}
					// After the map states are set, help status 4013 is requested, which in turn
					// requests notices.
					SetJsonData( (int)JsonSocketKind.JSONDATA_4013, false, null);				//도움말 5단계 구입하면 Get하러 간다
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(31, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				
				break;
				
			// Limited map purchase, using the same index layout as 5017 plus a bucks total and the
			// purchase popup.
			case 5018:													//심해맵 한정구매
				// The typed parse matches 5017, with a bucks field added.
				Result_5018 result_5018 =  JsonReader.Deserialize<Result_5018>( wwwData );
				
				if( result_5018.ret == 1 ){
					Player tempPlayer 						= Player.Instance();
					int _count 								= result_5018.data.map_list.Count;
					int _mapIndex							= 0;
					for( int i = 0; i < _count; i++ ){
						_mapIndex							= result_5018.data.map_list[i].mapIndex;
						if( _mapIndex < 100 ){
							tempPlayer.MapOpenState_Normal[ _mapIndex ]	= result_5018.data.map_list[i].opened;
						}
						else{
							// The same modulo-100 rule applies as in 5017.
							_mapIndex 						%= 100;
							tempPlayer.MapOpenState_Ex[ _mapIndex ] 	= result_5018.data.map_list[i].opened;
						}
					}
					
					// The bucks total replaces the real balance.
					tempPlayer.Bucks					= result_5018.data.bucks;
					
					mFriendEvent.mRF2UI_Control.RefreshSelectMap();
					mFriendEvent.mRF2UI_Control.popup_control.ShowBuyMapOpen( m_Equip_shopIndex - 1000800 );
					RF2UI_Control.instance ().SendLogItemMgr("ITEM_PURCHASE_Map" , m_Equip_shopIndex , 1);
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
				
			//탱크 업그레이드 성공
			case 5008:
			{
				// Tank-related purchases. The popup and balance handling depend on which shop
				// index was bought.
				result_Json_5008 		= new Result_5008();
				result_Json_5008.ret 	= result;
				
				// The player singleton is fetched once and used in every branch.
				Player tempPlayer 		= Player.Instance();
				
				// 0 closes the upgrade popup and shows an error; -1 and -2 have empty cases.
				switch( result ){
					case 0:		//실패
						// The upgrade popup is closed before the error is shown.
						mFriendEvent.mRF2UI_Control.popup_control.Close_UpgradePopup();
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
						break;
						
					case 1:
						result_Json_5008.data.fishTank		= int.Parse(obj["fishTank"].ToString());
						result_Json_5008.data.tempUpgrade	= int.Parse(obj["tempUpgrade"].ToString());
						result_Json_5008.data.SC			= int.Parse(obj["SC"].ToString());
						result_Json_5008.data.bucks			= int.Parse(obj["bucks"].ToString());
						tempPlayer.GetTempCoins				= result_Json_5008.data.SC;
						tempPlayer.GetTempBucks				= result_Json_5008.data.bucks;
						
						// The server's tank level is 1-based, so fishTank 3 sets level 2.
						tempPlayer.FishTanks.SetLevel(result_Json_5008.data.fishTank - 1);
						// TempUpgrade is replaced by the server's value.
						tempPlayer.TempUpgrade				= result_Json_5008.data.tempUpgrade;			
						
						// 1001000–1001005 are tank upgrades, 1000903 undoes an upgrade,
						// 1002000–1002009 fill a temporary slot, and 1000914 is a power-up.
						switch( m_Equip_shopIndex ){
							case 1001000:			//1
							case 1001001:			//2
							case 1001002:			//3
							case 1001003:			//4
							case 1001004:			//5
							case 1001005:			//6
								// Tank upgrades write both the real and the temporary balances, so
								// the change is visible at once.
								tempPlayer.Coins				= result_Json_5008.data.SC;
								tempPlayer.GetTempCoins			= result_Json_5008.data.SC;
								tempPlayer.Bucks				= result_Json_5008.data.bucks;
								tempPlayer.GetTempBucks			= result_Json_5008.data.bucks;
								// Upgrade() runs after SetLevel above.
								tempPlayer.FishTanks.Upgrade();
								// Only the groups that are currently open are refreshed:
								// Root_grp[12] for the result view and [11] for the aquarium view.
								if( mFriendEvent.mRF2UI_Control.Root_grp[12].activeSelf ){					//결과창이 켜져있을 때
									mFriendEvent.mRF2UI_Control.SetBattleResultFishTankInfo();
								}
								
								if( mFriendEvent.mRF2UI_Control.Root_grp[11].activeSelf ){					//수족관이 켜져있을때..
									mFriendEvent.mRF2UI_Control.SetPlayerFishTankInfo ();
								}
	
								// The upgrade animation object is activated at the end.
								mFriendEvent.mRF2UI_Control.popup_control.Popup_Upgrade_Panel.Upgade_ani.SetActive(true);
								RF2UI_Control.instance().SendLogItemMgr("ITEM_PURCHASE_Tank" , m_Equip_shopIndex , 1);
								break;
							
							// Undoing an upgrade shows popup 3 with buy kind 1.
							case 1000903:			//강화 되돌리기
								mFriendEvent.mRF2UI_Control.popup_control.SetBuyKind(1);
								mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(3, RF2UI_Popup_Control.PopupType.PB_OK);
								RF2UI_Control.instance().SendLogItemMgr("ITEM_PURCHASE_Retrieved" , m_Equip_shopIndex , 1);
								break;
								
							case 1002000:
							case 1002001:
							case 1002002:
							case 1002003:
							case 1002004:
							case 1002005:
							case 1002006:
							case 1002007:
							case 1002008:
							case 1002009:
								// The fish from the current game data is put into a temporary tank
								// slot and then reported to the server.
								tempPlayer.FishTanks.AddFishDataTemp( GameData.Instance().fishData );		//임시 슬롯
								// The size is formatted with two decimals in the invariant
								// culture, for example 12.5 becomes "12.50", so the decimal
								// separator is always a dot.
								string _tankSize = string.Format (CultureInfo.InvariantCulture, "{0:f2}",GameData.Instance().fishData.Size);
								// Game_FishTank_IN sends the fish id and the formatted size.
								Game_FishTank_IN( GameData.Instance().fishData.id.ToString(), _tankSize );
								mFriendEvent.mRF2UI_Control.popup_control.SetBuyKind(1);
								// Popup 7 appears while the tank is below its maximum level, and
								// popup 91 once it is full.
								if( tempPlayer.FishTanks.Level < tempPlayer.FishTanks.MaxLevel ){
									mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(7, RF2UI_Popup_Control.PopupType.PB_OK);
								}
								else{
									mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(91, RF2UI_Popup_Control.PopupType.PB_OK);
								}
								// The log index adds fishTank - 2 to the shop index. Example:
								// 1002000 with fishTank 4 logs 1002002.
								RF2UI_Control.instance().SendLogItemMgr("ITEM_PURCHASE_TempTank" , m_Equip_shopIndex + ( result_Json_5008.data.fishTank - 2 ) , 1);
								break;
							
							// The power-up shows popup 90 with buy kind 1.
							case 1000914:
								mFriendEvent.mRF2UI_Control.popup_control.SetBuyKind(1);
								mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(90, RF2UI_Popup_Control.PopupType.PB_OK);
								RF2UI_Control.instance().SendLogItemMgr("ITEM_PURCHASE_Power" , m_Equip_shopIndex , 1);
								break;
						}
						break;
						
					// -1 and -2 show nothing here.
					case -1:		//필요 재화 없음
						break;
						
					case -2:		//벤사이즈 묻기
						break;
				}
				break;
			}
				
			// Repair-all: the rod and line are restored, and each counts toward the missions only
			// if it was actually damaged.
			case 5009:	// 기어 통합 수리 완료
				Support.StopIndicator();
				result_Json_5009 		= new Result_5009();
				result_Json_5009.ret 	= result;
				
				if( result_Json_5009.ret == 1 ){
					result_Json_5009.data.SC			= int.Parse(obj["SC"].ToString());
					result_Json_5009.data.coin			= int.Parse(obj["coin"].ToString());
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(12, RF2UI_Popup_Control.PopupType.PB_OK);

					//구입했을 때 가지고 있는돈을 변경시킨다.
					Player.Instance().GetTempCoins		= result_Json_5009.data.SC;
					Player.Instance().GetTempBucks		= result_Json_5009.data.coin;
					
					// A negative id means no rod is part of the repair.
					if( m_iEquip_Rid > -1 ){
						RodData rod 					= Player.Instance().Inventory.GetRodDataFromID_NGUI(m_iEquip_Rid);
						// The mission check runs before durability is restored; afterwards every
						// item would read as full. Repairing a damaged rod and a damaged line
						// counts twice.
						if( rod.CurDuration < rod.CurMaxDuration ){
							mFriendEvent.mRF2UI_Control.mDailyMissionEvent.CheckDailyMission(1);
							MonoSingleton<NowPlay>.Instance.ChangeNowPlayMission(5);
						}
						// Durability is set to the maximum whether or not the item was damaged.
						rod.CurDuration					= rod.CurMaxDuration;
					}
					if( m_iEquip_Lid > -1 ){
						LineData line 					= Player.Instance().Inventory.GetLineDataFromID_NGUI(m_iEquip_Lid);
						if( line.CurDuration < line.CurMaxDuration ){
							mFriendEvent.mRF2UI_Control.mDailyMissionEvent.CheckDailyMission(1);
							MonoSingleton<NowPlay>.Instance.ChangeNowPlayMission(5);
						}
						line.CurDuration				= line.CurMaxDuration;
					}
					
					
					// The log uses index 0 and the currency type from the request.
					RF2UI_Control.instance ().SendLogItemMgr( "ITEM_REPAIR_ALL" , 0 , m_Equip_coin_bucks_type_i );
					// The battle equipment window is redrawn with the repaired values.
					BattleUI.Instance().EquipmentWindow_grp.ChangeData();
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
			//비밀상점
			case 5010:
				// Lost lure recovery: the server takes bucks and returns the lure recorded by the
				// popup.
				Support.StopIndicator();
				result_Json_5010 		= new Result_5010();
				result_Json_5010.ret 	= result;
				
				if( result_Json_5010.ret == 1 ){
					// Only the bucks total is returned.
					result_Json_5010.data.coin			= int.Parse(obj["coin"].ToString());
					
					Player tPlayer = Player.Instance();
					//구입했을 때 가지고 있는돈을 변경시킨다.
					tPlayer.GetTempBucks				= result_Json_5010.data.coin;

					// The lure's id and its inventory index both come from the popup that offered
					// the recovery.
					int lureItemID					= (int)mFriendEvent.mRF2UI_Control.popup_control.LostLure.id;
					// LostLureIndex is reused as the inventory index; this reply brings no new
					// one.
					long copyIndex					= mFriendEvent.mRF2UI_Control.popup_control.LostLureIndex;
					// One lure is added to the owned lists with that index.
					Equip_List_Add( 2, lureItemID, copyIndex, 1 );
					
					// The player gains one lure, which is then selected.
					tPlayer.AddLure( lureItemID , 1 );
					tPlayer.SelectLureID(lureItemID);
					
					// LureManager swaps the active lure only when it differs or none is loaded, as
					// in 5004.
					LureManager lureMgr = LureManager.Instance();
					if( lureMgr != null ){
						if( lureMgr.lureData != null ){
							if( tPlayer.SelectedLureID != (int)lureMgr.lureData.id ){
								lureMgr.ChangeLure();
							}
						}else{
							lureMgr.ChangeLure();
						}
					}
					
					RF2UI_Control.instance ().SendLogItemMgr("Recover_LURE", lureItemID+1000000 , 1);
					
					// Equip_change is called with category 2 and the recovered lure's index.
					Equip_change(2, copyIndex);		//복구는 무조건 루어
					
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(10100, RF2UI_Popup_Control.PopupType.PB_OK);
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				
				break;
			//SHOP END
				
			//BATTLE
			case 5011:													//배틀 일시정지 - 종료하기 (5015는 뽑기확률)
				// Quitting from pause: success sets pause_end and refreshes the equipment window.
				Support.StopIndicator();
				result_Json_5011 		= new Result_5011();
				result_Json_5011.ret 	= result;
				
				if( result_Json_5011.ret == 1 ){
					// pause_end is set only after the server confirms.
					mFriendEvent.mRF2UI_Control.popup_control.pause_end = true;
					BattleUI.Instance().EquipmentWindow_grp.ChangeData();
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
			//BATTLE END
			
			//QUEST
			case 6000:													//일일퀘스트 목록 가져오기 1.37 추가
				// Quest sync: the main quest comes from the "q0" fields and fourteen map quests
				// from "qm0" to "qm13".
				result_Json_6000 = new Result_6000();
				result_Json_6000.ret = result;
				switch( result_Json_6000.ret ){
					case 0:
						break;

					case 1:
						// Every field must be present as integer text, or parsing throws part-way
						// through.
						result_Json_6000.data.q0id			= int.Parse(obj["q0id"].ToString());
						result_Json_6000.data.q0cnt			= int.Parse(obj["q0cnt"].ToString());
						result_Json_6000.data.q0rewardid	= int.Parse(obj["q0rewardid"].ToString());
						result_Json_6000.data.q0rewardcnt	= int.Parse(obj["q0rewardcnt"].ToString());
						result_Json_6000.data.qm0id			= int.Parse(obj["qm0id"].ToString());
						result_Json_6000.data.qm0cnt		= int.Parse(obj["qm0cnt"].ToString());
						result_Json_6000.data.qm0rewardid	= int.Parse(obj["qm0rewardid"].ToString());
						result_Json_6000.data.qm0rewardcnt	= int.Parse(obj["qm0rewardcnt"].ToString());
						result_Json_6000.data.qm1id			= int.Parse(obj["qm1id"].ToString());
						result_Json_6000.data.qm1cnt		= int.Parse(obj["qm1cnt"].ToString());
						result_Json_6000.data.qm1rewardid	= int.Parse(obj["qm1rewardid"].ToString());
						result_Json_6000.data.qm1rewardcnt	= int.Parse(obj["qm1rewardcnt"].ToString());
						result_Json_6000.data.qm2id			= int.Parse(obj["qm2id"].ToString());
						result_Json_6000.data.qm2cnt		= int.Parse(obj["qm2cnt"].ToString());
						result_Json_6000.data.qm2rewardid	= int.Parse(obj["qm2rewardid"].ToString());
						result_Json_6000.data.qm2rewardcnt	= int.Parse(obj["qm2rewardcnt"].ToString());
						result_Json_6000.data.qm3id			= int.Parse(obj["qm3id"].ToString());
						result_Json_6000.data.qm3cnt		= int.Parse(obj["qm3cnt"].ToString());
						result_Json_6000.data.qm3rewardid	= int.Parse(obj["qm3rewardid"].ToString());
						result_Json_6000.data.qm3rewardcnt	= int.Parse(obj["qm3rewardcnt"].ToString());
						result_Json_6000.data.qm4id			= int.Parse(obj["qm4id"].ToString());
						result_Json_6000.data.qm4cnt		= int.Parse(obj["qm4cnt"].ToString());
						result_Json_6000.data.qm4rewardid	= int.Parse(obj["qm4rewardid"].ToString());
						result_Json_6000.data.qm4rewardcnt	= int.Parse(obj["qm4rewardcnt"].ToString());
						result_Json_6000.data.qm5id			= int.Parse(obj["qm5id"].ToString());
						result_Json_6000.data.qm5cnt		= int.Parse(obj["qm5cnt"].ToString());
						result_Json_6000.data.qm5rewardid	= int.Parse(obj["qm5rewardid"].ToString());
						result_Json_6000.data.qm5rewardcnt	= int.Parse(obj["qm5rewardcnt"].ToString());
						result_Json_6000.data.qm6id			= int.Parse(obj["qm6id"].ToString());
						result_Json_6000.data.qm6cnt		= int.Parse(obj["qm6cnt"].ToString());
						result_Json_6000.data.qm6rewardid	= int.Parse(obj["qm6rewardid"].ToString());
						result_Json_6000.data.qm6rewardcnt	= int.Parse(obj["qm6rewardcnt"].ToString());
						result_Json_6000.data.qm7id			= int.Parse(obj["qm7id"].ToString());
						result_Json_6000.data.qm7cnt		= int.Parse(obj["qm7cnt"].ToString());
						result_Json_6000.data.qm7rewardid	= int.Parse(obj["qm7rewardid"].ToString());
						result_Json_6000.data.qm7rewardcnt	= int.Parse(obj["qm7rewardcnt"].ToString());
						result_Json_6000.data.qm8id			= int.Parse(obj["qm8id"].ToString());
						result_Json_6000.data.qm8cnt		= int.Parse(obj["qm8cnt"].ToString());
						result_Json_6000.data.qm8rewardid	= int.Parse(obj["qm8rewardid"].ToString());
						result_Json_6000.data.qm8rewardcnt	= int.Parse(obj["qm8rewardcnt"].ToString());
						result_Json_6000.data.qm9id			= int.Parse(obj["qm9id"].ToString());
						result_Json_6000.data.qm9cnt		= int.Parse(obj["qm9cnt"].ToString());
						result_Json_6000.data.qm9rewardid	= int.Parse(obj["qm9rewardid"].ToString());
						result_Json_6000.data.qm9rewardcnt	= int.Parse(obj["qm9rewardcnt"].ToString());
						result_Json_6000.data.qm10id		= int.Parse(obj["qm10id"].ToString());
						result_Json_6000.data.qm10cnt		= int.Parse(obj["qm10cnt"].ToString());
						result_Json_6000.data.qm10rewardid	= int.Parse(obj["qm10rewardid"].ToString());
						result_Json_6000.data.qm10rewardcnt	= int.Parse(obj["qm10rewardcnt"].ToString());
						result_Json_6000.data.qm11id		= int.Parse(obj["qm11id"].ToString());
						result_Json_6000.data.qm11cnt		= int.Parse(obj["qm11cnt"].ToString());
						result_Json_6000.data.qm11rewardid	= int.Parse(obj["qm11rewardid"].ToString());
						result_Json_6000.data.qm11rewardcnt	= int.Parse(obj["qm11rewardcnt"].ToString());
						result_Json_6000.data.qm12id		= int.Parse(obj["qm12id"].ToString());
						result_Json_6000.data.qm12cnt		= int.Parse(obj["qm12cnt"].ToString());
						result_Json_6000.data.qm12rewardid	= int.Parse(obj["qm12rewardid"].ToString());
						result_Json_6000.data.qm12rewardcnt	= int.Parse(obj["qm12rewardcnt"].ToString());
						result_Json_6000.data.qm13id		= int.Parse(obj["qm13id"].ToString());
						result_Json_6000.data.qm13cnt		= int.Parse(obj["qm13cnt"].ToString());
						result_Json_6000.data.qm13rewardid	= int.Parse(obj["qm13rewardid"].ToString());
						result_Json_6000.data.qm13rewardcnt	= int.Parse(obj["qm13rewardcnt"].ToString());

						// The main quest goes to the rank quest manager.
						mFriendEvent.mRF2UI_Control.rankQuest_Mamanger.SetSyncParameter( result_Json_6000.data.q0id, result_Json_6000.data.q0cnt, result_Json_6000.data.q0rewardid, result_Json_6000.data.q0rewardcnt );				//메인퀘스트

						// Map quests go to the Player singleton.
						Player tempPlayer = Player.Instance();
						// SetMapQuestMaxCount runs before the sync values below are applied.
						tempPlayer.SetMapQuestMaxCount();			//최대 퀘스트 갯수설정하고	//지역퀘스트
						
						// The fourteen map quests are applied in order from qm0 to qm13.
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm0id, result_Json_6000.data.qm0cnt, result_Json_6000.data.qm0rewardid, result_Json_6000.data.qm0rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm1id, result_Json_6000.data.qm1cnt, result_Json_6000.data.qm1rewardid, result_Json_6000.data.qm1rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm2id, result_Json_6000.data.qm2cnt, result_Json_6000.data.qm2rewardid, result_Json_6000.data.qm2rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm3id, result_Json_6000.data.qm3cnt, result_Json_6000.data.qm3rewardid, result_Json_6000.data.qm3rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm4id, result_Json_6000.data.qm4cnt, result_Json_6000.data.qm4rewardid, result_Json_6000.data.qm4rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm5id, result_Json_6000.data.qm5cnt, result_Json_6000.data.qm5rewardid, result_Json_6000.data.qm5rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm6id, result_Json_6000.data.qm6cnt, result_Json_6000.data.qm6rewardid, result_Json_6000.data.qm6rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm7id, result_Json_6000.data.qm7cnt, result_Json_6000.data.qm7rewardid, result_Json_6000.data.qm7rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm8id, result_Json_6000.data.qm8cnt, result_Json_6000.data.qm8rewardid, result_Json_6000.data.qm8rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm9id, result_Json_6000.data.qm9cnt, result_Json_6000.data.qm9rewardid, result_Json_6000.data.qm9rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm10id, result_Json_6000.data.qm10cnt, result_Json_6000.data.qm10rewardid, result_Json_6000.data.qm10rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm11id, result_Json_6000.data.qm11cnt, result_Json_6000.data.qm11rewardid, result_Json_6000.data.qm11rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm12id, result_Json_6000.data.qm12cnt, result_Json_6000.data.qm12rewardid, result_Json_6000.data.qm12rewardcnt );
						tempPlayer.SetMapQuestSyncValue( result_Json_6000.data.qm13id, result_Json_6000.data.qm13cnt, result_Json_6000.data.qm13rewardid, result_Json_6000.data.qm13rewardcnt );
						
						//지역별 잡은 어류 기록 가져오고
						Game_SpotAlubmQuestList();				
						
						// After the quests, the spot album quest list is requested.
						break;
				}
				break;
				
			// The quest list after a catch, parsed into the typed Result_6019.
			case 6019:													//서버에서 어류 잡은거 보내주면 Quest 정보 가져오기
				// The typed parse gives a list of quest entries instead of fixed field names.
				Result_6019 result_6019 		= JsonReader.Deserialize<Result_6019>( wwwData );
				if( result_6019.ret == 1 ){
					int count = result_6019.data.questList.Count;
					Player tempPlayer 						= Player.Instance();
					// The map quest count is set before any entry is applied.
					tempPlayer.SetMapQuestMaxCount();
					
					int _questID;
					int _questCnt;
					int _rewardID;
					int _rewardCnt;
					
					for( int i = 0; i < count; i++ ){
						_questID 		= result_6019.data.questList[i].questID;
						_questCnt 		= result_6019.data.questList[i].questCnt;
						_rewardID 		= result_6019.data.questList[i].rewardID;
						_rewardCnt 		= result_6019.data.questList[i].rewardCnt;
						
						// Ids below 10000 are main rank quests, and 10000 and above are map
						// quests.
						if( _questID < 10000 ){
							// Rank quests are synced through the rank quest manager.
							mFriendEvent.mRF2UI_Control.rankQuest_Mamanger.SetSyncParameter( _questID, _questCnt, _rewardID, _rewardCnt );
						}
						else{
							// Map quests are synced on the player.
							tempPlayer.SetMapQuestSyncValue( _questID, _questCnt, _rewardID, _rewardCnt );
						}
						
					}
					
					//지역별 잡은 어류 기록 가져오고
					Game_SpotAlubmQuestList();				
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(31, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
			// End of a quest fishing round with rewards, using the newer type encoding.
			case 6020:													//낚시 마무리 및 보상 획득하기
				// The typed parse provides balances, level, experience, items and energy together.
				Result_6020 result_6020		= JsonReader.Deserialize<Result_6020>( wwwData );
				if( result_6020.ret == 1 ){
					Player tempPlayer 			= Player.Instance();
					
					// The server totals go into the temporary balances.
					tempPlayer.GetTempCoins		= result_6020.data.SC;
					tempPlayer.GetTempBucks		= result_6020.data.bucks;
					// The level is 1-based on the server and 0-based for SetCurRank.
					tempPlayer.rankMan.SetCurRank(result_6020.data.myLv-1,0,0);
					tempPlayer.CurExp			= result_6020.data.uExp;
					tempPlayer.NextExp			= result_6020.data.nextExp;
					tempPlayer.TotalExp			= result_6020.data.totalExp;
					tempPlayer.SetItem(408, result_6020.data.item408);
					tempPlayer.SetItem(409, result_6020.data.item409);
					tempPlayer.SetItem(410, result_6020.data.item410);
					mFriendEvent.SetFriendship_Point( result_6020.data.fPoint );
					tempPlayer.Energy				= result_6020.data.myEnergy;
					// The energy time is already a long on the typed result, so no parse is
					// needed.
					tempPlayer.EnergyTime 			= result_6020.data.myEnergyTime;
					tempPlayer.SetEnergyAlarm();
					
					// m_qEnd 1 means the quest goal was reached; any other value means a single
					// species was cleared.
					switch( m_qEnd ){
						case 1:					//퀘스트 목표 달성
							// Negative m_qType is the main quest, values below 1000 are map
							// quests, and 1000 and above are daily missions.
							if( m_qType < 0 ){
								// The main quest moves on, and the achievement counter is raised.
								mFriendEvent.mRF2UI_Control.rankQuest_Mamanger.ChangeQuestNumber();		//다 클리어 했다면 다음 퀘스트로 이동 및 설정
								GameCenterData.questCount++;
								GameCenterData.CheckAchievement();
								if( RF2UI_Control.instance().Root_grp[8].activeSelf ){						//출조하기씬 일때
									RF2UI_Control.instance().ShowPrepare(0);
								}
								else{
									mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window(1, 0, 0);
								}
								RF2UI_Control.instance ().SendLogQuestComplete("MainQuest_Complete" , m_qID );
							}else if( m_qType < 1000 ){
								// Map quests encode the map in the last two digits and the mode in
								// the hundreds. Example: 105 gives map 5, mode 1.
								int tMapType 				= m_qType % 100;
								// Integer division gives the mode.
								int tMapMode 				= m_qType / 100;
								tempPlayer.SetMapQuestChange(tMapType, tMapMode);
								if( RF2UI_Control.instance().Root_grp[8].activeSelf ){						//출조하기씬 일때
									RF2UI_Control.instance().ShowPrepare(1);
								}
								else{
									mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window( 0, tMapType, tMapMode );
								}
								RF2UI_Control.instance ().SendLogQuestComplete("SubQuest"+m_qType+"_Complete" , m_qID );
							}else{
								// Daily missions are marked as received and count toward daily
								// mission 7.
								mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetStateChangeReceiveEnd(m_dailyTypeKind);
								mFriendEvent.mRF2UI_Control.mDailyMissionEvent.CheckDailyMission(7);		//데일리 스페셜 퀘스트 완료
								RF2UI_Control.instance ().SendLogQuestComplete("DailyMission_Complete" , m_qID );
							}
							//보상
							if( m_qType < 1000 ){									//보상 받아오기
								// The reward popup appears for main and map quests; daily missions
								// do not show it.
								mFriendEvent.mRF2UI_Control.popup_control.ShowRewardPopup( true );
							}
							break;
							
						// Clearing one species adds an entry to the quest popup queue, unless the
						// panel is already open, in which case it is shown at once.
						default:						//한어종 클리어
							// The queue list is created on first use.
							if( mFriendEvent.mRF2UI_Control.popup_control.showQuestList == null ){
								mFriendEvent.mRF2UI_Control.popup_control.showQuestList = new List<Class_QuestShowLIst>();
								mFriendEvent.mRF2UI_Control.popup_control.showQuestList.Clear();
							}
							
							// A main-quest entry is added only when the rank quest is complete.
							if( m_qType < 0 ){						
								if( mFriendEvent.mRF2UI_Control.rankQuest_Mamanger.IsComplete() ){
									// While the quest panel is closed, the entry waits in
									// showQuestList; while it is open, the window updates straight
									// away.
									if( !mFriendEvent.mRF2UI_Control.popup_control.Popup_030_Queset_Panel.Root.activeSelf  ){
										mFriendEvent.mRF2UI_Control.popup_control.showQuestList.Add( new Class_QuestShowLIst( 1, 0, 0 ) );			
									}
									else{
										mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window(1, 0, 0);
									}
								}
							}else if( m_qType < 1000 ){
								// The same digit split as above decides which map's clear state is
								// checked.
								int tMapType 				= m_qType % 100;
								int tMapMode 				= m_qType / 100;
								// The queue entry is added only when that map's species list is
								// cleared.
								if( tempPlayer.GetMapQuestFishState_Clear( tMapType, tMapMode ) ){
									if( !mFriendEvent.mRF2UI_Control.popup_control.Popup_030_Queset_Panel.Root.activeSelf  ){
										mFriendEvent.mRF2UI_Control.popup_control.showQuestList.Add( new Class_QuestShowLIst( 2, tMapType, tMapMode ) );
									}
									else{
										mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window( 2, tMapType, tMapMode );
									}
								}
							}else{
								// Daily missions just change state, with no popup.
								mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetStateChangeDailyMission(m_dailyTypeKind);
							}
							break;
					}
				}else{
					// A failure reports only when the goal was reached (m_qEnd 1); otherwise it
					// stays silent.
					if( m_qEnd == 1 ){
						Support.StopIndicator();
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
					}
				}
				break;
				
				
			// Quest round end with the older type encoding and dictionary parsing. Types 0–6 are
			// normal maps, 7–13 deep maps, and 14 and above daily missions.
			case 6001:													//낚시 마무리 및 보상 획득하기 - 대룩업데이트전까지 쓸것으로 예상
				result_Json_6001 = new Result_6001();
				result_Json_6001.ret = result;
				
				// Failure with m_qEnd 1 stops the indicator and shows popup 32; other failures are
				// silent.
				if( result_Json_6001.ret == 1 ){
					result_Json_6001.data.SC			= int.Parse(obj["SC"].ToString());
					result_Json_6001.data.bucks			= int.Parse(obj["bucks"].ToString());
					result_Json_6001.data.myLv			= int.Parse(obj["myLv"].ToString());
					result_Json_6001.data.uExp			= int.Parse(obj["uExp"].ToString());
					result_Json_6001.data.nextExp		= int.Parse(obj["nextExp"].ToString());
					result_Json_6001.data.totalExp		= int.Parse(obj["totalExp"].ToString());
					result_Json_6001.data.item408		= int.Parse(obj["item408"].ToString());
					result_Json_6001.data.item409		= int.Parse(obj["item409"].ToString());
					result_Json_6001.data.item410		= int.Parse(obj["item410"].ToString());
					result_Json_6001.data.fPoint		= int.Parse(obj["fPoint"].ToString());
					result_Json_6001.data.myEnergy		= int.Parse(obj["myEnergy"].ToString());
					// myEnergyTime is kept raw and parsed to long when it is applied.
					result_Json_6001.data.myEnergyTime	= obj["myEnergyTime"];
					
					Player tempPlayer 		= Player.Instance();
					
					tempPlayer.GetTempCoins		= result_Json_6001.data.SC;
					tempPlayer.GetTempBucks		= result_Json_6001.data.bucks;
					// The server level is 1-based, as in 6020.
					tempPlayer.rankMan.SetCurRank(result_Json_6001.data.myLv-1,0,0);
					tempPlayer.CurExp			= result_Json_6001.data.uExp;
					tempPlayer.NextExp			= result_Json_6001.data.nextExp;
					tempPlayer.TotalExp			= result_Json_6001.data.totalExp;
					tempPlayer.SetItem(408, result_Json_6001.data.item408);
					tempPlayer.SetItem(409, result_Json_6001.data.item409);
					tempPlayer.SetItem(410, result_Json_6001.data.item410);
					mFriendEvent.SetFriendship_Point( result_Json_6001.data.fPoint );
					tempPlayer.Energy				= result_Json_6001.data.myEnergy;
					// The raw time object goes through ToString and long.Parse.
					tempPlayer.EnergyTime 			= long.Parse(result_Json_6001.data.myEnergyTime.ToString());
					Player.Instance().SetEnergyAlarm();
					
					// The same m_qEnd split as in 6020, but the map and mode come from ranges
					// instead of digits.
					switch( m_qEnd ){
						case 1:					//퀘스트 목표 달성
							if( m_qType < 0 ){
								mFriendEvent.mRF2UI_Control.rankQuest_Mamanger.ChangeQuestNumber();		//다 클리어 했다면 다음 퀘스트로 이동 및 설정
								GameCenterData.questCount++;
								GameCenterData.CheckAchievement();
								if( RF2UI_Control.instance().Root_grp[8].activeSelf ){						//출조하기씬 일때
									RF2UI_Control.instance().ShowPrepare(0);
								}
								else{
									mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window(1, 0, 0);
								}
								RF2UI_Control.instance ().SendLogQuestComplete("MainQuest_Complete" , m_qID );
							}else if( m_qType < 7 ){									//기본일 경우
								// Types 0 to 6 use the type itself as the map, in mode 0.
								tempPlayer.SetMapQuestChange(m_qType, 0);
								if( RF2UI_Control.instance().Root_grp[8].activeSelf ){						//출조하기씬 일때
									RF2UI_Control.instance().ShowPrepare(1);
								}
								else{
									mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window(0,m_qType,0);
								}
								RF2UI_Control.instance ().SendLogQuestComplete("SubQuest"+m_qType+"_Complete" , m_qID );
							}else if( m_qType < 14 ){									//심해일 경우
								// Types 7 to 13 subtract 7 and use mode 1. Example: type 9 gives
								// map 2, mode 1.
								tempPlayer.SetMapQuestChange(m_qType-7, 1);
								if( RF2UI_Control.instance().Root_grp[8].activeSelf ){						//출조하기씬 일때
									RF2UI_Control.instance().ShowPrepare(1);
								}
								else{
									mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window(0,m_qType-7,1);
								}
								RF2UI_Control.instance ().SendLogQuestComplete("SubQuest"+m_qType+"_Complete" , m_qID );
							}else{
								// Types 14 and above are daily missions.
								mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetStateChangeReceiveEnd(m_dailyTypeKind);
								mFriendEvent.mRF2UI_Control.mDailyMissionEvent.CheckDailyMission(7);		//데일리 스페셜 퀘스트 완료
								RF2UI_Control.instance ().SendLogQuestComplete("DailyMission_Complete" , m_qID );
							}
							//보상
							if( m_qType < 14 ){									//보상 받아오기
								// The reward popup appears for all types below 14.
								mFriendEvent.mRF2UI_Control.popup_control.ShowRewardPopup( true );
							}
							break;
							
						// Single-species clears follow the same queue-or-show rule as in 6020.
						default:						//한어종 클리어
							if( mFriendEvent.mRF2UI_Control.popup_control.showQuestList == null ){
								mFriendEvent.mRF2UI_Control.popup_control.showQuestList = new List<Class_QuestShowLIst>();
								mFriendEvent.mRF2UI_Control.popup_control.showQuestList.Clear();
							}
							if( m_qType < 0 ){							//메인 루틴
								if( mFriendEvent.mRF2UI_Control.rankQuest_Mamanger.IsComplete() ){
									if( !mFriendEvent.mRF2UI_Control.popup_control.Popup_030_Queset_Panel.Root.activeSelf  ){
										mFriendEvent.mRF2UI_Control.popup_control.showQuestList.Add( new Class_QuestShowLIst( 1, 0, 0 ) );			
									}
									else{
										mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window(1, 0, 0);
									}
								}
							}
							else if( m_qType < 7 ){							//서브 루틴(일반)
								// Normal maps check the clear state with mode 0.
								if( tempPlayer.GetMapQuestFishState_Clear( m_qType, 0 ) ){
									if( !mFriendEvent.mRF2UI_Control.popup_control.Popup_030_Queset_Panel.Root.activeSelf  ){
										mFriendEvent.mRF2UI_Control.popup_control.showQuestList.Add( new Class_QuestShowLIst( 2, m_qType, 0 ) );
									}
									else{
										mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window( 2, m_qType, 0 );
									}
								}
							}
							else if( m_qType < 14 ){						//서브 루틴(심해)
								// Deep maps check map m_qType - 7 with mode 1.
								if( tempPlayer.GetMapQuestFishState_Clear( m_qType - 7, 1 ) ){
									if( !mFriendEvent.mRF2UI_Control.popup_control.Popup_030_Queset_Panel.Root.activeSelf  ){
										mFriendEvent.mRF2UI_Control.popup_control.showQuestList.Add( new Class_QuestShowLIst( 2, m_qType-7, 1 ) );
									}
									else{
										mFriendEvent.mRF2UI_Control.popup_control.ShowQuest_030_Window( 2, m_qType-7, 1 );
									}
								}
							}else{
								mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetStateChangeDailyMission(m_dailyTypeKind);
							}
							break;
					}
				}else{
					// As above, the error is reported only when the quest goal was reached.
					if( m_qEnd == 1 ){
						Support.StopIndicator();
						mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
					}
				}
				break;
			//QUEST END
				
			//FISHALUBM
			case 6002:													//어업도감 목록 가져오기
				// Fish album records: each fish's best size is raised to the server record when
				// that is larger. The gear list is then always requested.
				result_Json_6002 		= new Result_6002();
				result_Json_6002.ret 	= result;
				
				if( result_Json_6002.ret == 1 ){
					// list_fishAlbum is created once, reused, and cleared on success.
					if( list_fishAlbum == null ){
						list_fishAlbum 			= new List<Result_6002.Result_6002_Data>();
					}
					list_fishAlbum.Clear();
					
					// i holds the row count, and j walks the numbered keys from "0".
					for( int i = obj.Count, j = 0; j < i; j++ ){
						Dictionary<string, object> _tmp = obj[string.Empty + j] as Dictionary<string, object>;
						// The id is parsed as long, and the record is kept as text.
						list_fishAlbum.Add( new Result_6002.Result_6002_Data( long.Parse(_tmp["fishid"].ToString()), _tmp["fishrecord"].ToString() ));
					}
					
					//마지막에 셋팅
					int count = list_fishAlbum.Count;
					// The records are applied only when at least one row exists.
					if( count > 0 ){
						Player localPlayer 					= Player.Instance();
						int fishid 							= 0;
						float fishrecord 					= 0;
						int _tmpRecordType					= 0;
						for( int i = 0; i < count; i++ ){
							// The invariant culture makes "12.5" parse the same way on every
							// device locale.
							fishrecord 						= float.Parse(list_fishAlbum[i].fishrecord.ToString(), CultureInfo.InvariantCulture);
							fishid							= int.Parse(list_fishAlbum[i].fishid.ToString() );
							// The fish's tank record slot comes from GlobalData's original fish
							// data; an unknown id returns null and throws here.
							_tmpRecordType					= (int)GlobalData.Instance().GetFishDataOriginal( fishid ).index;
							// Best sizes only grow, so a lower server record never replaces a
							// local one.
							if( fishrecord > localPlayer.FishTanks.GetBesFishSize(_tmpRecordType) ){
								localPlayer.FishTanks.SetBestSize(_tmpRecordType, fishrecord);
							}
						}
					}
				}
				
				//어업도감 목록 요청 후 장착 장비도 요청
				Equip_List( -1 );
				// The gear list request runs after both success and failure, continuing the load
				// sequence.
				break;
			//FISHALBUM END
				
			//베이직 보너스 획득(사라짐)
			case 6003:
				// Basic bonus: energy and items 408–410 are replaced, then the buff icons refresh.
				result_Json_6003 		= new Result_6003();
				result_Json_6003.ret 	= result;
				
				if( result_Json_6003.ret == 1 ){
					result_Json_6003.data.energy		= int.Parse(obj["energy"].ToString());
					result_Json_6003.data.energyTime	= obj["energyTime"];
					result_Json_6003.data.item408		= int.Parse(obj["item408"].ToString());
					result_Json_6003.data.item409		= int.Parse(obj["item409"].ToString());
					result_Json_6003.data.item410		= int.Parse(obj["item410"].ToString());
					
					Player tempPlayer 					= Player.Instance();
					tempPlayer.Energy					= result_Json_6003.data.energy;
					tempPlayer.EnergyTime 				= long.Parse(result_Json_6003.data.energyTime.ToString());
					tempPlayer.SetItem(408, result_Json_6003.data.item408);
					tempPlayer.SetItem(409, result_Json_6003.data.item409);
					tempPlayer.SetItem(410, result_Json_6003.data.item410);
					// SetBuffIcon(-1, true) refreshes the buff icons.
					mFriendEvent.mRF2UI_Control.SetBuffIcon(-1, true);
					Player.Instance().SetEnergyAlarm();
				}
				break;
				
			// Normal fishing result: level, experience, balances, items, energy, map catch
			// counters and world rank.
			case 6004:
				result_Json_6004 		= new Result_6004();
				result_Json_6004.ret 	= result;
				
				if( result_Json_6004.ret == 1 ){
					result_Json_6004.data.myLv			= int.Parse(obj["myLv"].ToString());
					result_Json_6004.data.uExp			= int.Parse(obj["uExp"].ToString());
					result_Json_6004.data.nExp			= int.Parse(obj["nExp"].ToString());
					result_Json_6004.data.tExp			= int.Parse(obj["tExp"].ToString());
					result_Json_6004.data.SC			= int.Parse(obj["SC"].ToString());
					result_Json_6004.data.bucks			= int.Parse(obj["bucks"].ToString());
					result_Json_6004.data.album			= int.Parse(obj["album"].ToString());
					result_Json_6004.data.worldRank		= int.Parse(obj["worldRank"].ToString());
					
					// A direct cast, so a non-array "itemAmounts" throws.
					List<System.Object> tempList 		= (List<System.Object>)obj["itemAmounts"] ;
					result_Json_6004.data.itemAmount	= new int[ tempList.Count ];
					for( int i = 0; i < tempList.Count; i++ ){
						result_Json_6004.data.itemAmount[i] = System.Convert.ToInt32( tempList[i] );
					}
					
					result_Json_6004.data.myEnergy		= int.Parse(obj["myEnergy"].ToString());
					// The energy time is kept raw and parsed when applied.
					result_Json_6004.data.myEnergyTime	= obj["myEnergyTime"];
					
					Player tempPlayer 					= Player.Instance();
					// Rank is 0-based and myLv is 1-based. Example: Rank 4 with myLv 6 gives 4 <
					// 5, so a level-up.
					if( tempPlayer.Rank < result_Json_6004.data.myLv - 1 ){
						tempPlayer.IsLevelUp = true;
						// A level-up cancels alarm 0.
						Support.cancelAlarm( 0 );		//레벨업 > 에너지 꽉참 > 경과시간이 1시간이면 오면 안됨.. 그래서추가
					}
					else{
						tempPlayer.IsLevelUp = false;
					}
					// The new rank is applied after the level-up comparison, which needs the old
					// value.
					tempPlayer.rankMan.SetCurRank(result_Json_6004.data.myLv-1,0,0);
					tempPlayer.CurExp					= result_Json_6004.data.uExp;
					tempPlayer.NextExp					= result_Json_6004.data.nExp;
					tempPlayer.TotalExp					= result_Json_6004.data.tExp;
					
					// For fish 902, only the temporary balances change; every other fish also
					// updates the real Coins and Bucks.
					if( (int)mGame_FishID != 902 ){
						tempPlayer.Coins					= result_Json_6004.data.SC;
						tempPlayer.GetTempCoins				= result_Json_6004.data.SC;
						tempPlayer.Bucks					= result_Json_6004.data.bucks;
						tempPlayer.GetTempBucks				= result_Json_6004.data.bucks;
					}else{
						// For 902, the real balances stay as they are in this handler.
						tempPlayer.GetTempCoins				= result_Json_6004.data.SC;				//젤리피쉬 보상은 결과창이 끝나고 적용시킨다.
						tempPlayer.GetTempBucks				= result_Json_6004.data.bucks;
					}
					
					// Items are set from 408 upward in list order.
					for( int i = 0; i < result_Json_6004.data.itemAmount.Length; i++ ){
						tempPlayer.SetItem(408+i, result_Json_6004.data.itemAmount[i]);
					}

					//BattleResult에서 유저 정보 갱신하기
					mFriendEvent.mRF2UI_Control.BattleResult_grp.Exp_Bar.fillAmount = tempPlayer.CurExp / tempPlayer.NextExp;
					// The level label shows Rank + 1, the 1-based level.
					mFriendEvent.mRF2UI_Control.BattleResult_grp.Exp_Lv.text = (tempPlayer.Rank+1) + string.Empty;
					// Energy and its timer are replaced, and the alarm is rescheduled.
					tempPlayer.Energy					= result_Json_6004.data.myEnergy;
					tempPlayer.EnergyTime 				= long.Parse(result_Json_6004.data.myEnergyTime.ToString());
					Player.Instance().SetEnergyAlarm();
					// Fish IDs of 900 and above are special catches and do not count toward the
					// map daily missions and map quests; mapMode 0 and 1 count separately.
					if( (int)mGame_FishID < 900 ){				//일반 낚시 했을 때
						// Mode 0 counts daily mission 2 and the normal map counter; mode 1 counts
						// mission 3 and the extended counter.
						if( GameData.Instance().mapMode == 0 ){
							mFriendEvent.mRF2UI_Control.mDailyMissionEvent.CheckDailyMission(2);
							// mapIndex from GameData picks which map's counter goes up.
							tempPlayer.MapQuest_FishEA_Normal[GameData.Instance().mapIndex]++;
						}
						else if( GameData.Instance().mapMode == 1 ){
							mFriendEvent.mRF2UI_Control.mDailyMissionEvent.CheckDailyMission(3);
							tempPlayer.MapQuest_FishEA_Ex[GameData.Instance().mapIndex]++;
						}
					}
					
					// The old world rank is kept as BeforeWorldRanking before the new one is
					// stored.
					tempPlayer.BeforeWorldRanking 		= tempPlayer.WorldRanking;
					tempPlayer.WorldRanking				= result_Json_6004.data.worldRank;
				}
				break;
				
			// Currency change: coins and item 416 are replaced on success.
			case 6005:													//재화 변동
				result_Json_6005 		= new Result_6005();
				result_Json_6005.ret 	= result;
				
				if( result_Json_6005.ret == 1 ){
					result_Json_6005.data.SC				= int.Parse(obj["SC"].ToString());
					result_Json_6005.data.item416			= int.Parse(obj["item416"].ToString());		//황금코인
					
					Player tempPlayer 						= Player.Instance();
					// The real Coins value is set directly.
					tempPlayer.Coins						= result_Json_6005.data.SC;
					tempPlayer.SetItem(416, result_Json_6005.data.item416);

				}
				break;
				
			//어업도감 랭킹
			case 6006:
				// Album ranking, which fills either the battle result's high-score group or the
				// album ranking list, depending on m_bResult_Rank.
				result_Json_6006 		= new Result_6006();
				result_Json_6006.ret 	= result;
				
				if( result_Json_6006.ret == 1 ){
					// m_bResult_Rank true fills the battle result's high-score group.
					if( m_bResult_Rank ){
						List<Result_6006.Result_6006_Data> temp = new List<Result_6006.Result_6006_Data>();
						// Numbered rows are read in order; the record stays as text here.
						for( int i = obj.Count, j = 0; j < i; j++ ){
							Dictionary<string, object> _tmp = obj[string.Empty + j] as Dictionary<string, object>;				
							temp.Add (new Result_6006.Result_6006_Data(_tmp["userid"].ToString(), _tmp["nickName"].ToString(), _tmp["fishrecord"].ToString(), _tmp["so_userid"].ToString(), int.Parse(_tmp["soType"].ToString())));
						}
						// The high-score group is filled from the temporary list.
						SetFishRankInfo ( mFriendEvent.mRF2UI_Control.BattleResult_grp.HighScore_grp, temp);
						
					}
					else{
						// The album list is created once and cleared on every successful reply.
						if( mFriendEvent.mRF2UI_Control.AlbumRankingList == null ){
							mFriendEvent.mRF2UI_Control.AlbumRankingList = new List<AlbumRankingData>();
						}
						mFriendEvent.mRF2UI_Control.AlbumRankingList.Clear();
					
						for( int i = obj.Count, j = 0; j < i; j++ ){
							Dictionary<string, object> _tmp = obj[string.Empty + j] as Dictionary<string, object>;				
							// Here the user id is parsed as long and the record as float in the
							// current culture.
							mFriendEvent.mRF2UI_Control.AlbumRankingList.Add (new AlbumRankingData(long.Parse(_tmp["userid"].ToString()), _tmp["nickName"].ToString(), float.Parse(_tmp["fishrecord"].ToString()), _tmp["so_userid"].ToString(), int.Parse(_tmp["soType"].ToString())));
						}
						// The album rank view is redrawn once the list is full.
						mFriendEvent.mRF2UI_Control.SetFishAlbumRank();
					}
				}
				else{
					// On failure, the result view shows a single row built from the player's own
					// id, nickname and fish weight.
					if( m_bResult_Rank ){
						List<Result_6006.Result_6006_Data> temp = new List<Result_6006.Result_6006_Data>(1);
						// The social id and type for that row come from the stored login values.
						temp.Add (new Result_6006.Result_6006_Data( facebook_Long_Id.ToString(), GameMain.Instance().NICKNAME, m_Fish_Lbs.ToString(), GlobalData.Instance().login_SocialID, GlobalData.Instance().login_SocialType ));
						SetFishRankInfo ( mFriendEvent.mRF2UI_Control.BattleResult_grp.HighScore_grp, temp);
					}else{
						// The album view is passed null, which clears its ranking.
						mFriendEvent.mRF2UI_Control.SetFishAlbumRank(null);
					}
				}
				break;
				
			// Album record update: two payload fields are read on success.
			case 6007:													//어업도감 기록 갱신
				result_Json_6007 		= new Result_6007();
				result_Json_6007.ret 	= result;
				
				if( result_Json_6007.ret == 1 ){
					result_Json_6007.data.fishid		= obj["fishid"].ToString();
					result_Json_6007.data.fishid		= obj["fishwe"].ToString();
				}
				break;
				
			//에너지 획득 ( 무료 )
			case 6008:
				// Free energy: item 408 is replaced with the server count.
				result_Json_6008 		= new Result_6008();
				result_Json_6008.ret 	= result;
				if( result_Json_6008.ret == 1 ){
					// Only "item408" is read.
					result_Json_6008.data.item408 	= int.Parse(obj["item408"].ToString());
					Player.Instance().SetItem(408, result_Json_6008.data.item408);
				}
				break;
				
			// Lure limit: rCount is stored on the result; this handler calls nothing else.
			case 6009:							//루어한도조회
				result_Json_6009 		= new Result_6009();
				result_Json_6009.ret 	= result;
				
				if( result_Json_6009.ret == 1 ){
					result_Json_6009.data.rCount	= int.Parse(obj["rCount"].ToString());
				}
				break;
			
			// Brag reward: the friendship points update and every brag button on the result screen
			// is hidden.
			case 6010:							//Buck 여는 편지 Buck 30
				result_Json_6010		= new Result_6010();
				result_Json_6010.ret	= result;
				
				if( result_Json_6010.ret == 1 ){
					// "fPoint" is the new total.
					result_Json_6010.data.fPoint = int.Parse( obj["fPoint"].ToString() );
					mFriendEvent.SetFriendship_Point( result_Json_6010.data.fPoint );
					// All brag groups are hidden, so the reward can be claimed only once from this
					// screen.
					for( int i = 0; i < mFriendEvent.mRF2UI_Control.BattleResult_grp.brag_grp.Length; i++ ){
						mFriendEvent.mRF2UI_Control.BattleResult_grp.brag_grp[i].SetActive(false);
					}
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
			
			// Daily missions: seven progress and reward pairs plus one overall pair.
			case 6012:						//일일미션 목록 받기
				result_Json_6012		= new Result_6012();
				result_Json_6012.ret	= result;
				
				if( result_Json_6012.ret == 1 ){
					// mProgress1 to mProgress7 are 1-based keys, while the mission slots are
					// 0-based.
					result_Json_6012.data.mProgress1 	= int.Parse( obj["mProgress1"].ToString() );
					result_Json_6012.data.getReward1 	= int.Parse( obj["getReward1"].ToString() );
					result_Json_6012.data.mProgress2 	= int.Parse( obj["mProgress2"].ToString() );
					result_Json_6012.data.getReward2 	= int.Parse( obj["getReward2"].ToString() );
					result_Json_6012.data.mProgress3 	= int.Parse( obj["mProgress3"].ToString() );
					result_Json_6012.data.getReward3 	= int.Parse( obj["getReward3"].ToString() );
					result_Json_6012.data.mProgress4 	= int.Parse( obj["mProgress4"].ToString() );
					result_Json_6012.data.getReward4 	= int.Parse( obj["getReward4"].ToString() );
					result_Json_6012.data.mProgress5 	= int.Parse( obj["mProgress5"].ToString() );
					result_Json_6012.data.getReward5 	= int.Parse( obj["getReward5"].ToString() );
					result_Json_6012.data.mProgress6 	= int.Parse( obj["mProgress6"].ToString() );
					result_Json_6012.data.getReward6 	= int.Parse( obj["getReward6"].ToString() );
					result_Json_6012.data.mProgress7 	= int.Parse( obj["mProgress7"].ToString() );
					result_Json_6012.data.getReward7 	= int.Parse( obj["getReward7"].ToString() );
					result_Json_6012.data.allChallengeProgress 	= int.Parse( obj["allChallengeProgress"].ToString() );
					result_Json_6012.data.getRewardAll 			= int.Parse( obj["getRewardAll"].ToString() );
					
					// Key N goes to slot N - 1, so mProgress1 fills slot 0.
					mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetSyncDataToServer( 0, result_Json_6012.data.mProgress1, result_Json_6012.data.getReward1 );		//getReward1 : 0 미수령  1수령
					mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetSyncDataToServer( 1, result_Json_6012.data.mProgress2, result_Json_6012.data.getReward2 );
					mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetSyncDataToServer( 2, result_Json_6012.data.mProgress3, result_Json_6012.data.getReward3 );
					mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetSyncDataToServer( 3, result_Json_6012.data.mProgress4, result_Json_6012.data.getReward4 );
					mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetSyncDataToServer( 4, result_Json_6012.data.mProgress5, result_Json_6012.data.getReward5 );
					mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetSyncDataToServer( 5, result_Json_6012.data.mProgress6, result_Json_6012.data.getReward6 );
					mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetSyncDataToServer( 6, result_Json_6012.data.mProgress7, result_Json_6012.data.getReward7 );
					// The overall challenge uses slot 7.
					mFriendEvent.mRF2UI_Control.mDailyMissionEvent.SetSyncDataToServer( 7, result_Json_6012.data.allChallengeProgress, result_Json_6012.data.getRewardAll );
				}else{
					mFriendEvent.mRF2UI_Control.popup_control.ShowGeneralPopup(31, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				break;
				
			// Item use: only the used item's count is updated from the returned list.
			case 6013:							// 아이템 사용
				result_Json_6013		= new Result_6013();
				result_Json_6013.ret	= result;
				
				if( result_Json_6013.ret == 1 ){
					result_Json_6013.itemIndex = int.Parse( obj["itemIndex"].ToString() );
					
					// A direct cast, so a non-array value throws.
					List<System.Object> tempList 		=  (List<System.Object>) obj["itemAmounts"] ;
					result_Json_6013.itemAmounts		= new int[ tempList.Count ];
					
					Player tPlayer 						= Player.Instance();
					int _itemIndex						= 0;
					// List position i stands for item 408 + i.
					for( int i = 0; i < tempList.Count; i++ ){
						_itemIndex 						= 408 + i;
						// Only the entry for the used item is applied; every other position stays
						// 0 in itemAmounts.
						if( result_Json_6013.itemIndex == _itemIndex ){
							tPlayer.SetItem(_itemIndex, System.Convert.ToInt32( tempList[i] ));
							result_Json_6013.itemAmounts[i] = System.Convert.ToInt32( tempList[i] );
						}
					}
					
					// Using an item from 408 to 410 refreshes the buff icons.
					if( result_Json_6013.itemIndex >= 408 && result_Json_6013.itemIndex <= 410 ){
						RF2UI_Control.instance ().SetBuffIcon(-1, true);
					}
				}
				break;
			
			// Membership: the VIP flag and both end times go to the membership panel.
			case 6014:							//맴버쉽 체크
				result_Json_6014		= new Result_6014();
				result_Json_6014.ret	= result;
				
				if( result_Json_6014.ret == 1 ){
					result_Json_6014.isMember			= int.Parse( obj["isMember"].ToString() );
					result_Json_6014.memberEndTime		= long.Parse( obj["memberEndTime"].ToString() );
					result_Json_6014.memberFreeEndTime	= long.Parse( obj["memberFreeEndTime"].ToString() );
					// isMember counts as VIP only when it is exactly 1.
					RF2UI_Control.instance().MemberShipGrp.SetVip( (result_Json_6014.isMember == 1)?true:false, result_Json_6014.memberEndTime, result_Json_6014.memberFreeEndTime );
				}
				break;
				
			//Login패킷
			case 7000:
			// Login steps 7000 to 7004 share this handler; each success requests the next kind
			// number.
			case 7001:
			case 7002:
			case 7003:
			case 7004:
			
				// All of them store into result_Json_7000.
				result_Json_7000 		= new Result_7000();
				result_Json_7000.ret 	= result;
				
				if( result_Json_7000.ret == 1 ){
					// The inner "result" field decides whether the chain continues.
					result_Json_7000.data.result 	= int.Parse(obj["result"].ToString());
					
					// A nonzero inner result moves to the next step, and 0 shows popup 31.
					if( result_Json_7000.data.result != 0 ){
						// The next kind is the current one plus 1: 7000 leads to 7001, and 7004
						// leads to 7005.
						int _cmd = m_iSocketKind + 1;
						SetJsonData( _cmd, false, null );
					}
					else{
						// The chain stops here, and no later step is sent.
						PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
					}
				}
				else{
					PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
				}
				break;
			
			// The last login step, which goes on to 4001 instead of 7006.
			case 7005:
				result_Json_7000 		= new Result_7000();
				result_Json_7000.ret 	= result;
				
				if( result_Json_7000.ret == 1 ){
					result_Json_7000.data.result 	= int.Parse(obj["result"].ToString());
					
					if( result_Json_7000.data.result != 0 ){
						// A nonzero inner result requests 4001.
						SetJsonData( (int)JsonSocketKind.JSONDATA_4001, false, null );
					}
					else{
						PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
					}
				}
				else{
					PopupManager.Instance().ShowPopup (PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
				}
				break;
			
			//TOURNAMENT
			case 7102:
				// Tournament fishing result: like 6004, plus the player's tournament rank and
				// score. Result 2 means the tournament has closed.
				result_Json_7102		= new Result_7102();
				result_Json_7102.ret 	= result;
				// Results 1 and 2 are both parsed in full.
				if( result_Json_7102.ret == 1 || result_Json_7102.ret == 2 ){
					Player tempPlayer 		= Player.Instance();
					
					result_Json_7102.data.myLv			= int.Parse(obj["myLv"].ToString());
					result_Json_7102.data.uExp			= int.Parse(obj["uExp"].ToString());
					result_Json_7102.data.nExp			= int.Parse(obj["nExp"].ToString());
					result_Json_7102.data.tExp			= int.Parse(obj["tExp"].ToString());
					result_Json_7102.data.SC			= int.Parse(obj["SC"].ToString());
					result_Json_7102.data.bucks			= int.Parse(obj["bucks"].ToString());
					result_Json_7102.data.album			= int.Parse(obj["album"].ToString());
					result_Json_7102.data.myScore		= float.Parse(obj["myScore"].ToString());
					result_Json_7102.data.myRank		= int.Parse(obj["myRank"].ToString());
					result_Json_7102.data.worldRank		= int.Parse(obj["worldRank"].ToString());
					
					// CurrentTournament must already exist (7100 or 7200 sets it); its old rank is
					// saved before the new one is stored.
					tempPlayer.BeforeTournamentRanking	= mFriendEvent.mRF2UI_Control.CurrentTournament.myRanking;
					mFriendEvent.mRF2UI_Control.CurrentTournament.myRanking		= result_Json_7102.data.myRank;
					mFriendEvent.mRF2UI_Control.CurrentTournament.myScore		= result_Json_7102.data.myScore;
					

					// On result 2 the current tournament is marked closed and the tournament list
					// is requested again.
					if( result_Json_7102.ret == 2 ){
						mFriendEvent.mRF2UI_Control.CurrentTournament.tIsOpen = false;
						// ReqTournamentList runs before the rest of this result is applied.
						ReqTournamentList();
					}
					
					// A direct cast, so a non-array "itemAmounts" throws.
					List<System.Object> tempList 		= (List<System.Object>)obj["itemAmounts"] ;
					result_Json_7102.data.itemAmount	= new int[ tempList.Count ];
					for( int i = 0; i < tempList.Count; i++ ){
						result_Json_7102.data.itemAmount[i] = System.Convert.ToInt32( tempList[i] );
					}
					
					result_Json_7102.data.myEnergy		= int.Parse(obj["myEnergy"].ToString());
					result_Json_7102.data.myEnergyTime	= obj["myEnergyTime"];
					
					// The same level-up test as in 6004: 0-based rank against 1-based level.
					if( tempPlayer.Rank < result_Json_7102.data.myLv - 1 ){
						tempPlayer.IsLevelUp = true;
						Support.cancelAlarm( 0 );		//레벨업 > 에너지 꽉참 > 경과시간이 1시간이면 오면 안됨.. 그래서추가
					}
					else{
						tempPlayer.IsLevelUp = false;
					}
					tempPlayer.rankMan.SetCurRank(result_Json_7102.data.myLv-1,0,0);
					tempPlayer.CurExp					= result_Json_7102.data.uExp;
					tempPlayer.NextExp					= result_Json_7102.data.nExp;
					tempPlayer.TotalExp					= result_Json_7102.data.tExp;
					
					// Fish 902 updates only the temporary balances, as in 6004.
					if( (int)mGame_FishID != 902 ){
						tempPlayer.Coins				= result_Json_7102.data.SC;
						tempPlayer.GetTempCoins			= result_Json_7102.data.SC;
						tempPlayer.Bucks				= result_Json_7102.data.bucks;
						tempPlayer.GetTempBucks			= result_Json_7102.data.bucks;
					}else{
						tempPlayer.GetTempCoins			= result_Json_7102.data.SC;				//젤리피쉬 보상은 결과창이 끝나고 적용시킨다.
						tempPlayer.GetTempBucks			= result_Json_7102.data.bucks;
					}
					
					for( int i = 0; i < result_Json_7102.data.itemAmount.Length; i++ ){
						tempPlayer.SetItem(408+i, result_Json_7102.data.itemAmount[i]);
					}

					//BattleResult에서 유저 정보 갱신하기
					mFriendEvent.mRF2UI_Control.BattleResult_grp.Exp_Bar.fillAmount = tempPlayer.CurExp / tempPlayer.NextExp;
					mFriendEvent.mRF2UI_Control.BattleResult_grp.Exp_Lv.text = (tempPlayer.Rank+1) + string.Empty;
					tempPlayer.Energy					= result_Json_7102.data.myEnergy;
					tempPlayer.EnergyTime 				= long.Parse(result_Json_7102.data.myEnergyTime.ToString());
					Player.Instance().SetEnergyAlarm();
					
					// Daily missions 2 and 3 are counted by map mode. Unlike 6004, the map catch
					// counters are not incremented here.
					if( (int)mGame_FishID < 900 ){				//일반 낚시 했을 때
						if( GameData.Instance().mapMode == 0 ){
							mFriendEvent.mRF2UI_Control.mDailyMissionEvent.CheckDailyMission(2);
						}
						else if( GameData.Instance().mapMode == 1 ){
							mFriendEvent.mRF2UI_Control.mDailyMissionEvent.CheckDailyMission(3);
						}
					}

					
					// The old world rank is saved before it is replaced.
					tempPlayer.BeforeWorldRanking 		= tempPlayer.WorldRanking;
					tempPlayer.WorldRanking				= result_Json_7102.data.worldRank;
				}
				break;

		}
		}
	}
}
