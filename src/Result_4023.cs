/*
 * Response shape echoing the social type, social ID and game user ID, the same three values that
 * Json_4023 sends.
 */
using UnityEngine;

// 外部連携アカウント情報受け取り
// 外部連携アカウント情報データJSON受信クラス：応答のデータを格納します。
public class Result_4023 : Result_JsonBase
{
	public Result_4023_Inner data;

	// 総合データ受け取りの変数
	public class Result_4023_Inner
	{
		public int		socialType;

		public string	socialID;

		public string	userid;
	};
	
	public Result_4023()
	{
	}
};
