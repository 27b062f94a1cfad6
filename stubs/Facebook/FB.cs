// Stand-in for the Facebook SDK for Unity's static FB API: initialisation works, but nobody can log in, so logins and Graph API calls are refused through their callbacks.
using Facebook;
using UnityEngine;

public static class FB
{
	private const string NotLoggedIn = "Facebook is not available in this build: no user is logged in.";

	private static bool isInitialized;

	/// <summary>True once Init has run.</summary>
	public static bool IsInitialized
	{
		get { return isInitialized; }
	}

	/// <summary>Always false: no Facebook user can sign in here.</summary>
	public static bool IsLoggedIn
	{
		get { return false; }
	}

	/// <summary>Marks the SDK initialised and calls onInitComplete at once.</summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		isInitialized = true;
		if (onInitComplete != null)
			onInitComplete();
	}

	/// <summary>Refuses the login: callback gets an FBResult whose Error says why, and IsLoggedIn stays false.</summary>
	public static void Login(string scope, FacebookDelegate callback)
	{
		Debug.Log("FB.Login(" + scope + ") refused: " + NotLoggedIn);
		if (callback != null)
			callback(new FBResult(string.Empty, "Login failed: " + NotLoggedIn));
	}

	/// <summary>Nobody is logged in, so there is nothing to do.</summary>
	public static void Logout()
	{
	}

	/// <summary>Refuses the Graph API call: callback gets an FBResult with an error.</summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback)
	{
		RefuseApi(query, method, callback);
	}

	/// <summary>Refuses the Graph API call (a form upload): callback gets an FBResult with an error.</summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
	{
		RefuseApi(query, method, callback);
	}

	private static void RefuseApi(string query, HttpMethod method, FacebookDelegate callback)
	{
		if (callback != null)
			callback(new FBResult(string.Empty, "FB.API(" + query + ", " + method + ") failed: " + NotLoggedIn));
	}
}
