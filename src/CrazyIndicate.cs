/*
 * Runs the crazy indicator's block window. StartCrazy shows the crazy object at once for a
 * negative player rank; otherwise it shows a full gauge. FinishScaleGauge starts a short
 * countdown, and CancelCrazy can block during it. Update drains the gauge and, if nothing blocked,
 * switches to the crazy object. GetState reports the outcome once FinishScaleCrazy or
 * FinishCancelDone has run.
 */
using UnityEngine;

public class CrazyIndicate : MonoBehaviour
{
	private const float CRAZY_INPUT_TIME = 0.3f;	// 입력판정 최종 시간

	public GameObject goCrazy;
	public GameObject goCrazyGauge;
	public GameObject goCrazyBlock;
	public UISprite sprGauge;
	
	private bool bTimer;
	private float fWaitTime;
	private float fWaitFullTime;

	/// <summary>
	/// Set by CancelCrazy so that Update does not show the crazy object when the countdown runs
	/// out.
	/// </summary>
	private bool m_bCancelCrazy;
	private bool m_bDoneCrazy;
	private bool m_bDoneCancel;

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( bTimer )
		{
			float fDelta = Time.deltaTime;
			// The countdown pauses while help talk 16 is playing, so the input window does not
			// shrink during that talk.
			if( !HelpMgr.Instance().CheckPlayingTalk(16) )
				fWaitTime -= fDelta;
			// On expiry the timer stops and the remaining time is clamped to 0, so the final fill
			// written below is exactly 0.
			if( fWaitTime <= 0 )
			{
				bTimer = false;
				fWaitTime = 0.0f;
				if( !m_bCancelCrazy )
				{
					goCrazy.SetActive(true);
					goCrazyGauge.SetActive(false);
					BattleUI.Instance().BlockCrazy_indicator.SetActive(false);
				}
			}

			// For example, 0.25 s left of 0.5 s gives a fill of 0.5. bTimer is only set by
			// FinishScaleGauge, so fWaitFullTime is at least 0.3 here.
			sprGauge.fillAmount = fWaitTime / fWaitFullTime;
		}
	}

	public void HideCrazy()
	{
		goCrazy.SetActive(false);
		goCrazyBlock.SetActive(false);
		goCrazyGauge.SetActive(false);
		bTimer = false;
	}

	public void ShowBlockCrazy( bool isActive )
	{
		int childCount = goCrazyBlock.transform.childCount;
		goCrazyBlock.SetActive( isActive );
		// Sets each direct child as well as the root, but not deeper descendants.
		for( int i = 0; i < childCount; ++i )
			goCrazyBlock.transform.GetChild(i).gameObject.SetActive( isActive );
	}

	public void StartCrazy()
	{
		m_bDoneCrazy = false;
		m_bCancelCrazy = false;
		m_bDoneCancel = false;	
		// A negative rank skips the gauge and block stage entirely.
		if (Player.Instance().Rank < 0)
		{		
			goCrazy.SetActive(true);
			goCrazyBlock.SetActive(false);
			goCrazyGauge.SetActive(false);
		}
		else
		{
			goCrazyGauge.SetActive(true);
			goCrazy.SetActive(false);
			goCrazyBlock.SetActive(false);
			sprGauge.fillAmount = 1.0f;
			bTimer = false;
		}
	}
	
	public void FinishScaleCrazy()
	{
		m_bDoneCrazy = true;
	}
	
	public void FinishScaleGauge()
	{
		bTimer = true;
		fWaitTime = CRAZY_INPUT_TIME;
		// Fish below level 2 get 0.5 s instead of 0.3 s to block.
		if( (int)GameData.Instance().fishData.level < 2 )
			fWaitTime += 0.2f;
		fWaitFullTime = fWaitTime;
		BattleUI.Instance().BlockCrazy_indicator.SetActive(true);
		HelpMgr.Instance().StartTalk(16);
	}
	
	public void FinishCancelDone()
	{
		m_bDoneCancel = true;
		HideCrazy();
	}

	public void CancelCrazy()
	{
		// Works only while the countdown is running for a non-negative rank. The indicator is
		// hidden even when the crazy object is already showing.
		if( Player.Instance().Rank >= 0 && bTimer )
		{
			if( !goCrazy.activeSelf )	// 이미 크레이지로 넘어가버렸으면 무시
			{
				bTimer = false;
				m_bCancelCrazy = true;
				goCrazyGauge.SetActive(false);
				goCrazyBlock.SetActive(true);
				SoundManager.Instance().PlaySndOne( SoundManager.eSoundIndex.BlockCrazy, 1.0f );
				SetTheHookMgr.Instance().CreateBlockCrazyFever( goCrazyBlock.transform );
				if( HelpMgr.Instance().CheckPlayingTalk(16) )
					HelpMgr.Instance().NextTalk();
			}
			BattleUI.Instance().BlockCrazy_indicator.SetActive(false);
		}
	}
	
	public int GetState()
	{
		// A finished crazy takes precedence over a finished cancel if both flags are set.
		if( m_bDoneCrazy )	return 2;
		if( m_bDoneCancel )	return 1;
		return 0;
	}
	
	public bool IsWaitBlockInput()
	{
		return bTimer;
	}

}
