/*
 * Splash logo: it starts Facebook SDK init, fades the logo in over m_fDuration, waits for both
 * that duration and the init callback, then loads scene 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class csLogo : MonoBehaviour {

	private bool m_bIsUseOBB = false;
	private bool alreadyLogged = false;
	private bool downloadStarted = false;
	
	public UISprite m_SpriteLogo = null;
	public float m_fDuration = 1.5f;
	
	string expPath = null;
	string logtxt = null;

	bool m_bIsInitFB = false;

	void Start()
	{	
		StartCoroutine(FadeInOut());
	}
	
	void CallFBInit()
	{
		FB.Init(OnInitComplete);
	}
	
	private void OnInitComplete()
	{
		Debug.Log ("----------- FB Init Complete ----------------------");
		Debug.Log ("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		Support.IsLoginFB = FB.IsLoggedIn;
		
		m_bIsInitFB = true;
	}
	
	IEnumerator FadeInOut()
	{
		CallFBInit();

		TweenAlpha.Begin(m_SpriteLogo.gameObject,m_fDuration, 1f);

		yield return new WaitForSeconds(m_fDuration);
		
		do
		{
			// Yields at least one frame, even if init has already completed during the fade.
			yield return null;
		} while (m_bIsInitFB == false);

		nextScene();
	}

	void nextScene()
	{
		// In the macOS editor, Support.InitSupport is skipped.
		if (Application.platform == RuntimePlatform.OSXEditor)
		{
			Application.LoadLevel(1);
			Support.StartIndicator();
		}
		else
		{	
			Support.InitSupport();

			// When m_bIsUseOBB is true, this method loads no scene.
			if (m_bIsUseOBB == false)
			{
				Application.LoadLevel(1);
				Support.StartIndicator();
			}
		}
	}
}
