using UnityEngine;

/// <summary>
/// Friend send request; the target user index is read from the friend panel when the object is
/// built.
/// </summary>
public class Json_3003 : UnityJsonDataHeader
{	//sendInfo
	// header
	// fuserIndex	친구 유저 인덱스	int	참조
	// today		오늘 날짜			int	if.일자가 바뀌어서.
	
	public Json_3003()
	{
		fuserIndex	= Friend_Panel.Instance.ADDREQUEST_USERINDEX;
		// The date travels with the request so the daily limit resets when the day changes.
		today		= RF2Facebook_Json.nowDateToInt();
	}

	public int fuserIndex
	{
		get;
		set;
	}
	
	public int today
	{
		get;
		set;
	}
}

public class Result_3003 : Result_JsonBase
{	//sendInfo
	public Result_3003_Data data;
	
	public class Result_3003_Data{	
		public int fPoint;
		public int sendCount;
	}
}
#region 20130122 Addfriend_Bugfix
public class Json_3009 : UnityJsonDataHeader
{
	/*header
	fuserIndex	친구가 될 대상 유저 인덱스	int	
	type        수락 : 1 | 거절 :2				int
	*/
	
	public int fuserIndex;
	
	public int type;
	
	public Json_3009()
	{
		fuserIndex	= Friend_Panel.Instance.ADDREQUEST_USERINDEX;
		// 1 means accept and 2 means decline, taken from FriendID.isAccept.
		type		= FriendID.isAccept?1:2;
	}
}

public class Json_3010 : UnityJsonDataHeader
{
	/* header
	fuserIndex	친구가 될 대상 유저 인덱스	int	
	 */
	public int fuserIndex;
	
	public Json_3010()
	{
		fuserIndex	= Friend_Panel.Instance.ADDREQUEST_USERINDEX;
	}
}

public class Result_3010 : Result_JsonBase
{	//sendInfo
	public Result_3010_Data data;
	
	public class Result_3010_Data{
		public Result_3010_Data()
		{
		}
		
		/*
		 * 	sendInfo
		code	응답상태값	short sendInfo
		msg	서버 메시지	string	""
		[ gamefriendCount	게임 친구 인원수	int	받은 요청 인원 + 친구인원] 21e기 추가사항
		*/
		public int gamefriendCount{
			get;
			set;
		}
	}
}
#endregion 20130122 Addfriend_Bugfix

public class Json_4007 : UnityJsonDataHeader
{
	// header
	// 1 : 거절 0 : 수락
	public int msg
	{
		get;
		set;
	}
	
	public Json_4007()
	{
		// A stored message of 0 sends msg 1 (decline); any other value sends 0 (accept).
		if(RF2UI_Control.instance().facebook_json.result_Json_4020.data.message == 0){
			msg = 1;
		}else{
			msg = 0;
		}
	}
}
#region 20130122 Addfriend_Bugfix
public class Result_3009 : Result_JsonBase
{	//sendInfo
	public Result_3009_Data data;
	
	public class Result_3009_Data{
		public Result_3009_Data()
		{
		}
		
		/*
		 * 	sendInfo
		code	응답상태값	short sendInfo
		msg	서버 메시지	string	""
		[ gamefriendCount	게임 친구 인원수	int	받은 요청 인원 + 친구인원] 21e기 추가사항
		*/
		public int gamefriendCount;
	}
}
#endregion 20130122 Addfriend_Bugfix
