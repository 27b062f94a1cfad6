// Stand-in for the Facebook SDK for Unity's delegate and enum types in namespace Facebook (InitDelegate, HideUnityDelegate, FacebookDelegate, HttpMethod).
namespace Facebook
{
	/// <summary>Called once FB.Init has finished.</summary>
	public delegate void InitDelegate();

	/// <summary>Called when the SDK hides or shows the game for its own screens.</summary>
	public delegate void HideUnityDelegate(bool isUnityShown);

	/// <summary>Receives the outcome of a login or a Graph API call.</summary>
	public delegate void FacebookDelegate(FBResult result);

	/// <summary>HTTP method of a Graph API call.</summary>
	public enum HttpMethod
	{
		GET,
		POST,
	}
}
