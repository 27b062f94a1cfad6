/*
 * Builds the request for packet 2091 from the mission ID, progress count and end flag held by
 * NowPlay. It also declares the reply, whose data carries the resulting coin, bucks and item
 * counts.
 */
using UnityEngine;
using JsonFx.Json;

[JsonOptIn]
public class Json_2091 : UnityJsonDataHeader
{
	public Json_2091()
	{
		qID = NowPlay.Instance.NowPlayMission.questID;
		qCount = NowPlay.Instance.NowPlayMission.questCnt;
		qEnd = NowPlay.Instance.m_bIsEnd ? 1 : 0;
	}
	
	[JsonMember]
	public int qID { set; get; }

	[JsonMember]
	public int qCount { set; get; }
	
	[JsonMember]
	public int qEnd { set; get; }
}

public class Result_2091 : Result_JsonBase
{
	public Result_2091_Data data; // 결과 값에 해당하는 실질적인 데이터.
	
	public class Result_2091_Data
	{
		public int SC;
		public int bucks;
		public int item409;
		public int item417;
		public int item418;
	}
}
