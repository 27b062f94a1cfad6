/*
 * Drives the map-select screen: it plays the screen music, binds itself to the SelectMapUI view in
 * StartUI, and then runs a per-frame chain of popups in Update. Update works as a gate: each check
 * that returns early holds everything below it until a later frame. The order is open blocking
 * popups, the review prompt, the notice chain, then tutorial and block checks, the special daily
 * popup, the daily bonus, and finally a one-time daily connect check. The review prompt uses three
 * fields together: a time accumulator, a latch that stops further prompts, and a flag that waits
 * for the reward window to close.
 */
using UnityEngine;

public class SelectMapControl : UIControl 
{
	public enum eModeName
	{
		eMode_Normal = 0,
		eMode_EX,
	}

	SelectMapUI selectMapUI = null;

	/// <summary>
	/// Read through MapIndex; nothing in this class assigns it, so it stays -1 unless set
	/// elsewhere.
	/// </summary>
	int currStage = -1;
	int currMode = (int) eModeName.eMode_Normal;

	/// <summary>
	/// Set only in the yes/no branch of ShowReviewPopup; while true, Update does nothing else until
	/// RewardControl closes its window, then records ReViewState 1.
	/// </summary>
	bool bReviewPopup = false;
	/// <summary>
	/// Latches once either review prompt has been shown, so ShowReviewPopup is not called again for
	/// the life of this control.
	/// </summary>
	bool bSelectMapShowReViewPopup = false;
	float fCurTimeReview = 0;

	bool bFishTank = false;
	bool getGift_Item = false;

	public bool checkDailyBonus = false;
	public bool checkNotice = false;
	public AudioSource m_audio;

	public bool GetGift_Item
	{
		get
		{
			return getGift_Item;
		}
		set
		{
			getGift_Item = value;
		}
	}

	public int CURR_MODE
	{
		get
		{
			return currMode;
		}
	}

	public int MapIndex
	{
		get
		{
			return currStage;
		}
	}
	
	public bool IsReviewPopup
	{
		get
		{
			return bReviewPopup;
		}
	}

	void Awake()
	{
		m_audio = GetComponent<AudioSource>();
		m_audio.volume =SettingData.Instance().musicVolume;		
	}
	
	// Use this for initialization
	void Start () 
	{
		m_audio.volume =SettingData.Instance().musicVolume;
		m_audio.Play();
		
		StartUI();

		fCurTimeReview = 0;
		getGift_Item = false;
		
		// Message-count and album-quest checks run only after the base tutorial is finished.
		if( HelpMgr.Instance().IsEndBaseTutorial() )
		{
			RF2UI_Control.instance().facebook_json.CheckMessageCount();
			RF2UI_Control.instance().facebook_json.CheckAlbumQuest();
		}
	}

	void ShowReviewPopup()
	{
		// Time only accrues on frames where Update reaches this call; at 60 fps (about 0.0167 s
		// per frame) that is roughly 108 unblocked frames before 1.8 s is passed.
		if (fCurTimeReview < 1.8f)
		{
			fCurTimeReview += Time.deltaTime;
			return;
		}
		
		if (GlobalData.Instance().ReViewState == 0 && GlobalData.Instance().ReViewShow == true)
		{
			// ReViewShow stays true here, so the prompt is retried on the next frame once the
			// other popup closes.
			if(RF2UI_Control.instance().popup_control.IsPopupShow)
				return;
			
			// Only the general-popup branch sets bReviewPopup, so ReViewState is moved to 1 only
			// after that path; the rate-popup branch just clears ReViewShow and latches.
			if(Support.B_ZENMETOR == false)
			{
				PopupManager.Instance().ShowPopup( PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_YESNO, 55 );
				bReviewPopup = true;			
				GlobalData.Instance().ReViewShow = false;
				bSelectMapShowReViewPopup = true;
			}
			else
			{
				RF2UI_Control.instance().popup_control.ShowRatePopup();			
				GlobalData.Instance().ReViewShow = false;
				bSelectMapShowReViewPopup = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While the general popup or the sell-fish popup is active, the whole update chain is
		// paused, including the review timer.
		if(RF2UI_Control.instance().popup_control.Popup_General_Panel.Root.activeSelf == true)
			return;

		if(RF2UI_Control.instance().popup_control.Popup_SellFish_Panel != null && 
		   RF2UI_Control.instance().popup_control.Popup_SellFish_Panel.Root != null &&
		   RF2UI_Control.instance().popup_control.Popup_SellFish_Panel.Root.activeSelf == true)
			return;

		if (bReviewPopup == true)
		{			
			if (RewardControl.Instance().ShowWindow == false)
			{
				GlobalData.Instance().ReViewState = 1;
				bReviewPopup = false;
			}			
			
			return;
		}
		
		if (bSelectMapShowReViewPopup == false)
			ShowReviewPopup();
		
		if (bFishTank == true)
		{
			bFishTank = false;
		}
		
		// The first notice is requested once; after that, everything below waits until NoticeMgr
		// reports bEndNotice.
		if (checkNotice == false)
		{
			checkNotice = true;
			
			if (NoticeMgr.Instance().bEndNotice == false)
				NoticeMgr.Instance().nextNotice();
		}
		
		if (NoticeMgr.Instance().bEndNotice == false)
			return;
		
		if (HelpMgr.Instance().IsEndBaseTutorial() == false)
			return;
		
		if(RF2UI_Control.instance().m_bBlockCheck == true)
			return;
		
		// The flag is cleared before the prefab is added so it is spawned once, and the return
		// pushes the daily bonus to a later frame.
		if(RF2UI_Control.instance().bShowSpecialDailyPopup == true)
		{
			RF2UI_Control.instance().bShowSpecialDailyPopup = false;
			NGUITools.AddChild(RF2UI_Control.instance().popup_control.PopupPoint.transform.parent.gameObject, 
			                   AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Popup2/","SpecialDailyPopup"));
			return;
		}
		
		// SpecialDaily.Instance is non-null from its Awake until its OnDestroy, so the daily bonus
		// waits until that popup is closed.
		if(SpecialDaily.Instance != null)
			return;
		
		if (RF2UI_Control.instance().getShowDaily() == true && GameMain.Instance().LoadingEnd)
		{	
			// The show flag is cleared before showing, so the daily bonus opens once per request,
			// and only after GameMain reports LoadingEnd.
			RF2UI_Control.instance().setShowDaily(false);
			RF2UI_Control.instance().ShowDailyBonus();
		}
		
		// Public flag; setting it back to false from outside makes the connect check run again.
		if (checkDailyBonus == false)
		{
			checkDailyBonus = true;
			RF2UI_Control.instance().facebook_json.DailyConnectCheck();
		}	
	}

	/// <summary>
	/// Marks the tutorial complete, sends two analytics events with the same tag, then shows a
	/// general OK popup.
	/// </summary>
	public void SetbTutorialGetBucks(bool isGetBucks)
	{
		Support.Tutorial_Complete();
		MonoSingleton<Analytics.Adbrix>.Instance.AdbrixFirstTimeExperience("TUTORIAL_COMPLETED");
		MonoSingleton<Analytics.Adbrix>.Instance.AdbrixRetention("TUTORIAL_COMPLETED");

		RF2UI_Control.instance().popup_control.ShowGeneralPopup(46, RF2UI_Popup_Control.PopupType.PB_OK);
	}

	/// <summary>
	/// Requires uiObject to carry a SelectMapUI; the back-reference is set before
	/// selectMapUI.StartUI so the view can reach this control.
	/// </summary>
	public override void StartUI ()
	{
		selectMapUI = this.uiObject.GetComponent<SelectMapUI>();
		selectMapUI.selectMapControl = this;			
		selectMapUI.StartUI();
	
		HelpMgr.Instance().CheckSelectMapHelp();
		CheckFishTank();
	}

	public override void EndUI ()
	{
		selectMapUI.EndUI();
	}
	
	/// <summary>
	/// Returns true and shows an OK popup when the player's fish tanks hold any fish; StartUI calls
	/// it but ignores the result.
	/// </summary>
	public bool CheckFishTank()
	{
		Player _player = Player.Instance();
		
		if(_player.FishTanks.GetFishCount() == 0)
		{	
			return false;
		}
		else
		{			
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(48, RF2UI_Popup_Control.PopupType.PB_OK);
			return true;
		}
	}
}
