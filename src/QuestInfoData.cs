/// <summary>
/// Every field is static, so all missions share one copy for the whole process, and nothing in this
/// class resets it.
/// </summary>
public class QuestInfoData
{
	public static bool bFirstFishing = false;
	
	//단일미션
	public static bool bFishingStoreInvite = false;		// 낚시점 초대여부
	public static bool bSendSNS = false;				// SNS 등록여부
	public static int nSalesCoin = 0;					// 골드 판매금액
	
	//연계 미션
	public static int nSubMission	 = 0;				// 연계 미션 번호 (0번 부터 순차적)
	
	//=========================================================================
	
	//낚시 조건
	public static int nFishingType = -1;			// UIRADIO_FISHING_TYPE(free, bathtub, person)
	/// <summary>
	/// Conditions start at -1 while counters start at 0; any reset should restore these same
	/// starting values.
	/// </summary>
	public static int nFishingID = -1;				// 제한물고기 ( GameFishInfo.TABLE_FISH_DATA에서 제한)
	/// <summary>
	/// Sizes are scaled by 1000 to stay integral, so 2.5 LBS is stored as 2500.
	/// </summary>
	public static int nFishingLBS = -1;				// 최소 물고기크기 ( Terms에서 지정한 LBS 규격에 맟춤 x 1000 )
	public static int nFishingRank = -1;			// 낚시 랭킹 ( 상위 10, 5, 3위 )
	public static int nFisingMap = -1;				// 낚시터 ( GameFishInfo.TABLE_MAP_INFO에서 Enum 값)
	
	//구입 조건
	public static int nPurchaseItemType = -1;		// 낚시터비품( tank, airPump, heater, filter, fishingLure, fishingLineKnot, fishingLineType, fishingRod )
	public static int nPurchaseItemID = -1;			// 구입물품( GameFishInfo.TABLE_PURCHASE_DATA에서 제한)
	
	//수리 조건
	public static int nRepairItemCoin = -1;			// 낚시터수리-골드
	public static int nRepairItemBucks = -1;		// 낚시터수리-캐쉬
	
	//점포 업그래이드 및 낚시터 업그레이드
	public static int nFishtankLv = -1;				// 양어장 업그래이드(1,3,5)
	public static int nUpgradeItemLv = -1;			// 낚시터 업그래이드(repair, flowers, toilet, signs, sheltor)
	
	//낚시장비 업그레이드
	public static int nUpgradeItemCount = -1;		//낚시 장비 업그래이드 횟수
	
	//캐릭터 스텟 투자
	public static int nUsePheromonCount = -1;		//페로몬 사용횟수
	
	//낚시장비 사용
	public static int nUseItemCount = -1;			//낚시장비 사용횟수
	
	//기타미션
	public static int nExMissionCount = -1;			//기타미션
	
	//연계조건 or 정예미션
	public static int nUseRodCoupon = 0;			//낚시대 쿠폰
	public static int nUseLineCoupon = 0;			//낚시줄 쿠폰
	public static float nFishLBS = 0;				//물고기크기  x 1000
	
	//보상조건 마무리 조건
	public static int nCoinCount = -1;				//보상 골드
	public static int nBucksCount = -1;				//보상 캐쉬
	
	//낚시 스트레스 미션
	public static int nFlickAction = 0;				//유혹 횟수
	public static int nFishingSuccess = 0;			//낚시 성공회수
	public static int nFishingFailed = 0;			//낚시 실패회수
	
	//채집물 
	public static int nMapIndex = 0;				// 맵인덱스
	public static int nMode = 0;					// 낚시터 종류
	
	/// <summary>
	/// Members are numbered 0, 1, 2 in declaration order, so reordering changes their integer
	/// values.
	/// </summary>
	public enum QuestState
	{
		NONE,
		READY,
		PROGRESS,	
		DONE,
	};
}
