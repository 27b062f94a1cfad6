using UnityEngine;

// Request(POST, JSON) Method : Protocol ID : 9006 / 물고기 수령
// 완료 버튼 시

// 버튼 : 11_SellBtn

public class Json_9006 : UnityJsonDataHeader
{
	public Json_9006()
	{
		// Collects the finished fish from SelectedPosition, and the response gives bucks.
		position = AquariumUI.Instance.SelectedPosition;
	}

	public int position { get; set; }
}

public class Result_9006 : Result_JsonBase
{
	public Result_9006_Data data;

	public class Result_9006_Data
	{
		public int bucks;
	}
}
