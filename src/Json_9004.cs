using UnityEngine;

// Request(POST, JSON) Method : Protocol ID : 9004 / 보상 획득
// 보상 버튼 누를 시
// 버튼 : 13_Gift_Coin_btn, 13_Gift_Bucks_btn

// 보상 버튼 누를 시(Coin : gold, Bucks : cash)와 연동
public class Json_9004 : UnityJsonDataHeader
{
	public Json_9004()
	{
		// Reads SelectedPosition when constructed; the response returns the new b_reward count
		// along with bucks and SC.
		position = AquariumUI.Instance.SelectedPosition;
	}

	public int position { get; set; }
}

public class Result_9004 : Result_JsonBase
{
	public Result_9004_Data data;

	public class Result_9004_Data
	{
		public int b_reward;
		public int bucks;
		public int SC;
	}
}
