/*
 * Builds a linked-account request by copying the social type, social account and game user ID from
 * GlobalData when it is constructed.
 */
using UnityEngine;

// 外部連携アカウント情報受け取り
// 外部連携アカウント情報受け取りクラス：情報要求時のデータを格納します。
public class Json_4023 : UnityJsonDataHeader
{
	public int    socialType	{ set; get; }
	
	public string socialID	{ set; get; }
	
	public string userid		{ set; get; }

	public Json_4023()
	{
		// 外部連携情報
		socialType = GlobalData.Instance ().login_SocialType;

		// 外部連携アカウント
		socialID   = GlobalData.Instance ().login_SocialAccount;

		// ゲームのユーザーID
		userid = GlobalData.Instance ().login_SocialID;
	}
}
