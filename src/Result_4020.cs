/*
 * Response shape for user data: the user's index and nickname, level and experience values, energy
 * with its time as a long, currency-like counts, VIP times and remaining days, and counts item408
 * through item418. The class has only an empty constructor and carries no logic of its own.
 */
using UnityEngine;

// ユーザーデータ取得、レスポンスデータ保持クラス
public class Result_4020 : Result_JsonBase
{
	public Result_4020_Data data;

	// 総合データ受け取りの変数
	public class Result_4020_Data
	{
		public int		userindex;
		
		public string	nickName;
		
		public int		userLv;
		
		public int		userExp;

		public int		nextExp;
		
		public int		totalExp;

		public int		message;
		
		public int		SC;
		
		public int		energy;
		
		public long		energyTime;
		
		public int		gauge;
		
		public int		coin;

		public int		fishTank;
		
		public int		tempUpgrade;
		
		public int		fPoint;
		
		public int		gaPoint;
		
		public string	fishid;

		public string	fishwe;
		
		public int		tEnd;

		public int		syncData;
		
		public int		vipUse;
		
		public long		vipEndTime;

		public long		vipFreeEndTime;		// V3.0 VIPフリーチケット提示時間
		
		public int		remainDay;
		
		public int		vipMax;

		public int		item408;
		
		public int		item409;
		
		public int		item410;

		public int		item411;
		
		public int		item412;
		
		public int		item413;
		
		public int		item414;
		
		public int		item415;
		
		public int		item416;
		
		public int		item417;
		
		public int		item418;
	};
	
	public Result_4020()
	{
	}
};
