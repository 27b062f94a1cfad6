/*
 * Response shape for one buddy entry: index, nickname, level, bucks, SC, and last connection
 * stored as a string.
 */
using UnityEngine;

// BuddyリストデータJSON受信クラス
public class Result_4021 : Result_JsonBase
{
	public Result_4021_Inner data;

	// 総合データ受け取りの変数
	public class Result_4021_Inner
	{
		public int		userindex;

		public string	nickName;
		
		public int		userLv;
		
		public int		bucks;
		
		public int		SC;
		
		public string	lastCon;
	};
	
	public Result_4021()
	{
	}
};
