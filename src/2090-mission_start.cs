using UnityEngine;
using JsonFx.Json;

/// <summary>
/// Mission state from packet 2090: current quest, progress count, reward id and reward amount.
/// </summary>
public class NowPlayMissionData
{
	public int questID;
	public int questCnt;
	
	public int qRID;	//보상종류
	public int qRValue; //보상갯수
}

public class Result_2090 : Result_JsonBase
{
	public NowPlayMissionData data; // 결과 값에 해당하는 실질적인 데이터.
}
