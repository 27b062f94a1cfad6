/*
 * Holds the scene references for each popup window in an NGUI interface. Most classes pair a Root
 * object with a TweenScale that animates the panel, plus the labels, sprites and button groups
 * that the popup fills in. None of these classes has behaviour. They are marked Serializable, so
 * Unity shows their public fields in the inspector of any component that declares them, and the
 * references are wired there. Until then they are null. Class_QuestShowLIst is the exception: it
 * is a small value record built through its constructor, and Unity does not serialize it.
 */
using UnityEngine;
using System;

//Popup UI
#region Fishing Popup
[System.Serializable]
public class Class_Popup_General_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	public UILabel		text_Label;
	/// <summary>
	/// Element order follows the inspector list, so any code that picks a button by index depends
	/// on that order.
	/// </summary>
	public GameObject[]	btn_grp;
	
	
	/// <summary>
	/// This group and the fields below belong to a second layout of the same popup, used for buying
	/// several units at once.
	/// </summary>
	public GameObject			Multiple_purchase_grp;			//Multiple_purchase_grp
	public GameObject[]			Multiple_purchase_Sprite_grp;
	public UILabel				text_Label2;
	public UILabel				text_Label2_EA;
	public UILabel				text_Label2_Price;
	/// <summary>
	/// Unlike the other fields, these three hold data rather than scene references. Because they
	/// are public in a Serializable class, any value typed into the inspector is saved and becomes
	/// their starting value.
	/// </summary>
	public int 					Multiple_BuyCount;
	public int 					Multiple_BuyCost;
	public bool					isCoin;
}

//tournement reward
[System.Serializable]
public class Class_Popup_TournementReward_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
}

//tournement Ranking
[System.Serializable]
public class Class_Popup_TournementRanking_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
}

[System.Serializable]
public class Class_Popup_Rate_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	public UILabel		text_Label;
}	//class Class_Popup_Rate_Panel	: End

[System.Serializable]
public class Class_Popup_AutoReleaser_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;
}	//class Class_Popup_AutoReleaser_Panel	: End

/// <summary>
/// This panel carries two currency sprites and two value labels side by side, along with an
/// animation object and its iTween_FishTankUpgrade component.
/// </summary>
[System.Serializable]
public class Class_Popup_Upgrade_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public GameObject	Bucks_Sprite_gob;
	public GameObject	Coins_Sprite_gob;
	public UILabel		Bucks_value;
	public UILabel		Coins_value;
	
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;
	public UILabel		text_Label_3;
	
	
	public GameObject	Upgade_ani;
	public iTween_FishTankUpgrade	m_iTween_FishTankUpgrade;
	

	public GameObject[]	grade_icon_grp;
	
	
	public GameObject[]	fishTank_grp;
}	//public class Class_Popup_Upgrade_Panel: End




[System.Serializable]
public class Class_Popup_DailyGift_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public UILabel		Title_Label;
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;
	
	/// <summary>
	/// Reward_grp and Reward_Value are separate arrays. Nothing here ties their lengths together,
	/// so matching sizes depend only on how they are filled in the inspector.
	/// </summary>
	public GameObject[]	Reward_grp;
	public UILabel[]		Reward_Value;
	
	
	
}	//public class  Class_Popup_DailyGift_Panel: End


[System.Serializable]
public class Class_Popup_Present_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	/// <summary>
	/// This panel has a second pair of tweens, for a flat circle sprite, besides the panel's own
	/// scale tween.
	/// </summary>
	public TweenAlpha	Tween_alpha_FlatCircle_Sprite;
	public TweenScale	Tween_scale_FlatCircle_Sprite;
	
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;
	public UILabel		text_Label_3;

	public GameObject[]	Reward_grp;
	public UILabel[]	Reward_Value;
	
	
	
}	//public class  Class_Popup_Present_Panel: End



[System.Serializable]
public class Class_Popup_NewQuest_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;

	public GameObject[]	QuestIcon_grp;
	
}	//public class  Class_Popup_NewQuest_Panel: End


[System.Serializable]
public class Class_Popup_QuestClear_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;

	public GameObject[]	QuestIcon_grp;
	public GameObject	Go_CheckStamp_Sprite;	
}	//public class Class_Popup_QuestClear_Panel: End


/// <summary>
/// Unlike most panels here, it declares no TweenScale field.
/// </summary>
[System.Serializable]
public class Class_Popup_RankUp_Panel
{
	public GameObject	Root;						// Root GUI
	public UILabel		text_Label_1;

	public GameObject[]	Reward_grp;
	public UILabel[]	Reward_Value;
	public UILabel		Rank_Label;
	public UILabel		RankLV_Label;
	public GameObject[]	Trophy_grp;
	
	/// <summary>
	/// The lower-rank and higher-rank objects each have their own rank labels and trophy array, so
	/// the two ranks can be shown at once.
	/// </summary>
	public GameObject	Trophy_lowerRank;
	public GameObject	Trophy_higherRank;
	public UILabel		Rank_higher_Label;
	public UILabel		RankLV_higher_Label;
	public GameObject[]	Trophy_grp_higher;
	
	/// <summary>
	/// These two objects are paired with the value labels below, which show the added limit and the
	/// added energy.
	/// </summary>
	public GameObject	goAddLimit;
	public GameObject	goAddEnergy;
	
	public UILabel labAddLimitValue;
	public UILabel labAddEnergyValue;
	public UILabel labEnergyValue;
}

[System.Serializable]
public class Class_Popup_NewMap_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public UILabel		text_Label_1;
	public GameObject[]	NorMap;
	public GameObject[]	ExMap;
	
}


[System.Serializable]
public class Class_Popup_NewItem_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public UILabel		text_Label_1;
	public UILabel[]		itemName_Label;
	
}

[System.Serializable]
public class Class_Popup_EXmission_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;
}


[System.Serializable]
public class Class_Popup_EXmissionClear_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	/// <summary>
	/// This layout matches Class_Popup_SubMissionClear_Panel field for field, but the two are
	/// distinct types, so an inspector assignment on one does not carry over to the other.
	/// </summary>
	public TweenAlpha	Tween_alpha_FlatCircle_Sprite;
	public TweenScale	Tween_scale_FlatCircle_Sprite;
	
	public GameObject	Go_CheckStamp_Sprite;
	
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;
	public UILabel		text_Reward_Label;

	public GameObject[]	Reward_grp;
	public UILabel[]	Reward_Value;
	
	
}


[System.Serializable]
public class Class_Popup_SubMission_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;
}

[System.Serializable]
public class Class_Popup_SubMissionClear_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public TweenAlpha	Tween_alpha_FlatCircle_Sprite;
	public TweenScale	Tween_scale_FlatCircle_Sprite;
	
	public GameObject	Go_CheckStamp_Sprite;
	
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;
	public UILabel		text_Reward_Label;

	public GameObject[]	Reward_grp;
	public UILabel[]	Reward_Value;
	
	
}




[System.Serializable]
public class Class_Popup_SellFish_Panel
{
	public GameObject	Root;					// Root GUI
	public TweenScale	Tween_scale_panel;

	public UILabel[]	text_Label;
	public GameObject[]	btn_grp;		// Buck:No	Buck:Yes
	
}	//class Class_Popup_SellFish_Panel	: End






[System.Serializable]
public class Class_Popup_Setting_Pad_Panel
{
	public GameObject 	Root;					// Root GUI
	public TweenScale	Tween_scale_panel;
	
	/// <summary>
	/// This is an array of sliders. The count and order come from the inspector, not from this
	/// class.
	/// </summary>
	public UISliderNGUI[]		SoundControl;
	public UIToggle 			OnOff_btn_toggle2;
	public GameObject			Go_Language_Label;
	public UISprite 			BaseWindow_prite;
	public Transform[]			Setting_UI_Grp;
	/// <summary>
	/// These are two separate objects for the sign-out control, rather than one toggle.
	/// </summary>
	public GameObject			Google_SignOut_On;
	public GameObject			Google_SignOut_OFF;
}	//class Class_Popup_Setting_Pad_Panel	: End


[System.Serializable]
public class Class_Popup_QuestInfo_Panel
{
	public GameObject	Root			;						// Root GUI
	public TweenScale	Tween_scale_panel;		

	/// <summary>
	/// The three star icon groups are separate arrays, one for each quest row, and each can have a
	/// different length.
	/// </summary>
	public GameObject[]	QuestStarIcon_grp_1;
	public GameObject[]	QuestStarIcon_grp_2;
	public GameObject[]	QuestStarIcon_grp_3;
	
	public UILabel[]	Quest_Label;
	public UILabel[]	Quest_index_Label;
	
	public GameObject[]	SubOrExMission_grp;
	/// <summary>
	/// Holds text for either the sub or the Ex mission, shown through SubOrExMission_grp.
	/// </summary>
	public UILabel[]	Quest_Label_SubOrEx; //sub , Ex 

	public GameObject[]	QuestComplete_grp;
}	//public class Class_Popup_QuestInfo_Panel : End



[System.Serializable]
public class Class_Popup_Pause_Panel
{
	public GameObject 	Root			;					// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public UILabel[]	CoinBucks_Label	;
}	//class  Class_Popup_Pause_panel: End


[System.Serializable]
public class Class_Popup_QuestMissionContent_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
	public UILabel		text_Label_1;
	public UILabel		text_Label_2;

	public GameObject[]	QuestIcon_grp;
}
/// <summary>
/// This holder and the one below keep only a Root reference, with no tween or labels.
/// </summary>
[System.Serializable]
public class Class_Popup_030_Queset_Panel
{
	public GameObject	Root;						// Root GUI
}

[System.Serializable]
public class Class_Popup_googlePlay
{
	public GameObject	Root;						// Root GUI
}
/// <summary>
/// This class has no Serializable attribute and uses properties rather than fields, so Unity does
/// not show or save it in the inspector. Instances exist only when code constructs them.
/// </summary>
public class Class_QuestShowLIst
{
	/// <summary>
	/// Copies the three arguments straight into the properties, with no checks, so any int,
	/// including negative values, is kept as given.
	/// </summary>
	public Class_QuestShowLIst(int GetShowKind, int GetMapIndex, int GetmapMode )
	{
		showKind 	= GetShowKind;
		m_mapIndex 	= GetMapIndex;
		m_mapMode 	= GetmapMode;
		
	}
	/// <summary>
	/// The setters are public, so callers can change any value after construction.
	/// </summary>
	public int showKind			{ get;set;}
	public int m_mapIndex		{ get;set;}
	public int m_mapMode		{ get;set;}
}	//public class Class_QuestShowLIst: End
#endregion


#region Win
[System.Serializable]
public class Class_Popup_Replay_Panel
{
	public GameObject	Root;						// Root GUI
	/// <summary>
	/// Holds a Texture2D asset alongside the UITexture widget that displays an image. Nothing in
	/// this class copies one into the other.
	/// </summary>
	public Texture2D ThumbnailTexture;
	public UITexture Thumbnail;
	public UILabel labOnOff;
}
#endregion

[System.Serializable]
public class Class_Popup_LureRecover_Panel
{
	public GameObject	Root;						// Root GUI
	public TweenScale	Tween_scale_panel;
	
    /// <summary>
    /// The lure's name, grade and option each get their own label.
    /// </summary>
    public UILabel labLureName;
    public UILabel labLureGrade;
    public UILabel labLureOption;
    /// <summary>
    /// labPriceOrg and labPriceRecover are two separate price labels, so each price has its own
    /// widget.
    /// </summary>
    public UILabel labPriceOrg;
    public UILabel labPriceRecover;
	/// <summary>
	/// As in the other panels, the button order follows the inspector list.
	/// </summary>
	public GameObject[]	btn_grp;
}	//class Class_Popup_LureRecover_Panel	: End
