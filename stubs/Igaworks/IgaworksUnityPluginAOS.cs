// Stand-in for the IGAWorks (Adbrix/LiveOps) Android plugin's IgaworksUnityPluginAOS: accepts the game's analytics, LiveOps and coupon calls and logs them; no coupon service can be reached here, so a coupon check is answered as not valid through OnSendCouponFailed, and the other callbacks are never raised.
using System;
using UnityEngine;

namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS
	{
		/// <summary>Raised with deep-link data the app was opened with (never here).</summary>
		public static Action<string> OnReceiveDeeplinkData;

		/// <summary>Raised when a LiveOps popup's cancel button is pressed (never here).</summary>
		public static Action OnLiveOpsCancelPopupBtnClick;

		/// <summary>Raised when a LiveOps popup is clicked (never here).</summary>
		public static Action OnLiveOpsPopupClick;

		/// <summary>Raised when a coupon was accepted: message, item key, item name, quantity (never here).</summary>
		public static Action<string, int, string, long> OnSendCouponSucceed;

		/// <summary>Raised when a coupon was refused, with the message (every coupon here).</summary>
		public static Action<string> OnSendCouponFailed;

		public static void InitPlugin()
		{
			Log("InitPlugin()");
		}

		internal static void Log(string call)
		{
			Debug.Log("IGAWorks: " + call);
		}

		/// <summary>Custom cohort slots.</summary>
		public enum CohortVariable
		{
		}

		/// <summary>Session and user tracking.</summary>
		public static class Common
		{
			public static void startApplication()
			{
				Log("Common.startApplication()");
			}

			public static void startSession()
			{
				Log("Common.startSession()");
			}

			public static void endSession()
			{
				Log("Common.endSession()");
			}

			public static void setUserId(string userId)
			{
				Log("Common.setUserId(" + userId + ")");
			}
		}

		/// <summary>LiveOps push notifications and popups.</summary>
		public static class LiveOps
		{
			public static void initialize()
			{
				Log("LiveOps.initialize()");
			}

			public static void requestPopupResource()
			{
				Log("LiveOps.requestPopupResource()");
			}

			public static void setNotificationIconStyle(string smallIcon, string largeIcon, string color)
			{
				Log("LiveOps.setNotificationIconStyle(" + smallIcon + ", " + largeIcon + ", " + color + ")");
			}

			public static void setLiveOpsPopupEventListener()
			{
				Log("LiveOps.setLiveOpsPopupEventListener()");
			}

			public static void showPopUp(string spaceKey)
			{
				Log("LiveOps.showPopUp(" + spaceKey + ")");
			}

			public static void resume()
			{
				Log("LiveOps.resume()");
			}

			public static void enableService(bool enable)
			{
				Log("LiveOps.enableService(" + enable + ")");
			}
		}

		/// <summary>Promotion coupons.</summary>
		public static class Coupon
		{
			public static void checkCoupon(string coupon)
			{
				Log("Coupon.checkCoupon(" + coupon + ")");
				if (OnSendCouponFailed != null)
					OnSendCouponFailed("not a valid coupon: " + coupon);
			}
		}
	}
}
