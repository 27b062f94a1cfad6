using UnityEngine;
using System.Collections.Generic;

// Request(POST, JSON) Method : Protocol ID : 9001 / 아쿠아리움 정보
// 아쿠아리움 위치별 상태표시
// 아쿠아리움 클릭마다 정보를 받아 상태표시

public class AquaInfoData : Result_JsonBase
{
	public Result_9001_Data data;
	/// <summary>
	/// aqua_list carries slots with fish, and aquaMax and the price list cover slots not yet
	/// opened.
	/// </summary>
	public class Result_9001_Data
	{
		public int aquaMax;
		public List<Aqua_Slot_Price> aqua_extension_price_list;
		public List<Aqua_EnergyData> energy_list;
		public List<AquaSlotData> aqua_list;
	}
}
