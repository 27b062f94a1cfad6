/*
 * Plays the logo splash. A coroutine fades the logo sprite in and out and fades an overlay to
 * opaque. It then waits each frame until the Facebook-ready flag is true and the pause flag is
 * clear, and then loads scene 1. Application resume on mobile clears the pause flag.
 */
using UnityEngine;
using System.Collections;

public class csLogoPlayer : MonoBehaviour
{
	bool isPlayMoveMelvavik;
	bool m_bIsInitFB;
	bool m_bIsUseOBB;

	string expPath;
	string logtxt;
	bool alreadyLogged;
	bool downloadStarted;

	
	public UISprite m_SpriteLogo;
	public UISprite m_SpriteGalnora;
	public UISprite m_SprFadeOut;

	// Use this for initialization
	void Start()
	{
		// Stores 0 under FIRST_START in encrypted prefs before the fades begin.
		EncryptedPlayerPrefs.SetInt("FIRST_START",0);
		StartCoroutine(FadeInOut());
	}

	void CallFBInit()
	{
		Support.InitFacebook(OnInitComplete);
	}

	void OnInitComplete()
	{
		Support.IsLoginFB = FB.IsLoggedIn;
		// Writes the initialized state into the same flag that the splash wait loop polls.
		m_bIsInitFB = FB.IsInitialized;
	}

	IEnumerator FadeInOut()
	{
		// Starts as true, so the wait loop passes unless OnInitComplete has set it to false.
		m_bIsInitFB = true;
		isPlayMoveMelvavik = false;
		// The timed fades take about 2.9 s before polling begins.
		yield return new WaitForSeconds(0.2f);
		TweenAlpha.Begin( m_SpriteGalnora.gameObject , 0.5f,1f);
		yield return new WaitForSeconds(1.2f);
		TweenAlpha.Begin( m_SpriteGalnora.gameObject , 0.4f,0);
		yield return new WaitForSeconds(0.5f);
		TweenAlpha.Begin( m_SprFadeOut.gameObject , 0.4f , 1f );
		yield return new WaitForSeconds(0.5f);

		// Runs at least one frame, then repeats until both conditions allow.
		do
			yield return null;
		while( m_bIsInitFB == false || isPlayMoveMelvavik == true);
	
		nextScene ();
	}

	void nextScene()
	{
		// The OSX editor skips Support.InitSupport and loads scene 1 directly.
		if(Application.platform == RuntimePlatform.OSXEditor ) 
		{
			Application.LoadLevel(1);
		}
		else
		{
			Support.InitSupport();
			// On other platforms, scene 1 is loaded only when m_bIsUseOBB is false.
			if(m_bIsUseOBB == false)
			{	
				Application.LoadLevel(1);
			}
		}

	}

	void OnApplicationPause(bool bPause)
	{
		Debug.Log("csLogoPlayer Pause:" + bPause);
		

		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
		{
			// On iOS and Android, resuming clears the pause flag, which lets the splash wait loop
			// finish.
			if( bPause == false && isPlayMoveMelvavik == true)
			{
				isPlayMoveMelvavik = false;
			}
		}
	}
}
