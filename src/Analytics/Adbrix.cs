/*
 * Runs the Android analytics plugin from one object that persists across scenes. Awake starts the
 * plugin and the application, and Start opens a session and registers the deep-link, popup and
 * coupon callbacks. Pause events end the session and restart it. Coupon codes have their
 * separators stripped before they are checked, and the success or failure callbacks show general
 * popup 10110 or 10111.
 */
using UnityEngine;
using IgaworksUnityAOS;

namespace Analytics
{
	public sealed class Adbrix : MonoSingleton<Adbrix>
	{
		/// <summary>
		/// Write-only: each assignment sends the ID to the plugin, then initializes live ops again,
		/// requests popup resources and sets the notification icon style, so all of these steps
		/// repeat every time the property is set.
		/// </summary>
		public string UserID { set {
									IgaworksUnityPluginAOS.Common.setUserId(value);
									IgaworksUnityPluginAOS.LiveOps.initialize();
									IgaworksUnityPluginAOS.LiveOps.requestPopupResource();
									IgaworksUnityPluginAOS.LiveOps.setNotificationIconStyle("ic_statusbar", null, "00000000");
								   }
							 }
	
		public static bool isUseIgaworksRewardServer = false;
	
		public static string appKeyIOS = "YOUR_IGAWORKS_APP_KEY";
		public static string hashKeyIOS = "YOUR_IGAWORKS_HASH_KEY";
	
		// Use this for initialization
		void Awake ()
		{
			DontDestroyOnLoad(this.gameObject);
			
			IgaworksUnityPluginAOS.InitPlugin();
			IgaworksUnityPluginAOS.Common.startApplication();
		}
	
		void Start ()
		{		
			IgaworksUnityPluginAOS.Common.startSession();
			
			// Handlers are assigned with =, so each one replaces any handler set on that plugin
			// member before it.
			IgaworksUnityPluginAOS.OnReceiveDeeplinkData = this.mOnReceiveDeeplinkData;
			
			// 라이브옵스 이미지팝업 연동
			IgaworksUnityPluginAOS.LiveOps.setLiveOpsPopupEventListener();
			// LiveOps 취소버튼 Callback 등록
			IgaworksUnityPluginAOS.OnLiveOpsCancelPopupBtnClick = this.mOnLiveOpsPopupCancel;
			// LiveOps 버튼 Callback 등록
			IgaworksUnityPluginAOS.OnLiveOpsPopupClick = this.mOnLiveOpsPopupClick;
			
			
			// 코드적용 Callback 등록
			IgaworksUnityPluginAOS.OnSendCouponSucceed = this.mOnSendCouponSucceed;
			// 코드적용 실패 Callback등록
			IgaworksUnityPluginAOS.OnSendCouponFailed = this.mOnSendCouponFailed;
		}
		// 라이브옵스 오픈
		public void OpenLivePopup()
		{
			IgaworksUnityPluginAOS.LiveOps.showPopUp("test_popup");
		}
		// 라이브옵스 팝업 닫힘
		private void mOnLiveOpsPopupCancel()
		{
			Debug.Log("PopupCancel :::: call");
		}
		// 라이브옵스 버튼 클릭
		private void mOnLiveOpsPopupClick()
		{
			Debug.Log("PopupClick :::: call");
		}

		// deep link 데이터 수신
		private void mOnReceiveDeeplinkData(string deeplink)
		{
			Debug.Log("deep link data:" + deeplink);
		}
		
		// 일시정지 상태 변화 리스너
		void OnApplicationPause(bool pauseStatus)
		{
			// Going to background ends the analytics session. Returning to foreground starts a new
			// session and resumes live ops, matching the startSession in Start.
			if(pauseStatus)
			{	
				// 백그라운드 상태로 전환
				Debug.Log("go to Background");
				IgaworksUnityPluginAOS.Common.endSession();
			}
			else
			{
				// 포그라운드 상태로 전환
				Debug.Log("go to Foreground");
				IgaworksUnityPluginAOS.Common.startSession();
				IgaworksUnityPluginAOS.LiveOps.resume();
			}
			
		}
		
		protected override void OnDestroy()
		{
			base.OnDestroy();
			Debug.Log ("Adbrix OnDestroy");
		}
	
		public void CheckCoupon(string cvalue) {
			// Example: "ab-cd ef" becomes "abcdef". Only hyphens and spaces are removed, so any
			// other separator reaches the plugin unchanged.
			cvalue = cvalue.Replace("-", string.Empty);
			cvalue = cvalue.Replace(" ", string.Empty);
			IgaworksUnityPluginAOS.Coupon.checkCoupon(cvalue);
		}
		
		private void mOnSendCouponSucceed(string msg, int itemKey, string itemName, long quantity){
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(10110,RF2UI_Popup_Control.PopupType.PB_OK);
			Debug.Log("msg:" + msg
				+ " itemKey:" + itemKey
				+ " itemname:" + itemName
				+ " quan:" + quantity);
		}

		private void mOnSendCouponFailed(string msg){
			Debug.Log("msg:" + msg);
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(10111,RF2UI_Popup_Control.PopupType.PB_OK);
		}

		// ios 프로모코드 처리
		private void HandleIgaworksCouponValidationDidComplete(string result){
			// 앱 안에서 처리한 코드 결과
			string[] fields = result.Split(',');
// 			result code = 1 인 경우, 코드 적용 성공
// result code = long 인 경우, 코드 적용 실패
			int resultcode = int.Parse(fields[0]);
			// Only the first comma-separated field is read. A result such as "1,x" shows popup
			// 10110, and any other integer shows 10111. int.Parse throws if that field is not an
			// integer.
			if (resultcode == 1) {
				RF2UI_Control.instance().popup_control.ShowGeneralPopup(10110,RF2UI_Popup_Control.PopupType.PB_OK);
			} else {
				RF2UI_Control.instance().popup_control.ShowGeneralPopup(10111,RF2UI_Popup_Control.PopupType.PB_OK);
			}
		}

		public void ADSetCallbackHandler(string gameOjbectName){
		}
	
		
		public void AdbrixFirstTimeExperience(string activityName)
		{
		}
	
		public void AdbrixFirstTimeExperience(string activityName, string param)
		{
		}

		public void AdbrixRetention(string activityName)
		{
		}
	
		public void AdbrixRetention(string activityName, string param)
		{
		}

		public void AdbrixBuy(string activityName)
		{
		}
	
		public void AdbrixSetCustomCohort(int customCohortType, string activityName)
		{
			IgaworksUnityPluginAOS.CohortVariable aa;
		}
		
		public void AdbrixPushEnable(bool val)
		{
			IgaworksUnityPluginAOS.LiveOps.enableService(val);
		}
		
		public void AppsFlyerBuy(string param, string param2)
		{
			AppsFlyer.trackEvent("af_revenue",param);
		}
	}
}
