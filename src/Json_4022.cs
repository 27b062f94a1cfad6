/*
 * Builds a user-data request whose id and names depend on login_SocialType: -1 is a guest, 1 is
 * Facebook, 2 is Unity's Social local user and 3 is Support's game-center calls. Today's date and
 * the nickname are set for every type.
 */
using UnityEngine;

// ユーザーデータ取得クラス
public class Json_4022 : UnityJsonDataHeader
{
	public string userid		{ set; get; }
	
	public int    socialType	{ set; get; }
	
	public string username		{ set; get; }

	public string firstname		{ set; get; }
	
	public int    today			{ set; get; }
	
	public string nickName;	// added v1.2.5 ニックネーム設定

	public Json_4022()
	{
		// 外部連携情報
		socialType = GlobalData.Instance ().login_SocialType;
		
		// Guest
		if( socialType == -1 ){
			// For any socialType outside these four, userid, username and firstname are never
			// assigned here.
			userid    = "-1";
			username  = "0";
			firstname = "0";
		}
		// Facebook
		else if( socialType == 1 ){
			// UserID
			userid = RF2UI_Control.instance ().GetFaceBookUserID_Long.ToString();
			
			// 接続名
			username  = GlobalData.Instance().FACEBOOKNAME;
			
			// 本名
			firstname = RF2UI_Control.instance().GetUserFirstName;
		}
		// GameCenter
		else if( socialType == 2 ){
			// UserID
			userid = Social.localUser.id;

			// 接続名
			username = Social.localUser.userName;

			// 本名( 予約 )
			firstname = "0";
		}
		// Game Center
		else if( socialType == 3 ){
			// UserID
			userid    = Support.GetGameCenterID();
			
			// 接続名
			username  = Support.GetGameCenterUserName();
			
			// 本名( 予約 )
			firstname = "0";
			
		}
		// ---------------------------------------------------------

		// 日付
		today = RF2Facebook_Json.nowDateToInt ();

		// ニックネーム設定
		nickName = FaceBookID_Login_NGUI.Instance.nickInput.value;
	}
}
