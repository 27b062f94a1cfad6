using UnityEngine;

// Request(POST, JSON) Method : Protocol ID : 9007 / 물고기 잠금
// 물고기에 달린 버튼 누를 시

// 버튼 : 11_LockBtn, 11_UnLockBtn

public class Json_9007 : UnityJsonDataHeader
{
	public Json_9007()
	{
		// Both values are read at construction, so SelectedPosition and SendLock must be set
		// before this is built.
		position = AquariumUI.Instance.SelectedPosition;
		f_lock = AquariumUI.Instance.SendLock;
	}

	public int position { get; set; }
	public int f_lock { get; set; }
}

public class Result_9007 : Result_JsonBase
{
	public Result_9007_Data data;

	public class Result_9007_Data
	{
		/// <summary>
		/// The lock state as the server sees it after the request.
		/// </summary>
		public int f_lock;
	}
}
