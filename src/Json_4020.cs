/*
 * Builds a user-data request in its constructor from the current session: the Facebook name, first
 * name, today's date as an int and the nickname input. A FACEBOOKID of "-1" marks the logged-out
 * state, which sends userid -1 and "0" for both names.
 */
using UnityEngine;

// ユーザーデータ取得クラス
public class Json_4020 : UnityJsonDataHeader
{
	public long   userid	{ set; get; }

	public string username	{ set; get; }

	public string firstname	{ set; get; }

	public int    today		{ set; get; }

	public string nickName;	// added v1.2.5 ニックネーム設定

	public Json_4020()
	{
		// 接続
		username  = GlobalData.Instance().FACEBOOKNAME;

		// 本名
		firstname = RF2UI_Control.instance().GetUserFirstName;

		// 日付
		today = RF2Facebook_Json.nowDateToInt ();

		// ニックネーム設定
		nickName = FaceBookID_Login_NGUI.Instance.nickInput.value;

		// 未ログイン状態と認識させるアイデンティティ
		string tgtId = GlobalData.Instance ().FACEBOOKID;
		if( tgtId.Equals( "-1" ) == true ){
			userid    = -1;
			username  = "0";
			firstname = "0";
		}
		// ユーザー識別用ユニークＩＤ
		else{
			userid = RF2UI_Control.instance ().GetFaceBookUserID_Long;
		}
	}
}
