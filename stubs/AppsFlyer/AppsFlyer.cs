// Stand-in for the AppsFlyer Unity plugin's static AppsFlyer API: accepts the key and the tracked events and only logs them.
using UnityEngine;

public class AppsFlyer
{
	public static void setAppsFlyerKey(string key)
	{
		Debug.Log("AppsFlyer: setAppsFlyerKey(" + key + ")");
	}

	public static void trackEvent(string eventName, string eventValue)
	{
		Debug.Log("AppsFlyer: trackEvent(" + eventName + ", " + eventValue + ")");
	}
}
