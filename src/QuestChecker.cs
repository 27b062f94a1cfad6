/*
 * Defines quest objectives as subclasses of a shared checker, each polling one static counter,
 * flag or id on QuestInfoData. QuestStart sets questState to PROGRESS, sets targetValue and zeroes
 * curValue, and many subclasses also clear the QuestInfoData field they watch. CheckQuest is then
 * polled repeatedly and only makes progress while the state is PROGRESS; QuestComplete marks the
 * quest DONE so later checks return true at once. A subclass sets curValue to 1 (or adds 1) when a
 * flag or value matches, adds a per-check delta and clears it on QuestInfoData, or copies a total
 * straight into curValue.
 */
using UnityEngine;

/// <summary>
/// Base checker whose CheckQuest always returns false and whose QuestStart and QuestComplete do
/// nothing. curValue and targetValue are the progress pair every subclass compares with curValue
/// &gt;= targetValue, and targetValue starts at 1.
/// </summary>
public class QuestChecker {
	public QuestInfoData.QuestState	questState;

	public int curValue;
	public int targetValue = 1;

	public virtual void QuestStart() {
		
	}

	public virtual bool CheckQuest() {
		return false;
	}

	public virtual void QuestComplete() {
		
	}

	/// <summary>
	/// This satisfies every subclass's comparison but leaves questState unchanged, so CheckQuest
	/// still returns false while the state is NONE. A subclass that copies a total into curValue,
	/// such as Quest112, overwrites the forced value on its next check.
	/// </summary>
	public void QuestForceComplete() {
		// 퀘스트를 강제로 완료시킨다.
		curValue = targetValue;
	}
}

/// <summary>
/// Done once QuestInfoData.bFirstFishing is true. QuestStart clears the flag, so only a first
/// fishing reported after the start counts, and curValue then stays at 1.
/// </summary>
public class Quest100 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.bFirstFishing = false;
		// Calling QuestStart again, even after DONE, returns the quest to PROGRESS with curValue
		// 0, so it has to be completed anew.
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		// NONE means not started, so this reports unfinished without touching QuestInfoData. DONE
		// short-circuits, so a finished quest stays finished even if the watched flag is cleared
		// later.
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;

		if(QuestInfoData.bFirstFishing)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Same flag pattern as Quest100, but on bFishingStoreInvite, which QuestStart clears first.
/// </summary>
public class Quest101 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.bFishingStoreInvite = false;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.bFishingStoreInvite)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Completes when bSendSNS is set after QuestStart clears it. Quest122, Quest129 and Quest141
/// repeat this check; each clears the shared flag on start, so starting one discards a send that
/// another had not yet polled.
/// </summary>
public class Quest102 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.bSendSNS = false;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.bSendSNS)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// QuestStart leaves nFishtankLv alone, so a tank already at level 1 or above completes this on the
/// first CheckQuest.
/// </summary>
public class Quest103 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;

		if(QuestInfoData.nFishtankLv >= 1)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Adds 1 to curValue on every check made while nFishingID is 902. With targetValue 1 the first
/// such check completes it, and later checks before QuestComplete keep raising curValue.
/// </summary>
public class Quest104 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 902)		curValue ++;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Sales-total quest with a target of 350. QuestStart zeroes nSalesCoin, so sales not yet polled
/// before the start are dropped.
/// </summary>
public class Quest105 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nSalesCoin = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 350;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;

		// Adding and then zeroing makes each reported sale count once across many checks. For
		// example, sales of 200 and 150 between checks give curValue 200, then 350, which reaches
		// the target.
		curValue += QuestInfoData.nSalesCoin;
		QuestInfoData.nSalesCoin = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Completes when nFishingID equals 900 at a check. Nothing is cleared on start, so an id already
/// at 900 completes it immediately; Quest121 is identical.
/// </summary>
public class Quest106 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 900)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Accepts any nPurchaseItemID from 100 up to 399 inclusive. For example, 250 sets curValue to 1,
/// while 400 and the start value 0 do not.
/// </summary>
public class Quest107 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nPurchaseItemID = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nPurchaseItemID < 400 && QuestInfoData.nPurchaseItemID >= 100)		curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Completes once nUpgradeItemLv reaches 1 or more after QuestStart zeroes it.
/// </summary>
public class Quest108 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nUpgradeItemLv = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nUpgradeItemLv >= 1)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Completes when the purchase id is exactly 409; zeroing it on start means only a later purchase
/// can match. Quest119, Quest133 and Quest140 do the same for 405, 406 and 407.
/// </summary>
public class Quest109 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nPurchaseItemID = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nPurchaseItemID == 409)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Each check adds nUseItemCount to curValue and clears it, so one use completes the target of 1.
/// Quest111, Quest114, Quest127 and Quest131 read the same static counter, so whichever checks
/// first takes the uses.
/// </summary>
public class Quest110 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nUseItemCount = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nUseItemCount;
		QuestInfoData.nUseItemCount = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}	
}

/// <summary>
/// Item-use delta quest like Quest110, with a target of 1.
/// </summary>
public class Quest111 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nUseItemCount = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nUseItemCount;
		QuestInfoData.nUseItemCount = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}	
}

/// <summary>
/// Copies nRepairItemBucks instead of adding it, so curValue mirrors the current total, and any
/// value of 1 or more completes it. Quest134 is identical.
/// </summary>
public class Quest112 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nRepairItemBucks = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue = QuestInfoData.nRepairItemBucks;

		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Copies nUpgradeItemCount, which is zeroed on start, into curValue; one upgrade after the start
/// completes it.
/// </summary>
public class Quest113 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nUpgradeItemCount = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;

		curValue = QuestInfoData.nUpgradeItemCount;

		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}	
}

/// <summary>
/// Item-use delta quest like Quest110; it clears nUseItemCount on start and after every check.
/// </summary>
public class Quest114 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nUseItemCount = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;

		curValue += QuestInfoData.nUseItemCount;
		QuestInfoData.nUseItemCount = 0;

		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}	
}

/// <summary>
/// Completes when nFishingID is 903 at a check; Quest136 checks the same id.
/// </summary>
public class Quest115 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 903)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Adds and clears nSubMission on each check, with a target of 1. Quest123 and Quest135 use the
/// same counter with a target of 2.
/// </summary>
public class Quest116 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nSubMission = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nSubMission;
		QuestInfoData.nSubMission = 0;

		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Completes when nFishingID is 901 at a check, as Quest124 does. Quest130 and Quest139 count the
/// same id with an increment.
/// </summary>
public class Quest117 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 901)		curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Copies nRepairItemCoin, which is zeroed on start, into curValue; the target is 1.
/// </summary>
public class Quest118 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nRepairItemCoin = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue = QuestInfoData.nRepairItemCoin;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Exact purchase-id match on 405, reset to 0 on start.
/// </summary>
public class Quest119 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nPurchaseItemID = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nPurchaseItemID == 405)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Sales delta quest like Quest105 with a target of 1000; Quest125, Quest132 and Quest137 use 2000,
/// 5000 and 10000. All of them clear the same nSalesCoin, so a sale is credited to whichever checks
/// first.
/// </summary>
public class Quest120 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nSalesCoin = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1000;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nSalesCoin;
		QuestInfoData.nSalesCoin = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Same id-900 check as Quest106, with nothing cleared on start.
/// </summary>
public class Quest121 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 900)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// bSendSNS flag quest, the same as Quest102.
/// </summary>
public class Quest122 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.bSendSNS = false;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.bSendSNS)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}	

/// <summary>
/// Sub-mission delta quest with a target of 2.
/// </summary>
public class Quest123 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nSubMission = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 2;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		// One sub-mission reported before each of two checks gives curValue 1, then 2. Two
		// sub-missions reported before a single check complete it at once.
		curValue += QuestInfoData.nSubMission;
		QuestInfoData.nSubMission = 0;

		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Completes when nFishingID is 901 at a check.
/// </summary>
public class Quest124 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 901)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Sales delta quest with a target of 2000. For example, checks that see 800, 700 and 600 reach
/// 2100 and complete on the third.
/// </summary>
public class Quest125 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nSalesCoin = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 2000;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nSalesCoin;
		QuestInfoData.nSalesCoin = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// QuestStart zeroes nFishtankLv, and the check needs exactly 4. The level has to be reported as 4
/// after the start; a value of 5 never counts.
/// </summary>
public class Quest126 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nFishtankLv = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishtankLv == 4)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Each check adds nUseItemCount to curValue and clears it, with a target of 1.
/// </summary>
public class Quest127 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nPurchaseItemID = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nUseItemCount;
		QuestInfoData.nUseItemCount = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Sets curValue to 1 when nFishingID is 902; Quest104 counts the same id with an increment.
/// </summary>
public class Quest128 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 902)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// bSendSNS flag quest, cleared on start.
/// </summary>
public class Quest129 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.bSendSNS = false;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.bSendSNS)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Adds 1 per check while nFishingID is 901. With a target of 1, the first matching check completes
/// it.
/// </summary>
public class Quest130 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 901)		curValue ++;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Item-use delta quest: each check adds nUseItemCount to curValue and clears it, with a target of
/// 1.
/// </summary>
public class Quest131 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nPurchaseItemID = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nUseItemCount;
		QuestInfoData.nUseItemCount = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Sales delta quest with a target of 5000.
/// </summary>
public class Quest132 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nSalesCoin = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 5000;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nSalesCoin;
		QuestInfoData.nSalesCoin = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Exact purchase-id match on 406, reset to 0 on start.
/// </summary>
public class Quest133 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nPurchaseItemID = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nPurchaseItemID == 406)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Copies nRepairItemBucks like Quest112; any total of 1 or more completes it.
/// </summary>
public class Quest134 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nRepairItemBucks = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue = QuestInfoData.nRepairItemBucks;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Sub-mission delta quest with a target of 2, like Quest123.
/// </summary>
public class Quest135 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nSubMission = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 2;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nSubMission;
		QuestInfoData.nSubMission = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Completes when nFishingID is 903 at a check.
/// </summary>
public class Quest136 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nPurchaseItemID = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 903)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Sales delta quest with the largest target, 10000. For example, sales of 4000, 3000 and 3000
/// across three checks reach exactly 10000.
/// </summary>
public class Quest137 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nSalesCoin = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 10000;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		curValue += QuestInfoData.nSalesCoin;
		QuestInfoData.nSalesCoin = 0;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Needs nUpgradeItemLv to be exactly 4 after QuestStart zeroes it; levels 1 to 3, or 5, leave
/// curValue at 0.
/// </summary>
public class Quest138 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nUpgradeItemLv = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nUpgradeItemLv == 4)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Adds 1 per check while nFishingID is 901, like Quest130; the target is 1.
/// </summary>
public class Quest139 : QuestChecker {
	public override void QuestStart() {
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nFishingID == 901)		curValue ++;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// Exact purchase-id match on 407, reset to 0 on start.
/// </summary>
public class Quest140 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.nPurchaseItemID = 0;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.nPurchaseItemID == 407)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}

/// <summary>
/// bSendSNS flag quest. It clears the flag that Quest102, Quest122 and Quest129 also read.
/// </summary>
public class Quest141 : QuestChecker {
	public override void QuestStart() {
		QuestInfoData.bSendSNS = false;
		questState = QuestInfoData.QuestState.PROGRESS;
		targetValue = 1;
		curValue = 0;
	}
	
	public override bool CheckQuest() {
		if(questState == QuestInfoData.QuestState.NONE)		return false;
		if(questState == QuestInfoData.QuestState.DONE)		return true;
		
		if(QuestInfoData.bSendSNS)	curValue = 1;
		
		return (curValue >= targetValue);
	}
	
	public override void QuestComplete() {
		questState = QuestInfoData.QuestState.DONE;
	}
}
