using UnityEngine;

// Request(POST, JSON) Method : Protocol ID : 9005 / 즉시 완료
// 퀵 완료 버튼 시

// 즉시완료버튼 : 11_QuickBtn

public class Json_9005 : UnityJsonDataHeader
{
	public Json_9005()
	{
		// Quick finish for the slot in SelectedPosition; SC is returned in the response.
		position = AquariumUI.Instance.SelectedPosition;
	}

	public int position { get; set; }
}

public class Result_9005 : Result_JsonBase
{
	public Result_9005_Data data;
	
	public class Result_9005_Data
	{
		public int SC;
	}
}
