/*
 * Routes the game's platform-service requests to the right backend by checking
 * Application.platform on every call. The services covered are the busy indicator, in-app
 * purchases, Google Play Games or Game Center sign-in, leaderboards and achievements, web pages,
 * local alarms, Facebook and NowPlay. On Android most calls go through the static AndroidJavaClass
 * in jc, and on iOS they go to the underscore-prefixed static methods. Editors and other platforms
 * get fixed fallback values. InitSupport must run first, because it creates the single instance in
 * ins and binds jc, and the Android paths dereference both. Shared static state includes the
 * indicator flag and the cached phone number, and the instance in ins holds the Google Play login
 * state that is also saved to PlayerPrefs under GPGS_FIRST.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using GooglePlayGames;
using Facebook;

public class Support
{
	private const string GPGS_STATE = "GPGSSTATE";
	/// <summary>
	/// PlayerPrefs key that receives gpgsLoginCancle after each sign-in attempt handled by
	/// OnConnected, and receives 1 on GooglePlaySignOut.
	/// </summary>
	private const string GPGS_FIRST = "GPGSFIRST";

	/// <summary>
	/// Bound only by InitSupport and only on Android, so it stays null on every other platform.
	/// Each Android branch that calls it depends on InitSupport having run.
	/// </summary>
	static AndroidJavaClass jc;
	/// <summary>
	/// Created lazily by InitSupport and then reused. It carries the Google Play login fields and
	/// supplies the default OnConnected callback for ConnectGameCenter.
	/// </summary>
	static Support ins;

	public static bool IsLoginFB = false;

	/// <summary>
	/// Keeps starts and stops balanced: StartIndicator forwards only while this is false, and
	/// StopIndicator only while it is true.
	/// </summary>
	static bool bStartIndicator = false;
	/// <summary>
	/// Cache filled only on Android. In editors GetPhoneNumber returns "-1" without caching, and on
	/// other players it stays null and is returned as null.
	/// </summary>
	static string phoneNumber;

	/// <summary>
	/// 0 means no attempt yet or signed out, 1 means the last sign-in succeeded, and 2 means it
	/// failed. IsGPGSConnect returns this value on Android.
	/// </summary>
	private int gpgsLoginState = 0;
	/// <summary>
	/// 1 after a failed sign-in and 0 after a successful one. OnConnected writes it to PlayerPrefs
	/// under GPGS_FIRST.
	/// </summary>
	private int gpgsLoginCancle = 0;

	public static void Log(string log, bool enable, bool debugonly)
	{
		if (enable == false)
			return;
	}

	static string androidClassName = "kr.co.galnora.StoryOfSea.UnityPlayerNativeActivity";

	public static bool B_ZENMETOR = true;
	public static bool B_GLU = true;

	/// <summary>
	/// Repeated calls keep the same instance in ins. On Android every call runs
	/// PlayGamesPlatform.Activate again, which makes Play Games the Social.Active platform that
	/// GooglePlaySignOut casts to, and it also rebinds jc.
	/// </summary>
	public static void InitSupport()
	{
		if (ins == null)
		{
			ins = new Support();
		}

		if(Application.platform == RuntimePlatform.Android)
		{
			GooglePlayGames.PlayGamesPlatform.Activate();

			jc = new AndroidJavaClass(androidClassName);
		}
	}

	public void InitSupportResult( string result )
	{
	}

	/// <summary>
	/// The underscore-prefixed statics are the iOS-side entry points that the public wrappers call.
	/// As written here their bodies are empty or return fixed values (true, 0, null or
	/// string.Empty), and those values are what the wrappers hand back on iOS.
	/// </summary>
	static void _StartIndicator()
	{
	}

	static void _StopIndicator()
	{
	}

	static void _RequestItem()
	{
	}
	static void _PurchaseItem( int item )
	{
	}
	static void _EndPurchase()
	{
	}
	static bool _IsRequest()
	{
		return true;
	}
	static int _GetPurchaseState()
	{
		return 0;
	}
	static string _GetPurchaseData()
	{
		return null;
	}
	static int _GetNetState()
	{
		return 0;
	}

	static void _ConnectGameCenter()
	{
	}
	static bool _IsGameCenterConnect()
	{
		return true;
	}
	static void _ShowLeaderBoard( int index )
	{
	}
	static void _ShowAchievment()
	{
	}
	static void _UpdateHighScore( int index, double score )
	{
	}
	static double _GetHighScore( int index )
	{
		return 0;
	}
	static void _CheckAchievment( int index, float percent )
	{
	}
	static void _FacebookGameResult( string name, float size )
	{
	}
	static int _GetFacebookResult()
	{
		return 0;
	}
	static void _FB_SetText( string text1, string text2, string text3, string text4, string text5 )
	{
	}
	static void _TwitterLogin()
	{
	}
	static void _TwitterGameResult( string name, float size )
	{
	}
	static int _GetTwitterResult()
	{
		return 0;
	}

	static int _GetUserIndex()
	{
		return 0;
	}
	static void _ShowReViewPage()
	{
	}
	static void _ShowZenmetorLinkPage( int index )
	{
	}
	static void _ShowEventPage (string nationCode)
	{
	}
	static void _ShowNoticeLinkPage (string linkUrl)
	{
	}

	static string _GetItemCostName( int idx )
	{
		return string.Empty;
	}
	static string _GetItemCostNameADX( int idx )
	{
		return string.Empty;
	}

	static string _GetIDFA()
	{
		return string.Empty;
	}
	static void _UnityToXcodeUserIndex( int userIdx )
	{
	}
	static void _NanTracking_FirstAppOpens( string userIdfa )
	{
	}
	static void _NanTracking_AppOpen( string userIdfa )
	{
	}
	static void _NanTracking_TutorialComplete( string userIdfa )
	{
	}
	static void _NanTracking_Purchase( string userIdfa, string iap_pack_name, int cents )
	{
	}

	static void _TwitterSetText( string text1, string text2, string text3, string text4, string text5 )
	{
	}

	static string _GetLanguageCode()
	{
		return string.Empty;
	}
	static string _GetContryCode()
	{
		return string.Empty;
	}
	static string _GetDeviceModel()
	{
		return string.Empty;
	}
	static string _GetOsVersion()
	{
		return string.Empty;
	}

	static int _GetBuildKind()
	{
		return 0;
	}

	static string _GetGameCenterID()
	{
		return string.Empty;
	}
	static string _GetGameCenterUserName()
	{
		return string.Empty;
	}

	public static int IsHubLogin()
	{
		// A hub login index is read only on iOS with B_ZENMETOR set. Everywhere else it is 0.
		if (Application.platform == RuntimePlatform.IPhonePlayer && B_ZENMETOR)
		{
			return _GetUserIndex();
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// On Android the Java static field PhoneNumber is read once and cached, so later calls skip
	/// the native read.
	/// </summary>
	public static string GetPhoneNumber()
	{
		if (phoneNumber == null)
		{
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
			{
				return "-1";
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				phoneNumber = jc.GetStatic<string>("PhoneNumber");
			}
		}
		return phoneNumber;
	}

	/// <summary>
	/// Extra starts are absorbed by the flag, so a single StopIndicator balances any number of
	/// starts. The flag is set even on platforms where no native call follows.
	/// </summary>
	public static void StartIndicator()
	{
		if (bStartIndicator == false)
		{
			bStartIndicator = true;
		}
		else
		{
			return;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_StartIndicator();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			jc.CallStatic("_StartIndicatorAn");
		}
	}

	public static void StopIndicator()
	{
		if (bStartIndicator == false)
		{
			return;
		}

		// While the notice manager reports it is loading a notice, the indicator is left on and
		// the flag stays true, so a later StopIndicator can still turn it off.
		NoticeMgr noitceMgr = NoticeMgr.Instance ();

		if (noitceMgr != null && noitceMgr.bIsLoadingNotice == true) {
			return;
		}

		// Cleared before the native call, so a repeated StopIndicator returns at the first check.
		bStartIndicator = false;

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_StopIndicator();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			jc.CallStatic("_StopIndicatorAn");
		}
	}


	/// <summary>
	/// Returns the price label for item idx from the iOS method or the Java getItemPrice. Any other
	/// platform, editors included, gets "unknown".
	/// </summary>
	public static string GetItemCostName(int idx)
	{
		string pname;

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			pname = _GetItemCostName(idx);
		}
		else if( Application.platform == RuntimePlatform.Android )
		{
			pname = jc.CallStatic<string>("getItemPrice", idx);
		}
		else
		{
			pname = "unknown";
		}

		return pname;
	}

	public static string GetItemCostNameADX(int idx)
	{
		string pname;

		// Calls the iOS-side method with no platform check, so every platform gets its fixed
		// string.Empty.
		pname = _GetItemCostNameADX(idx);

		return pname;
	}

	/// <summary>
	/// Only iOS forwards the request. On every other platform the call has no effect.
	/// </summary>
	public static void RequestItem()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_RequestItem();
		}
	}

	public static void PurchaseItem(int item)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PurchaseItem( item );
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			jc.CallStatic("InAppBuyItem_U", item );
		}
	}

	public static void UnityToXcodeUserIndex( int userIdx )
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_UnityToXcodeUserIndex( userIdx );
		}
		else if( Application.platform == RuntimePlatform.Android )
		{
			// Android sends the device unique identifier along with the user index.
			jc.CallStatic( "SendAndroidUserIndexAn", userIdx, SystemInfo.deviceUniqueIdentifier );
		}
	}

	/// <summary>
	/// GetLanguageCode, GetDeviceModel and GetOsVersion each return string.Empty in editors and on
	/// platforms other than iOS and Android.
	/// </summary>
	public static string GetLanguageCode()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetLanguageCode();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return jc.CallStatic<string> ("getLanguageCode");
		}

		return string.Empty;
	}

	public static string GetDeviceModel()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetDeviceModel();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// Java methods are looked up by name string, so this literal must match the Java
			// declaration exactly as spelled.
			return jc.CallStatic<string> ("getDevcieModel");
		}

		return string.Empty;
	}

	public static string GetOsVersion()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetOsVersion();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return jc.CallStatic<string> ("getOsVersion");
		}

		return string.Empty;
	}

	/// <summary>
	/// In the Windows editor the code comes from GlobalData.LangCode indexed by the current
	/// AppLanguage. The OSX editor falls through to string.Empty.
	/// </summary>
	public static string GetContryCode()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return GlobalData.LangCode[GlobalData.AppLanguage];
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetContryCode ();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return jc.CallStatic<string> ("getContryCode");
		}

		return string.Empty;
	}

	/// <summary>
	/// Returns 0 in the Windows editor and on any platform other than iOS and Android.
	/// </summary>
	public static int GetBuildKind()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			return 0;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetBuildKind();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return jc.CallStatic<int> ("getBuildKind");
		}
		return 0;
	}

	public static void EndPurchase()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_EndPurchase();
		}
	}

	/// <summary>
	/// Only iOS can report false. Every other platform gets true.
	/// </summary>
	public static bool IsRequest()
	{
		bool result;

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			result = _IsRequest();
		}
		else
		{
			result = true;
		}

		return result;
	}

	/// <summary>
	/// The Windows editor reports 3 at once. On iOS a native 3 becomes 2 while GlobalData holds no
	/// iOS receipt data, so 3 is reported only once a receipt is stored. For example, native 3 with
	/// a null receipt returns 2, and with a receipt it returns 3.
	/// </summary>
	public static int GetPurchaseState()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			return 3;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			int state = _GetPurchaseState();
			
			if( state == 3 && GlobalData.Instance().IosReceiptData == null )
			{
				return 2;
			}
			else
			{
				return state;
			}
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return jc.CallStatic<int>("GetPurchaseState");
		}
		return 0;
	}

	/// <summary>
	/// Only Android yields data, as the string array returned by the Java GetPurchaseData. Every
	/// other case returns null.
	/// </summary>
	public static string[] GetPurchaseData(int index)
	{
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			return null;
		}

		if (Application.platform == RuntimePlatform.Android)
		{
			return jc.CallStatic<string[]>("GetPurchaseData");
		}
		return null;
	}

	/// <summary>
	/// Only iOS queries the network state. All other platforms report 0.
	/// </summary>
	public static int GetNetState()
	{
		int state;

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			state = _GetNetState();
		}
		else
		{
			state = 0;
		}

		return state;
	}

	/// <summary>
	/// When already connected, the Google Play popup opens if openGooglePopup is true, and
	/// otherwise nothing happens. When not connected, ConnectGameCenter starts a sign-in with
	/// onConnected.
	/// </summary>
	public static void RequestConnectGPGS(System.Action<bool> onConnected = null, bool openGooglePopup = true)
	{
		if (IsGameCenterConnect())
		{
			if (openGooglePopup)
			{
				RF2UI_Control.instance().popup_control.ShowGooglePlayPopUp();
			}
			else
			{
				return;
			}
		}
		else
		{
			ConnectGameCenter(onConnected);
		}
	}

	/// <summary>
	/// Default sign-in callback used when ConnectGameCenter gets no onConnected. It records the
	/// outcome in the login fields and persists the cancel flag.
	/// </summary>
	private void OnConnected(bool success)
	{
		if (success)
		{
			gpgsLoginCancle = 0;
			gpgsLoginState = 1;
		}
		else
		{
			gpgsLoginCancle = 1;
			gpgsLoginState = 2;
		}

		// bLaunchGPGS was set to true just before Authenticate and is cleared here whatever the
		// result. A caller-supplied callback replaces this method, so in that case the flag, state
		// and PlayerPrefs are left untouched.
		GlobalData.Instance().bLaunchGPGS = false;

		PlayerPrefs.SetInt(GPGS_FIRST, gpgsLoginCancle);
		PlayerPrefs.Save ();
	}

	public static void ConnectGameCenter(System.Action<bool> onConnected = null)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ConnectGameCenter();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// On Android the indicator is stopped first. If the user is already authenticated the
			// method returns without invoking onConnected.
			StopIndicator();

			// 인증을 했는지 않했는지 체크한다.
			if (Social.localUser.authenticated)
			{
				Debug.Log("Already GPGS Login-------------");
				return;
			}

			if (onConnected == null)
			{
				// Reads ins, so InitSupport must have run before a sign-in without a callback.
				onConnected = ins.OnConnected;
			}

			GlobalData.Instance().bLaunchGPGS = true;
			// 로그인을 하고 결과를 처리한다.
			Social.localUser.Authenticate(onConnected);
		}
	}

	public static void GetUserProfile( string userID, System.Action<IUserProfile[]> onConnected )
	{
		List<string>	userIDs		= new List<string>();
		userIDs.Add( userID );
		// Social.LoadUsers takes an array, so the single ID is wrapped in a one-element list and
		// converted.
		Social.LoadUsers( userIDs.ToArray(), onConnected );
	}

	public static bool IsFinishGameCenterConnect()
	{
		bool result = true;

		if(Application.platform == RuntimePlatform.WindowsEditor ||
			Application.platform == RuntimePlatform.OSXEditor)
		{
			result = true;
		}
		else
		{
			result = true;
		}

		return result;
	}
	
	/// <summary>
	/// Android reports Social.localUser.authenticated, iOS reports the native result, and every
	/// other platform reports false.
	/// </summary>
	public static bool IsGameCenterConnect()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _IsGameCenterConnect();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return Social.localUser.authenticated;
		}
		return false;
	}

	/// <summary>
	/// Android에서만, 참여성공한 경우 1, 실패한경우 2를 리턴함.
	/// 그외의 플랫폼은 초기값 0을 가짐.
	/// </summary>
	public static int IsGPGSConnect()
	{
		// Reads ins, so on Android InitSupport must have run first.
		if (Application.platform == RuntimePlatform.Android)
		{
			return ins.gpgsLoginState;
		}	

		return 0;
	}

	public static void GooglePlaySignOut()
	{
		// The cast relies on InitSupport having activated Play Games as Social.Active.
		PlayGamesPlatform playGames = (PlayGamesPlatform)Social.Active;
		playGames.SignOut ();

		// Resets the state to 0 and writes 1 under GPGS_FIRST, the same value a failed sign-in
		// stores. Then LoginFacebookInGame clears the stored login and loads scene 1.
		ins.gpgsLoginState = 0;
		PlayerPrefs.SetInt(GPGS_FIRST, 1);
		PlayerPrefs.Save ();

		LoginFacebookInGame ();
	}

	public static void ShowLeaderBoard(int index)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ShowLeaderBoard(index);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// Before opening the Google UI, the code raises bLaunchGPGS and runs the popup
			// back-key check. The same order is used in ShowAchievment.
			GlobalData.Instance().bLaunchGPGS = true;
			RF2UI_Control.instance().popup_control.CheckGooglePopupBackKey();

			Social.ShowLeaderboardUI();
		}
	}
	public static void ShowAchievment()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ShowAchievment();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			GlobalData.Instance().bLaunchGPGS = true;
			RF2UI_Control.instance().popup_control.CheckGooglePopupBackKey();

			Social.ShowAchievementsUI();
		}
	}
	public static void UpdateHighScore(int index, double score)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_UpdateHighScore(index, score);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// Nine leaderboard IDs selected by index, so an index of 9 or above returns without
			// reporting. Convert.ToInt64 rounds the score to the nearest whole number, and halves
			// go to the even neighbour (12.5 gives 12, 13.5 gives 14).
			string[] arrLeaderboard = new string[9] {"CgkI_onD4t8QEAIQGQ", "CgkI_onD4t8QEAIQGg",
												"CgkI_onD4t8QEAIQGw", "CgkI_onD4t8QEAIQHA",
												"CgkI_onD4t8QEAIQHQ", "CgkI_onD4t8QEAIQHg",
												"CgkI_onD4t8QEAIQHw", "CgkI_onD4t8QEAIQIA",
												"CgkI_onD4t8QEAIQIQ"};

						
			if (index >= arrLeaderboard.Length)
			{
				return;
			}


			// The score is reported only while signed in, and the success flag passed to the
			// callback is ignored.
			if (true == Support.IsGameCenterConnect())
			{
				Social.ReportScore(System.Convert.ToInt64(score), arrLeaderboard[index], (bool success) =>
				{
				});
			}
		}
	}
	/// <summary>
	/// 최고점수 조회
	/// </summary>
	public static double GetHighScore(int index)
	{
		// Only iOS asks the native side. Every other platform returns 0.
		double result = 0;

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			result = _GetHighScore(index);
		}

		return result;
	}
	public static void CheckAchievment(int index, float percent)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_CheckAchievment(index, percent);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// Twenty-two achievement IDs selected by index.
			string[] arrAchievement = new string[ 22 ] {"CgkI_onD4t8QEAIQAQ", "CgkI_onD4t8QEAIQAg",
												"CgkI_onD4t8QEAIQAw", "CgkI_onD4t8QEAIQBA",
												"CgkI_onD4t8QEAIQBQ", "CgkI_onD4t8QEAIQBg",
												"CgkI_onD4t8QEAIQBw", "CgkI_onD4t8QEAIQCA",
												"CgkI_onD4t8QEAIQCQ", "CgkI_onD4t8QEAIQCg",
												"CgkI_onD4t8QEAIQCw", "CgkI_onD4t8QEAIQDA",
												"CgkI_onD4t8QEAIQDQ", "CgkI_onD4t8QEAIQDg",
												"CgkI_onD4t8QEAIQDw", "CgkI_onD4t8QEAIQEA",
												"CgkI_onD4t8QEAIQEQ", "CgkI_onD4t8QEAIQEg",
												"CgkI_onD4t8QEAIQFQ", "CgkI_onD4t8QEAIQFg",
												"CgkI_onD4t8QEAIQFw", "CgkI_onD4t8QEAIQGA"};

			// Only progress above 99 is reported, so partial progress is never sent on Android.
			// For example, 99.0 is skipped while 99.5 and 100 are reported.
			if (percent > 99.0f)
			{
				Social.ReportProgress(arrAchievement[index], percent, (bool success) =>
				{
				});
			}

		}
	}

	public static string GetIDFA()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetIDFA();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// On Android the device unique identifier stands in the same slot that iOS fills with
			// _GetIDFA.
			return SystemInfo.deviceUniqueIdentifier;
		}
		return string.Empty;
	}

	public static void TwitterSetText( string text1, string text2, string text3, string text4, string text5 )
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_TwitterSetText( text1, text2, text3, text4, text5 );
		}
	}

	public static void TwitterLogin()
	{
		// Each Twitter entry point first pushes five localized texts from the UI font object.
		// TwitterSetText forwards them only on iOS, but RF2UI_Control.instance() is read on every
		// platform, so it must exist when these are called.
		TwitterSetText(
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(0),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(1),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(2),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(3),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(4));
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_TwitterLogin();
		}
	}

	public static void TwitterGameResult(string name, float size)
	{
		TwitterSetText(
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(0),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(1),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(2),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(3),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(4));
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_TwitterGameResult(name, size);
		}
	}

	public static int GetTwitterResult()
	{
		TwitterSetText(
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(0),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(1),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(2),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(3),
			RF2UI_Control.instance().m_UI_SystemFont.GetTwitter_Text(4));

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetTwitterResult();
		}

		return 0;
	}

	public static void ShowReViewPage()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ShowReViewPage ();
		}
	}

	public static void ShowZenmetorLinkPage( int num )
	{
		// Country codes indexed by GlobalData.AppLanguage. For example, AppLanguage 4 selects
		// "ja".
		string[] countryCode = new string[10] {"kr","en","cs","ct","ja","de","fr","es","pt","ru"};

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// num 0, 1 or 2 opens the numbered link page directly. Any higher num opens the event
			// page for the app language instead.
			if( num < 3 )
			{
				_ShowZenmetorLinkPage( num );
			}
			else
			{
				_ShowEventPage(countryCode[GlobalData.AppLanguage]);
			}
		}
		else if ( Application.platform == RuntimePlatform.Android)
		{
			// bLaunchWebLink is raised before the Android web view opens. ShowNoticeLinkPage does
			// the same.
			GlobalData.Instance().bLaunchWebLink = true;

			if( num < 3 )
			{
				jc.CallStatic("ShowWebViewLink", num );
			}
			else
			{
				jc.CallStatic("ShowEventPage", countryCode[GlobalData.AppLanguage] );
			}
		}
	}

	public static void ShowNoticeLinkPage( string linkUrl )
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ShowNoticeLinkPage(linkUrl);
		}
		else if ( Application.platform == RuntimePlatform.Android)
		{
			GlobalData.Instance().bLaunchWebLink = true;

			jc.CallStatic("ShowNoticeLinkPage", linkUrl );
		}
	}

	public static void MobileAppTrackerPurchase(string usd, string curCode)
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return;
		}
	}

	public static void Tutorial_Complete()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			return;
		}
	}


	public static void setAlarm ( int id, int time, string msg ) {
		if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Title) {		// 타이틀에서 알라홈을 해제할 방법이 없으므로 적용 시키지 않는다.
			return;
		}

		// 푸쉬 설정 창에서 off 할 수 없으니, 패스하도록 조정함.
		// 알림 설정한곳에서 끄지 못하는 경우가 존재함.
		int iPushState = PlayerPrefs.GetInt( "ARSTATE", 1 );
		// ARSTATE defaults to 1 when never saved, so alarms stay enabled until a 0 is stored.
		if( iPushState == 0 )
		{
			return;
		}

		// Only Android schedules the alarm. On other platforms the call has no further effect.
		if (Application.platform == RuntimePlatform.Android) {
			jc.CallStatic ("setAlarm", id, time, msg);
		}
	}
	
	/// <summary>
	/// Cancels by calling the Java setAlarm with time 0. Id 0 gets the general alarm message and
	/// any other id gets the tournament message.
	/// </summary>
	public static void cancelAlarm ( int id ) {

		if (Application.platform == RuntimePlatform.Android) {

			if( id == 0 ){
				jc.CallStatic ("setAlarm", id, 0, RF2UI_Control.instance().m_SourceTextData.GetAlarmMsg() );	// 알람 메세지는 다시 덮어씌워준다.
			}else{
				jc.CallStatic("setAlarm", id, 0, RF2UI_Control.instance().m_SourceTextData.GetTournamentAlarmMsg() );	// 알람 메세지는 다시 덮어씌워준다.
			}
		}
	}

	/// <summary>
	/// Returns "AOS" on Android and string.Empty everywhere else.
	/// </summary>
	public static string getHeaderDeviceName() {

		if (Application.platform == RuntimePlatform.Android) {

			return "AOS";

		}

		return string.Empty;
	}

	public static void SetActiveRecursively(GameObject rootObject, bool active)
	{ 
		// Only the root's active flag changes. Children keep their own activeSelf values and
		// follow the root through the hierarchy.
		rootObject.SetActive (active);
	}

	public static void InitFacebook( Facebook.InitDelegate onInit )
	{
		// Passes onInit straight to FB.Init, with null as the second argument.
		FB.Init(onInit, null);
	}

	public static void LoginFacebookInGame()
	{
		// Stores login type -2 and clears the saved account and uid before the asynchronous load
		// of scene index 1.
		EncryptedPlayerPrefs.SetInt ("LOGIN_TYPE", -2);
		EncryptedPlayerPrefs.SetString ("LOGIN_ACCOUNT", string.Empty);
		EncryptedPlayerPrefs.SetString ("LOGIN_UID", string.Empty);

		Application.LoadLevelAsync (1);
	}

	public static void LoginFacebook( FacebookDelegate onLogin = null )
	{

		// bLaunchFacebook is set before FB.Login, which requests the public_profile, email and
		// user_friends permissions.
		GlobalData.Instance().bLaunchFacebook = true;

		Debug.Log("facebook login");
		FB.Login("public_profile,email,user_friends", onLogin);
	}

	/// <summary>
	/// The Windows editor gets "-1", Android gets Social.localUser.id, and any other platform,
	/// including the OSX editor, gets string.Empty.
	/// </summary>
	public static string GetGameCenterID()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return "-1";
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetGameCenterID();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return Social.localUser.id;
		}
		return string.Empty;
	}

	public static string GetGameCenterUserName()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return "-1";
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetGameCenterUserName();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return Social.localUser.id;
		}
		return string.Empty;
	}

	public static void ConnectNowPlay(){
		if (Application.platform == RuntimePlatform.Android) {
			// Android passes the user index as a string to the Java ConnectNowPlay. Elsewhere the
			// NowPlay success callback runs at once with null.
			jc.CallStatic ("ConnectNowPlay", GlobalData.Instance().UserIndexID.ToString() );
		} else {

			MonoSingleton<NowPlay>.Instance.OnConnectSuccCallback(null);
		}
	}

	public static void SendNowPlayMissionResult(int qCount){
		// Android hands qCount to the Java SendMissionResult. Elsewhere the end-mission callback
		// runs at once with null.
		if (Application.platform == RuntimePlatform.Android) {
			
			jc.CallStatic ("SendMissionResult", qCount );
		}
		else
		{
			MonoSingleton<NowPlay>.Instance.OnEndMissionCallback (null); 
		}
	}

	public static void DisconnectNowPlay(){
		// Disconnect, show and hide act only on Android. Other platforms get no call and no
		// callback.
		if (Application.platform == RuntimePlatform.Android) {
			jc.CallStatic ("DisconnectNowPlay");
		} 
	}

	public static void GetCurrnetNowPlayMission(){
		if (Application.platform == RuntimePlatform.Android) {
			jc.CallStatic ("GetCurrentNowPlayMission");
		} else {
			// Off Android, the callback gets "-1" at once.
			MonoSingleton<NowPlay>.Instance.OnMissionNumCallback ("-1"); 
		}
	}

	public static void ShowCompleteNowPlayMission(){
		if (Application.platform == RuntimePlatform.Android) {
			jc.CallStatic ("ShowCompleteNowPlayMission");
		}
	}

	public static void HideNowPlay(){
		if (Application.platform == RuntimePlatform.Android) {
			jc.CallStatic ("HideNowPlay");
		}
	}
	
	public static void ShowNowPlay(){
		if (Application.platform == RuntimePlatform.Android) {
			jc.CallStatic ("ShowNowPlay");
		}
	}
}
