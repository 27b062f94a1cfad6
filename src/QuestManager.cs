/*
 * Runs three independent quest tracks, each an inspector-assigned QuestData array whose checker
 * objects Awake builds, with one current index per track naming its active quest. Game events
 * reach the Set* methods, which write into static QuestInfoData fields; many of them only when the
 * type-1 or type-2 track sits at particular positions. CheckQuest then asks each active checker
 * whether it is done, completes it, and clears the per-catch fields. NextNewQuest moves one track
 * forward; a track that runs past its end gets index -1 and lowers nStartQuestCnt. Other
 * components reach the single instance through Instance().
 */
using UnityEngine;
using System;

public class QuestManager : MonoBehaviour{
	public QuestData[] questData1;
	public QuestData[] questData2;
	public QuestData[] questData3;
	// Index of quest
	private int nQuestType1Index;
	private int nQuestType2Index;
	private int nQuestType3Index;
	/// <summary>
	/// Negative means quests have not been started, and CheckQuest and QuestCompleteForce then do
	/// nothing. StartNewQuest sets it to 3, one per track, and each track that runs off its array
	/// subtracts one. After all three tracks end it reaches 0, which still counts as started.
	/// </summary>
	private int nStartQuestCnt = -1;
	
	// Quest Type 2.
	private int[] fishingId = new int[3];
	private int[] fishingLevel = new int[3];
	private int[] questMap = new int[3];
	private int[] questMod = new int[3];
	private int questFishingCount;
	
	// for process quest
	private QuestProcess questProcess;
	
	private bool bRemoveQuestGlu030 = true;
	
	private static QuestManager inst = null;
	/// <summary>
	/// Caches the first QuestManager found in the scene. While none exists, FindObjectOfType yields
	/// null, so every call searches again until one appears.
	/// </summary>
	public static QuestManager Instance(){
		if(inst == null){
			inst = FindObjectOfType(typeof(QuestManager)) as QuestManager;
		}
		return inst;
	}
	public int Type1Index{
		get{return nQuestType1Index;}
		set{nQuestType1Index = value;}
	}
	
	public int Type2Index{
		get{return nQuestType2Index;}
		set{nQuestType2Index = value;}
	}
	
	public int Type3Index{
		get{return nQuestType3Index;}
		set{nQuestType3Index = value;}
	}
	
	public int StartQuestCount{
		get{
			return nStartQuestCnt;
		}		
		set{nStartQuestCnt = value;}
	}
	
	public QuestProcess QuestProc{
		get{return questProcess;}
	}
	
	public int[] FishingId{
		get{return fishingId;}
	}
	
	public int[] FishingLevel{
		get{return fishingLevel;}
	}
	
	public int[] QuestMap{
		get{return questMap;}
	}
	
	public int[] QuestMod{
		get{return questMod;}
	}
	
	public int QuestFishingCount{
		get{return questFishingCount;}
		set{questFishingCount = value;}
	}
	/// <summary>
	/// Attaches one checker per quest slot by position. The arrays must hold at least 43, 46 and 58
	/// non-null elements, or this throws. Elements past those counts keep whatever checker they
	/// already had.
	/// </summary>
	void Awake(){
		// Create Quest Type1
		questData1[  0].questChecker = new Quest100();
		questData1[  1].questChecker = new Quest101();
		questData1[  2].questChecker = new Quest102();
		questData1[  3].questChecker = new Quest103();
		questData1[  4].questChecker = new Quest104();
		questData1[  5].questChecker = new Quest105();
		
		questData1[  6].questChecker = new Quest106();
		questData1[  7].questChecker = new Quest107();
		questData1[  8].questChecker = new Quest108();
		questData1[  9].questChecker = new Quest109();
		questData1[ 10].questChecker = new Quest110();
		questData1[ 11].questChecker = new Quest111();		
		
		questData1[12].questChecker = new Quest112();
		questData1[13].questChecker = new Quest113();
		questData1[14].questChecker = new Quest114();
		questData1[15].questChecker = new Quest115();
		questData1[16].questChecker = new Quest116();
		questData1[17].questChecker = new Quest117();
		
		questData1[18].questChecker = new Quest118();
		questData1[19].questChecker = new Quest119();
		questData1[20].questChecker = new Quest120();
		questData1[21].questChecker = new Quest121();
		questData1[22].questChecker = new Quest122();
		questData1[23].questChecker = new Quest123();
		
		questData1[24].questChecker = new Quest124();
		questData1[25].questChecker = new Quest125();
		questData1[26].questChecker = new Quest126();
		questData1[27].questChecker = new Quest127();
		questData1[28].questChecker = new Quest128();
		questData1[29].questChecker = new Quest129();
		
		questData1[30].questChecker = new Quest130();
		questData1[31].questChecker = new Quest131();
		questData1[32].questChecker = new Quest132();
		questData1[33].questChecker = new Quest133();
		questData1[34].questChecker = new Quest134();
		questData1[35].questChecker = new Quest135();
		
		questData1[36].questChecker = new Quest136();
		questData1[37].questChecker = new Quest137();
		questData1[38].questChecker = new Quest138();
		questData1[39].questChecker = new Quest139();
		questData1[40].questChecker = new Quest140();
		questData1[41].questChecker = new Quest141();
		
		questData1[42].questChecker = new Quest142();
		
		// Create Quest Type2
		questData2[  0].questChecker = new Quest200();
		questData2[  1].questChecker = new Quest201();
		questData2[  2].questChecker = new Quest202();
		questData2[  3].questChecker = new Quest203();
		questData2[  4].questChecker = new Quest204();
		questData2[  5].questChecker = new Quest205();
		
		questData2[  6].questChecker = new Quest206();
		questData2[  7].questChecker = new Quest207();
		questData2[  8].questChecker = new Quest208();
		questData2[  9].questChecker = new Quest209();
		questData2[ 10].questChecker = new Quest210();
		questData2[ 11].questChecker = new Quest211();		
		
		questData2[12].questChecker = new Quest212();
		questData2[13].questChecker = new Quest213();
		questData2[14].questChecker = new Quest214();
		questData2[15].questChecker = new Quest215();
		questData2[16].questChecker = new Quest216();
		questData2[17].questChecker = new Quest217();
		
		questData2[18].questChecker = new Quest218();
		questData2[19].questChecker = new Quest219();
		questData2[20].questChecker = new Quest220();
		questData2[21].questChecker = new Quest221();
		questData2[22].questChecker = new Quest222();
		questData2[23].questChecker = new Quest223();
		
		questData2[24].questChecker = new Quest224();
		questData2[25].questChecker = new Quest225();
		questData2[26].questChecker = new Quest226();
		questData2[27].questChecker = new Quest227();
		questData2[28].questChecker = new Quest228();
		questData2[29].questChecker = new Quest229();
		
		questData2[30].questChecker = new Quest230();
		questData2[31].questChecker = new Quest231();
		questData2[32].questChecker = new Quest232();
		questData2[33].questChecker = new Quest233();
		questData2[34].questChecker = new Quest234();
		questData2[35].questChecker = new Quest235();
		
		questData2[36].questChecker = new Quest236();
		questData2[37].questChecker = new Quest237();
		questData2[38].questChecker = new Quest238();
		questData2[39].questChecker = new Quest239();
		questData2[40].questChecker = new Quest240();
		questData2[41].questChecker = new Quest241();
		
		questData2[42].questChecker = new Quest242();
		questData2[43].questChecker = new Quest243();
		questData2[44].questChecker = new Quest244();
		questData2[45].questChecker = new Quest245();
		
		// Create Quest Type3
		questData3[  0].questChecker = new Quest300();
		questData3[  1].questChecker = new Quest301();
		questData3[  2].questChecker = new Quest302();
		questData3[  3].questChecker = new Quest303();
		questData3[  4].questChecker = new Quest304();
		questData3[  5].questChecker = new Quest305();
		
		questData3[  6].questChecker = new Quest306();
		questData3[  7].questChecker = new Quest307();
		questData3[  8].questChecker = new Quest308();
		questData3[  9].questChecker = new Quest309();
		questData3[ 10].questChecker = new Quest310();
		questData3[ 11].questChecker = new Quest311();		
		
		questData3[12].questChecker = new Quest312();
		questData3[13].questChecker = new Quest313();
		questData3[14].questChecker = new Quest314();
		questData3[15].questChecker = new Quest315();
		questData3[16].questChecker = new Quest316();
		questData3[17].questChecker = new Quest317();
		
		questData3[18].questChecker = new Quest318();
		questData3[19].questChecker = new Quest319();
		questData3[20].questChecker = new Quest320();
		questData3[21].questChecker = new Quest321();
		questData3[22].questChecker = new Quest322();
		questData3[23].questChecker = new Quest323();
		
		questData3[24].questChecker = new Quest324();
		questData3[25].questChecker = new Quest325();
		questData3[26].questChecker = new Quest326();
		questData3[27].questChecker = new Quest327();
		questData3[28].questChecker = new Quest328();
		questData3[29].questChecker = new Quest329();
		
		questData3[30].questChecker = new Quest330();
		questData3[31].questChecker = new Quest331();
		questData3[32].questChecker = new Quest332();
		questData3[33].questChecker = new Quest333();
		questData3[34].questChecker = new Quest334();
		questData3[35].questChecker = new Quest335();
		
		questData3[36].questChecker = new Quest336();
		questData3[37].questChecker = new Quest337();
		questData3[38].questChecker = new Quest338();
		questData3[39].questChecker = new Quest339();
		questData3[40].questChecker = new Quest340();
		questData3[41].questChecker = new Quest341();
		
		questData3[42].questChecker = new Quest342();
		questData3[43].questChecker = new Quest343();
		questData3[44].questChecker = new Quest344();
		questData3[45].questChecker = new Quest345();
		questData3[46].questChecker = new Quest346();
		questData3[47].questChecker = new Quest347();
		
		questData3[48].questChecker = new Quest348();
		questData3[49].questChecker = new Quest349();
		questData3[50].questChecker = new Quest350();
		questData3[51].questChecker = new Quest351();
		questData3[52].questChecker = new Quest352();
		questData3[53].questChecker = new Quest353();
		
		questData3[54].questChecker = new Quest354();
		questData3[55].questChecker = new Quest355();
		questData3[56].questChecker = new Quest356();
		questData3[57].questChecker = new Quest357();
		
		// Create process
		questProcess = GetComponent<QuestProcess>();	
	}
	
	// Use this for initialization
	void Start(){
	}
	
	// Update is called once per frame
	void Update(){
	}
	
	/// <summary>
	/// While bRemoveQuestGlu030 is true, this returns false before looking at any quest. Otherwise
	/// each track is checked on its own, so one call can complete up to three quests. Only the
	/// lower bound of each index is checked here, so each index must be -1 or inside its array.
	/// </summary>
	public bool CheckQuest(){
		if(bRemoveQuestGlu030){
			return false;
		}
		
		bool bComeplete = false;
		if(nStartQuestCnt < 0){
			return false;
		}
		
		if(nQuestType1Index >= 0 && questData1[nQuestType1Index].questChecker.CheckQuest()){
			questData1[nQuestType1Index].questChecker.QuestComplete();
			bComeplete = true;
		}
		
		if(nQuestType2Index >= 0 && questData2[nQuestType2Index].questChecker.CheckQuest()){
			questData2[nQuestType2Index].questChecker.QuestComplete();
			bComeplete = true;
		}
		
		if(nQuestType3Index >= 0 && questData3[nQuestType3Index].questChecker.CheckQuest()){
			questData3[nQuestType3Index].questChecker.QuestComplete();
			bComeplete = true;
		}
		
		// Runs after every check, whether or not a quest completed. A catch recorded by
		// SetQuestUpdateFishResult is therefore seen by only one check.
		ResetFishResult();
		
		return bComeplete;
	}
	
	/// <summary>
	/// Type 0, 1 and 2 select tracks 1, 2 and 3. A finished track (index -1), an out-of-range index
	/// or any other type yields 0 points.
	/// </summary>
	public int Point(int type){
		if(type == 0){
			if(nQuestType1Index < 0 || nQuestType1Index >= questData1.Length){
				return 0;
			}
			return questData1[nQuestType1Index].point;
		}
		if(type == 1){
			if(nQuestType2Index < 0 || nQuestType2Index >= questData2.Length){
				return 0;
			}
			return questData2[nQuestType2Index].point;
		}
		if(type == 2){
			if(nQuestType3Index < 0 || nQuestType3Index >= questData3.Length){
				return 0;
			}
			return questData3[nQuestType3Index].point;
		}
		return 0;
	}
	
	/// <summary>
	/// Same type mapping as Point, but returns null instead of 0 when there is no active quest.
	/// </summary>
	public QuestData GetQuestData(int type){
		if(type == 0){
			if(nQuestType1Index < 0 || nQuestType1Index >= questData1.Length){
				return null;
			}
			return questData1[nQuestType1Index];
		}else if(type == 1){
			if(nQuestType2Index < 0 || nQuestType2Index >= questData2.Length){
				return null;
			}
			return questData2[nQuestType2Index];
		}else if(type == 2){
			if(nQuestType3Index < 0 || nQuestType3Index >= questData3.Length){
				return null;
			}
			return questData3[nQuestType3Index];
		}
		return null;
	}
	
	/// <summary>
	/// Does nothing while bRemoveQuestGlu030 is true. Otherwise it marks all three tracks as
	/// running and starts their current checkers with no range check, so every index must be valid
	/// first (Reset sets them to 0).
	/// </summary>
	public void StartNewQuest(){
		if(bRemoveQuestGlu030){
			return;
		}
		nStartQuestCnt = 3;
		questData1[nQuestType1Index].questChecker.QuestStart();
		questData2[nQuestType2Index].questChecker.QuestStart();
		questData3[nQuestType3Index].questChecker.QuestStart();
 	}
	
	/// <summary>
	/// Returns -1 if the track had already ended, 0 if this step ran it off the end, and 1 if it
	/// moved to a new quest. For example, with 46 type-2 quests, index 45 becomes 46, is set to -1,
	/// the running count drops, and 0 is returned. An unknown type changes nothing and returns 1.
	/// </summary>
	public int NextNewQuest(int type){
		if(type == 0){
			if(nQuestType1Index < 0){
				return -1;
			}
			
			++nQuestType1Index;
			if(nQuestType1Index >= questData1.Length)
			{
				nQuestType1Index = -1;
				--nStartQuestCnt;
				return 0;
			}
	
			// Event Quest
	        if(nQuestType1Index == 3 || nQuestType1Index == 8 || nQuestType1Index == 26){
				questData1[nQuestType1Index].questChecker.QuestStart();
			}
		}else if(type == 1){
			if(nQuestType2Index < 0){
				return -1;
			}
			
			++nQuestType2Index;
			if(nQuestType2Index >= questData2.Length)
			{
				nQuestType2Index = -1;
				--nStartQuestCnt;
				return 0;
			}
	
			questData2[nQuestType2Index].questChecker.QuestStart();
		}else if(type == 2){
			if(nQuestType3Index < 0){
				return -1;
			}
			
			++nQuestType3Index;
			if(nQuestType3Index >= questData3.Length)
			{
				nQuestType3Index = -1;
				--nStartQuestCnt;
				return 0;
			}
	
		}
		return 1;
	}
	
	/// <summary>
	/// Type 0 and 1 pick tracks 1 and 2; any other value, even a negative one, falls to track 3.
	/// The call is ignored if that track has no quest in range.
	/// </summary>
	public void QuestStart(int type){
		if(type == 0){
			if(nQuestType1Index < 0 || nQuestType1Index >= questData1.Length){
				return;
			}
			
			questData1[nQuestType1Index].questChecker.QuestStart();
			
		}else if(type == 1){
			if(nQuestType2Index < 0 || nQuestType2Index >= questData2.Length){
				return;
			}
			
			questData2[nQuestType2Index].questChecker.QuestStart();

		}else{
			if(nQuestType3Index < 0 || nQuestType3Index >= questData3.Length){
				return;
			}
			
			questData3[nQuestType3Index].questChecker.QuestStart();
		}
	}
	
	/// <summary>
	/// Starts only the checkers whose state is READY, so a checker in any other state is left
	/// alone. Calling this repeatedly affects only quests still waiting to start.
	/// </summary>
	public void NewQuestStart(){
		if(nQuestType1Index >= 0 && nQuestType1Index < questData1.Length && 
		   questData1[nQuestType1Index].questChecker.questState == QuestInfoData.QuestState.READY){
			questData1[nQuestType1Index].questChecker.QuestStart();
		}
		if(nQuestType2Index >= 0 && nQuestType2Index < questData2.Length && 
		   questData2[nQuestType2Index].questChecker.questState == QuestInfoData.QuestState.READY){
			questData2[nQuestType2Index].questChecker.QuestStart();
		}
		if(nQuestType3Index >= 0 && nQuestType3Index < questData3.Length && 
		   questData3[nQuestType3Index].questChecker.questState == QuestInfoData.QuestState.READY){
			questData3[nQuestType3Index].questChecker.QuestStart();
		}
	}
	
	/// <summary>
	/// Uses the same type mapping as QuestStart, and writes straight into the active checker's
	/// curValue. Nothing is written if that track has no quest in range.
	/// </summary>
	public void SetQuestValue(int type, int curValue){
		if(type == 0){
			if(nQuestType1Index < 0 || nQuestType1Index >= questData1.Length){
				return;
			}
			
			questData1[nQuestType1Index].questChecker.curValue = curValue;
			
		}else if(type == 1){
			if(nQuestType2Index < 0 || nQuestType2Index >= questData2.Length){
				return;
			}
			
			questData2[nQuestType2Index].questChecker.curValue = curValue;
			
		}else{
			if(nQuestType3Index < 0 || nQuestType3Index >= questData3.Length){
				return;
			}
			questData3[nQuestType3Index].questChecker.curValue = curValue;
		}
	}
	
	/// <summary>
	/// Mirrors SetQuestValue, and returns 0 when the selected track has no quest in range.
	/// </summary>
	public int GetQuestValue(int type){
		if(type == 0){
			if(nQuestType1Index < 0 || nQuestType1Index >= questData1.Length){
				return 0;
			}
			return questData1[nQuestType1Index].questChecker.curValue;
			
		}else if(type == 1){
			if(nQuestType2Index < 0 || nQuestType2Index >= questData2.Length){
				return 0;
			}
			return questData2[nQuestType2Index].questChecker.curValue;
			
		}else{
			if(nQuestType3Index < 0 || nQuestType3Index >= questData3.Length){
				return 0;
			}
			return questData3[nQuestType3Index].questChecker.curValue;
		}
	}
	
	/// <summary>
	/// Clears only the per-catch fields. Counters such as nCoinCount, nUpgradeItemCount and
	/// nUsePheromonCount are left as they are.
	/// </summary>
	public void ResetFishResult(){
		QuestInfoData.nFishingID = 0;
		QuestInfoData.nFishLBS = 0.0f;
		QuestInfoData.nFishingRank = 0;
		QuestInfoData.nMapIndex = 0;
		QuestInfoData.nMode = 0;
	}
	
	/// <summary>
	/// Copies the last catch from GameData into the same five fields that ResetFishResult clears.
	/// The next CheckQuest call wipes them again.
	/// </summary>
	public void SetQuestUpdateFishResult(){
		GameData gameData = GameData.Instance();
		
		QuestInfoData.nFishingID = gameData.fishData.id;
		QuestInfoData.nFishLBS = gameData.FishSize;
		QuestInfoData.nFishingRank = gameData.fishData.level;
		QuestInfoData.nMapIndex = gameData.mapIndex;
		QuestInfoData.nMode = gameData.mapMode;
	}
	
	public void SetQuestUpdatePurchase(int id){
		QuestInfoData.nPurchaseItemID = id;
	}
	
	/// <summary>
	/// Like most of the Set* methods below, this records the event only while the type-1 track is
	/// at the listed positions; at any other position the event is dropped and not remembered for
	/// later.
	/// </summary>
	public void SetQuestFirstFishing(){
		if(nQuestType1Index != 0){
			return;
		}
		QuestInfoData.bFirstFishing = true;
	}
	
	/// <summary>
	/// Records the passed value at the listed positions, so a false here can clear an earlier true.
	/// </summary>
	public void SetQuestSNS(bool send){
		if(nQuestType1Index != 2 && nQuestType1Index != 22 && 
		   nQuestType1Index != 29 && nQuestType1Index != 41){
		    return;
		}
		
		QuestInfoData.bSendSNS = send;
	}
	
	public void SetQuestVisitStore(){
		if(nQuestType1Index != 1){
			return;
		}
		QuestInfoData.bFishingStoreInvite = true;
	}

	/// <summary>
	/// Overwrites the stored amount and does not add to it, so only the latest sale counts.
	/// </summary>
	public void SetQuestSalesCoin(int coin){
		if(nQuestType1Index != 5 && nQuestType1Index != 20 && 
		   nQuestType1Index != 25 && nQuestType1Index != 32 && 
		   nQuestType1Index != 37){
			return;
		}
		QuestInfoData.nSalesCoin = coin;
	}
	
	public void SetQuestMissionClear(){
		if(nQuestType1Index != 16 && nQuestType1Index != 23 && 
		   nQuestType1Index != 35){
			return;
		}
		QuestInfoData.nSubMission = 1;
	}
	
	public void SetQuestRepair(){
		if(nQuestType1Index != 18){
			return;
		}
		QuestInfoData.nRepairItemCoin = 1;
	}
	
	public void SetQuestInventoryRepair(){
		if(nQuestType1Index != 12 && nQuestType1Index != 34){
			return;
		}
		QuestInfoData.nRepairItemBucks = 1;
	}
	
	/// <summary>
	/// The level is overwritten each time, but the count grows by one per qualifying call, e.g.
	/// three upgrades at position 13 give a count of 3.
	/// </summary>
	public void SetQuestInventoryUpgrade(int level){
		if(nQuestType1Index != 8 && nQuestType1Index != 13 && 
		   nQuestType1Index != 38){
			return;
		}
		QuestInfoData.nUpgradeItemLv = level;
		++QuestInfoData.nUpgradeItemCount;
	}
	
	public void SetQuestFishTankUp(int level){
		if(nQuestType1Index != 3 && nQuestType1Index != 26){
			return;
		}
		QuestInfoData.nFishtankLv = level;
	}
	
	/// <summary>
	/// Adds on every call regardless of the active quest. It uses ordinary int addition, so a very
	/// large total would wrap.
	/// </summary>
	public void SetQuestGetCoin(int coin){
		QuestInfoData.nCoinCount += coin;
	}
	
	public void SetQuestGetBucks(int bucks){
		QuestInfoData.nBucksCount += bucks;
	}
	
	public void SetQuestFishingSucess(){
		QuestInfoData.nFishingSuccess = 1;
	}
	
	/// <summary>
	/// The failure flag is always set. At the listed type-2 positions, the success flag is also set
	/// to -1, so a failure overrides an earlier success there.
	/// </summary>
	public void SetQuestFishingFailed(){
		QuestInfoData.nFishingFailed = 1;
		if(nQuestType2Index == 7 || nQuestType2Index == 19 || nQuestType2Index == 25 || 
		   nQuestType2Index == 36 || nQuestType2Index == 42){
			QuestInfoData.nFishingSuccess = -1;
		}
	}
	
	/// <summary>
	/// Flick success stores 1 and failure stores -1, and the most recent call wins.
	/// </summary>
	public void SetQuestFlickAction(){
		QuestInfoData.nFlickAction = 1;
	}
	
	public void SetQuestFlickActionFailed(){
		QuestInfoData.nFlickAction = -1;
	}
	
	/// <summary>
	/// Only position 10 counts pheromone uses, while SetQuestUseItem also sets its flag at position
	/// 10. One action can therefore feed both fields.
	/// </summary>
	public void SetQuestUsePheromon(){
		if(nQuestType1Index == 10){
			++QuestInfoData.nUsePheromonCount;
		}
	}
	
	public void SetQuestUseItem(){
		if(nQuestType1Index == 10 || nQuestType1Index == 11 || 
		   nQuestType1Index == 14 || nQuestType1Index == 27 || nQuestType1Index == 31){
			QuestInfoData.nUseItemCount = 1;
		}
	}
	
	public void SetQuestUseRodCoupon(){
		if(nQuestType1Index == 36){
			++QuestInfoData.nUseRodCoupon;
		}
	}
	
	public void SetQuestUseLineCoupon(){
		if(nQuestType1Index == 31){
			++QuestInfoData.nUseLineCoupon;
		}
	}
	
	/// <summary>
	/// Sets nMode only while track 3 is at position 2. The next ResetFishResult clears it, and
	/// SetQuestUpdateFishResult overwrites it with the map mode.
	/// </summary>
	public void SetQuestEnterEX(){
		if(nQuestType3Index == 2){
			QuestInfoData.nMode = 1;
		}
	}
	
	/// <summary>
	/// index selects one of the three slots (0 to 2) and writes all four values there together.
	/// </summary>
	public void SetQuestFishID(int index, int fishid, int fishLevel, int map, int mode){
		fishingId[index] = fishid;
		fishingLevel[index] = fishLevel;
		questMap[index] = map;
		questMod[index] =mode;
	}
	
	/// <summary>
	/// Counts only while track 3 is at its last position (57).
	/// </summary>
	public void SetQuestEXMission(){
		if(nQuestType3Index == 57){
			++QuestInfoData.nExMissionCount;
		}
	}
	
	/// <summary>
	/// Puts every track back at its first quest, not at -1, and marks quests as not started.
	/// StartNewQuest is needed before CheckQuest does anything again.
	/// </summary>
	public void Reset(){
		nQuestType1Index = 0;
		nQuestType2Index = 0;
		nQuestType3Index = 0;
		nStartQuestCnt = -1;
		fishingId.Initialize();
		fishingLevel.Initialize();
		questMap.Initialize();
		questMod.Initialize();
		
		questFishingCount = 0;
	}
	
	/// <summary>
	/// index chooses a track as in Point, and nothing happens before quests are started or on a
	/// finished track. Only the lower bound is checked, so the chosen track's index must lie within
	/// its array.
	/// </summary>
	public void QuestCompleteForce(int index){
		if(nStartQuestCnt < 0){
			return;
		}
		
		if(index == 0 && nQuestType1Index >= 0){
			questData1[nQuestType1Index].questChecker.QuestForceComplete();
		}
		
		if(index == 1 && nQuestType2Index >= 0){
			questData2[nQuestType2Index].questChecker.QuestForceComplete();
		}
		
		if(index == 2 && nQuestType3Index >= 0){
			questData3[nQuestType3Index].questChecker.QuestForceComplete();
		}	
	}
}
