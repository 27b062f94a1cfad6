using UnityEngine;

// Request(POST, JSON) Method : Protocol ID : 9003 / 아쿠아리움 슬롯 추가
// 슬롯 열기를 클릭한 위치에 슬롯 추가

// 슬롯 추가 : 보상 획득과 동시에 아쿠아리움 슬롯이 확장 / market = 900 : google(gold), ios(cash)와 연동

public class Json_9003 : UnityJsonDataHeader
{
	public Json_9003()
	{
		// The position is taken from SelectedPosition at construction, so it must be set before
		// this request is built.
		position = AquariumUI.Instance.SelectedPosition;
	}

	public int position { get; set; }
}

public class Result_9003 :  Result_JsonBase
{
	public Result_9003_Data data;
	
	public class Result_9003_Data
	{
		public int bucks;
	}
}
