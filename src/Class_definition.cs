/*
 * Declares plain data holders with no game logic. The [Serializable] classes gather NGUI widgets,
 * GameObjects and tweens for one screen each (battle result, fish tank, player info, map select,
 * preparation, buff icons, tension gauge, status) so a MonoBehaviour can expose each group as one
 * inspector foldout. The rest are simple records for tournaments, rankings, album records, prizes
 * and invitable friends, filled through their constructors or fields. Members are public and
 * fields are uninitialized unless shown, so callers must allow for nulls and zeros until something
 * assigns them.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds only references, so every field stays null until assigned in the Unity inspector or by
/// code. The owning component is responsible for checking the groups the existing comments mark as
/// sometimes inactive before it uses them.
/// </summary>
[Serializable]
public class Class_BattleResult_grp
{
    /// <summary>
    /// Unity serializes arrays, so this array's length, and the length of every other array field
    /// here, is whatever was set in the inspector. Nothing in this file fixes a size.
    /// </summary>
    public GameObject[] Result_Panel_grp;

    //alway check activated
    public UIProgressBarNGUI Tank_ProgressBar;
    public GameObject[] goTankIcon;
    public UILabel Level_Value;
    public UILabel Capacity_Value;
    public UISprite sprGradeTank;
    public UISprite sprGradeLimit;
    public GameObject goUpgrade;
    public GameObject goMaxLevel;
    public GameObject Upgrade_btn_coins;
    public GameObject Upgrade_btn_bucks;
    public UILabel Upgrade_Coins_Value;
    public UILabel Upgrade_Bucks_Value;

    //It will activate when you catch Fish
    public UILabel FishName_Label;
    public GameObject NewFish_icon;
    public GameObject NewRecord_icon;
    public UILabel NewFish_Bucks_value;
    public UILabel NewRecord_Coins_value;
    public GameObject FishPoint;
    public UILabel BestWeight_value;
    public UILabel Weight_value;
    public UILabel Weight_lbs_label;
    public GameObject[] Grade_grp;

    //It will activate when you catch Item
    public UILabel CatchItem_Label;
    public UILabel CatchItem_Info_Label;
    public GameObject GO_Get_Sprite;
    public UILabel Get_Buck_value;
    public GameObject CatchItem_FishPoint;
    public GameObject CleanSea_Sprite;
    public UILabel CleanSea_Coin_Value;
    /// <summary>
    /// Two separate tween components, one typed for the fish result and one for the item result,
    /// matching the fish and item sections above.
    /// </summary>
    public iTween_Result_Fish iTween_Result_fish;
    public iTween_Result iTween_Result_item;

    //alway check activated
    public UILabel Exp_Value;
    public UILabel Time_Value;

    public UISprite Exp_Bar;
    public UILabel Exp_Lv;

    public GameObject[] HighScore_grp;
    public GameObject HighScore_Root;
    public GameObject HighScore_Grid;
    public GameObject[] brag_grp;
    public UILabel brag_fPoint_text;
    public Transform Exp_sprite;

    //alway check activated
    public UILabel ErrorMsg_Label;
    public UISprite Tournament_Rank;

    //alway check activated
    public GameObject AD_FreeBucks_btn;
    public GameObject Replay_watch_btn;
    public GameObject Aqua_btn;
    public UISprite sprAquaGrade;
    public UILabel Price_Label;
    public UISprite Result_BG;
    public GameObject FrontPanel;
    public Transform TrReleaseBtn;
    public GameObject BlockCollider;

    public GameObject GoWorldRank;
    public UILabel World_Rank;
    public GameObject World_Rank_up;
    public GameObject World_Rank_down;


}

/// <summary>
/// Same pattern as the battle result group for the fish tank screen. Upgrade and gauge widgets come
/// first, then the recent-history widgets for the last fish shown.
/// </summary>
[Serializable]
public class Class_FishTank_grp
{
    // UI all
    public UIProgressBarNGUI   ProgressBar;
    public GameObject[]       goFishTank;
    public UISprite            sprGradeLimit;
    public UISprite            sprNextGradeLimit;
    public UISprite            sprGradeCurrent;
    public UISprite            sprGradeBest;
    public UISprite            sprGradeTank;

    public GameObject          goMaxUpgrade;
    public GameObject          goUpgradeInfo;
    public GameObject 		   goMaxUgradeBg;
    public GameObject 		   goNotMaxUpgradeBg;
    public UILabel             Gauge_value;
    public UILabel             Level_Value;
    public UILabel             Capacity_Value;
    public UILabel             Capacity_Next_Value;
    /// <summary>
    /// Field names differ slightly between groups (Upgrade_btn_conis here, Upgrade_btn_coins in the
    /// result group). Code and serialized inspector data refer to them by these exact names.
    /// </summary>
    public GameObject          Upgrade_btn_conis;
    public GameObject          Upgrade_btn_bucks;
    public UILabel             Upgrade_Coins_Value;
    public UILabel             Upgrade_Bucks_Value;

    // RecentHistory all
    public UILabel             FishName_Label;
    public UILabel             Index_value;
    public UILabel             Weight_Value;
    public UILabel             BestWeight_Value;
    public UILabel             Price_value;
    public GameObject          FishPoint;
    public GameObject          BigFish_icon;
    public GameObject          RareFish_icon;

    public GameObject		   ToAquaBtn;
    public GameObject		   goToAqua;
}

/// <summary>
/// Widget references for the player info panel. Trophy_grp is an array sized in the inspector, and
/// the rest are single labels and one sprite.
/// </summary>
[System.Serializable]
public class Class_PlayerInfo_grp
{
    public GameObject[]        Trophy_grp;

    public UILabel             Rank_Label;
    public UILabel             RankLV_Label;
    public UILabel             playerSTR;
    public UILabel             playerTEN;
    public UILabel             playerName;
    public UISprite            Player_Exp_bar;
    public UILabel             EXP_Value;
    public UILabel             TotalEXP_Value;
}

/// <summary>
/// Normal and Ex map widgets are kept in separate parallel-named arrays. Each array, including the
/// position, scale and color tween arrays, gets its own length from the inspector, so indexes
/// across them line up only if they were set up that way.
/// </summary>
[System.Serializable]
public class Class_SelectMap_grp
{
    public GameObject[]        Nor_Map;
    public GameObject[]        Ex_Map;

    public UISprite[]          Nor_gauge_bar;
    public UILabel[]           Nor_Complete_Label;
    public UILabel[]           Nor_Rank_Label;

    public UISprite[]          Ex_gague_bar;
    public UILabel[]           Ex_Complete_Label;
    public UILabel[]           Ex_Rank_Label;

    public ParticleSystem      ModeChange_Particle;
    public TweenPosition[]     ModeChange_NorMap_TP;
    public TweenPosition[]     ModeChange_ExMap_TP;

    public TweenScale[]        ModeChange_NorMap_TS;
    public TweenScale[]        ModeChange_ExMap_TS;

    public TweenColor[]        ModeChange_NorMap_TC;
    public TweenColor[]        ModeChange_ExMap_TC;

    public GameObject          UnlockRank_grp;
    public UILabel             UnlockRank_Label;
    public UISprite	   	UnlockRank_Sprite;



}

/// <summary>
/// Holds a single array of map objects, with no per-map labels or tweens like the group above.
/// </summary>
[System.Serializable]
public class Class_SelectMap_grp_new
{
	public GameObject[]        Map;
}

/*
 * 새로 보강된 낚시 준비 그룹
 * 
 */
 
[System.Serializable]
public class Class_Prepare_grp
{
	/// <summary>
	/// Keeps both the start-fishing button object and a direct PrepareWindow component reference,
	/// so callers can reach the window without a GetComponent lookup.
	/// </summary>
	public GameObject          go_btn_gofishing;
	public PrepareWindow		m_PrepareWindow;
}




/// <summary>
/// Plus buttons and enable sprites for the buff icons. Only the auto reel item has a count label
/// and an effect object here.
/// </summary>
[System.Serializable]
public class Class_Bufficon_grp
{
    public GameObject   Btn_AutoReelHook_Plus;
    public GameObject   Btn_Preomone_Plus;
    public GameObject	Btn_Lucky7_Plus;

    public UILabel      Lable_AutoReelHook_EA;
    public UISprite     Sprite_AutoReelHook_enable;
    public UISprite     Sprite_Preomone_enable;
    public UISprite 	Sprite_Lucky7_enable;

    public GameObject   AutoReel_Effect;

}

/// <summary>
/// Widgets shown during a fight, including gauge sprites, distance labels, help focus objects, the
/// quick item slot and fever and set-the-hook controls. The two tweens at the end drive the
/// set-the-hook drag hint.
/// </summary>
[System.Serializable]
public class Class_TensionGauge_grp
{
    public UISprite     Tension_gauge;
    public UISprite     Tension_bar;
    public GameObject   Tansion_redCircel;


    public GameObject[] FishGarde_grp;

    public UILabel      Lable_Ft;
    public UILabel      Lable_FishName;
    public UILabel      Lable_Limit_Ft;
    public TweenColor   Limit_TweenColor;

    public GameObject   Meter_grp;
    public UILabel      Label_Meter_Ft;

    public UILabel		Label_NotEnough;

    public GameObject	Tension_warning;
    public CrazyIndicate crazyIndicator;

    public GameObject	HelpFocus;
    public GameObject  HelpFocus_Tension;
    public GameObject  HelpFocus_Fever;

    public BattleQuickItem QuickItemSlot;

    public UISprite[]   SprIndicateFish;

    public GameObject   GoSetTheHookBar;
    public GameObject    FeverSlider;
    public GameObject go_fever_charge;
    public GameObject go_fever_drag;

    public TweenPosition twp_SetTheHook_drag;
    public TweenAlpha twa_SetTheHook_drag;
}

/// <summary>
/// Not marked [Serializable], so Unity does not save it with a component, and instances only exist
/// when code creates them. isInvite starts false and Facebook_profile starts null, separately from
/// the Pic_Url string.
/// </summary>
public class InvitableFriends
{
    public string name;
    public string InviteToken;
    public string Pic_Url;
    public bool   isInvite;
    public Texture Facebook_profile;
}

/// <summary>
/// Not serializable by Unity. Every field has an initializer, and the parameterless constructor
/// sets the same zero and false values again.
/// </summary>
public class TournamentData {
    public int tIndex = 0;
    public int tMap = 0;
    public int tFIsh = 0;
    public int tType = 0;
    public int tStTime = 0;
    public int tEndTime = 0;
    /// <summary>
    /// The only auto-property in the class rather than a field. Both constructors set it to false,
    /// so it becomes true only when code assigns it later.
    /// </summary>
    public bool tIsOpen {get;set;}
    public int myRanking = 0;
    public float myScore = 0;
    public bool tIsResult = false;

    public TournamentData()
    {
        tIndex = 0;
        tMap = 0;
        tFIsh = 0;
        tType = 0;
        tStTime = 0;
        tEndTime = 0;
        tIsOpen = false;
        myRanking = 0;
        myScore = 0;
        tIsResult = false;
    }

    /// <summary>
    /// Takes the schedule and result flag but not ranking, score or open state. A new instance
    /// therefore always starts with myRanking 0, myScore 0 and tIsOpen false.
    /// </summary>
    public TournamentData(int index, int map, int fish, int type, int sttime, int endtime, bool isResult)
    {
        tIndex = index;
        tMap = map;
        tFIsh = fish;
        tType = type;
        tStTime = sttime;
        tEndTime = endtime;
        tIsOpen = false;
        myRanking = 0;
        myScore = 0;
        tIsResult = isResult;
    }
}

/// <summary>
/// The parameterless constructor sets both strings to string.Empty rather than leaving them null.
/// </summary>
public class RankData{
    public string userName;
    public string country;
    public int userLv;
    public float score;

    public RankData()
    {
        userName = string.Empty; userLv = 0; score = 0;country = string.Empty;
    }

    /// <summary>
    /// The parameter order (name, level, score, country code) differs from the field order, where
    /// country comes second, so positional calls must follow this signature.
    /// </summary>
    public RankData(string name, int lv, float s, string ccode)
    {
        userName = name; userLv = lv; score = s;country = ccode;
    }
}

/// <summary>
/// rankList is created with the object, so it starts empty rather than null. The list itself can
/// still be replaced, since the field is public and not readonly.
/// </summary>
public class TournamentRankData{
    public int myRanking = 0;
    public float myScore = 0;
    public System.Collections.Generic.List<RankData> rankList = new System.Collections.Generic.List<RankData>();
}

public class AlbumRankingData {
    public long   userid = 0;
    public string firstname = string.Empty;
    public float  fishrecord = 0;
    /// <summary>
    /// Both defaults are -1, the string "-1" for so_userid and the int -1 for soType. The full
    /// constructor overwrites them with whatever it is given.
    /// </summary>
    public string so_userid = "-1";
    public int    soType = -1;


    public AlbumRankingData()
    {
        userid = 0;
        firstname = string.Empty;
        fishrecord = 0;
        so_userid = "-1";
        soType = -1;
    }

    public AlbumRankingData(long uId, string uName, float record, string mSo_userid, int mSotype)
    {
        userid = uId;
        firstname = uName;
        fishrecord = record;
        so_userid = mSo_userid;
        soType = mSotype;
    }
}

/// <summary>
/// The second constructor takes rank, reward id and reward amount in that order. The parameterless
/// one leaves all three at 0.
/// </summary>
public class TournamentPrizeData
{
    public int rRank = 0;
    public int rewardId = 0;
    public int rReward = 0;

    public TournamentPrizeData()
    {
        rRank = 0;
        rewardId = 0;
        rReward = 0;
    }
    public TournamentPrizeData(int rank, int rid, int reward)
    {
        rRank = rank;
        rewardId = rid;
        rReward = reward;
    }
}

/// <summary>
/// Status widgets: a root object, an array of SP label objects and three labels.
/// </summary>
[System.Serializable]
public class Class_Satus_grp
{
    public GameObject      root;
    public GameObject[]    SPLabel;
    public UILabel         TPLabel;
    public UILabel         S1Label;
    public UILabel         S2Label;
}
