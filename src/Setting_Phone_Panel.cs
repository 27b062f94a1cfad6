using UnityEngine;
using System;

public class Setting_Phone_Panel : MonoBehaviour
{
	public Class_Popup_Setting_Phone_Panel Popup_Setting_Phone_Panel;
	
	public UILabel[] UI_FontText;
	public GameObject			labReplay;
	public GameObject			facebookEvent;
	
	public UISprite				sprVib;
	
	public UILabel				serverVer;
	public UILabel				curVer;
	public GameObject			updateBtn;
	
	public UILabel				facebookLoginEventLabel;
	public UILabel				facebookLoginLabel;
	public UILabel				facebookLogoutLabel;
	
	public GameObject			couponInputPopup;
	public UIInput				couponInput;
	
	public UILabel               nickNameLabel;

	public GameObject LangSelectPopup;
	public GameObject[] LangActive;
	public UILabel labLanguageTxt;
	public UILabel labLanguageName;
	public UILabel labLanguageTxt_Popup;
	
	[HideInInspector]
	public SETTING_PANEL_TYPE settingType;

	static public string VersionIntToString(int tver)
	{
		return (tver/100).ToString() + "." + (tver%100/10).ToString() + "." + ((tver%100)%10).ToString();
	}
	
	#region [[ private void Awake() ]]
	private void Awake()
	{
		// 비활성화부터
		couponInputPopup.SetActive(false);
		
		LangSelectPopup.SetActive(false);

		// 언어표시
		ChangeLang();
		Init();
	}
	#endregion
	
	#region [[ private void Start() ]]
	private void Start()
	{
		labReplay.SetActive(false);
		
		nickNameLabel.text = GameMain.Instance().NICKNAME;
		
		#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (SystemInfo.deviceModel.Contains("iPhone") == false)
			{
				sprVib.gameObject.SetActive(false);
				Popup_Setting_Phone_Panel.vibrationToggle.gameObject.SetActive(false);
			}
		}
		#endif
			
		// 로테이션 이벤트
		if (GlobalData.Instance().ServerFBStateAD == 0)
			UI_FontText[17].parent.gameObject.SetActive(false);
		else
			UI_FontText[17].parent.gameObject.SetActive(true);
	}
	#endregion
	
	#region [[ private void Init() ]]
	private void Init()
	{
		if(!NGUITools.GetActive(Popup_Setting_Phone_Panel.Root))
		{
			Popup_Setting_Phone_Panel.Root.SetActive(true);
			Popup_Setting_Phone_Panel.Tween_scale_panel.ResetToBeginning(); 
			Popup_Setting_Phone_Panel.Tween_scale_panel.PlayForward();
		}
		
		SettingData SD = SettingData.Instance();
		
		// 사운드
		Popup_Setting_Phone_Panel.SoundControl[0].value = SD.musicVolume;
		Popup_Setting_Phone_Panel.SoundControl[1].value = SD.soundVolume;
		Popup_Setting_Phone_Panel.vibrationToggle.value = SD.vibration == 1;
		Popup_Setting_Phone_Panel.notiToggle.value = PlayerPrefs.GetInt("ARSTATE", 1) == 1;
		Popup_Setting_Phone_Panel.replayToggle.value = SD.replay == 1;
		
		if(GlobalData.Instance().login_SocialType > -1)
		{
			Popup_Setting_Phone_Panel.FB_SignOut_OFF.SetActive(false);
			Popup_Setting_Phone_Panel.FB_SignOut_On.SetActive(true);
		}
		else
		{
			Popup_Setting_Phone_Panel.FB_SignOut_On.SetActive(false);
			Popup_Setting_Phone_Panel.FB_SignOut_OFF.SetActive(true);
		}
		
		int serverVersion = GlobalData.Instance().ServerVersion;
		serverVer.text = VersionIntToString(serverVersion);
		int nowVersion = RF2Facebook_Json.gamever;
		curVer.text = VersionIntToString(nowVersion);
		
		if (GlobalData.BuildServerKind == 0)
		{
			curVer.text += " (D" + 134.ToString() + ")";
		}
		else if (GlobalData.BuildServerKind == 1)
		{
			curVer.text += " (Q" + 134.ToString() + ")";
		}
		
		updateBtn.SetActive(serverVersion > nowVersion);
		
		for (int i = 0; i < LangActive.Length; ++i)
		{
			if (i == GlobalData.AppLanguage)
			{
				LangActive[i].SetActive(true);
			}
			else
			{
				LangActive[i].SetActive(false);
			}
		}
	}
	#endregion

	public void ChangeLang()
	{
		for (int i = 0; i < UI_FontText.Length; ++i)
		{
			if(UI_FontText[i] != null)
			{
				if(i != 8)
					UI_FontText[i].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(i);
			}
		}
		
		UI_FontText[8].text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(23);
		
		UI_FontText[21].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(17);
		facebookLoginLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(21);
		facebookLogoutLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(22);
		couponInput.label.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Setting(21);

		labLanguageTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetLangTxt(GlobalData.AppLanguage);
		labLanguageName.text = RF2UI_Control.instance().m_UI_SystemFont.GetLangName(GlobalData.AppLanguage);
		labLanguageTxt_Popup.text = RF2UI_Control.instance().m_UI_SystemFont.GetLangTxt(GlobalData.AppLanguage);
	}

	#region [[ public bool CheckBackKey() ]]
	public bool CheckBackKey()
	{
		if (NGUITools.GetActive(couponInputPopup))
		{
			couponInputPopup.SetActive(false);

			return true;
		}

		if (NGUITools.GetActive(LangSelectPopup))
		{
			LangSelectPopup.SetActive(false);

			return true;
		}
		
		SettingData.Instance().SaveData();
		
		RF2UI_Control.instance().popup_control.DestoryPopup(13);

		if (PlayerPrefs.GetInt("ARSTATE", 1) == 0)
		{
			Support.cancelAlarm(0);
			RF2UI_Control.instance().CancelTournamentAlram();
		}
		else
		{
			Player.Instance().SetEnergyAlarm();
			RF2UI_Control.instance().SetTournamentAlram();
		}

		return true;
	}
	#endregion
	
	private bool CheckCouponNumber()
	{
		if (string.IsNullOrEmpty(couponInput.value))
		{
			return false;
		}
		
		return true;
	}
	
	#region [[ public void OnClick_Setting(GameObject go) ]]
	public void OnClick_Setting(GameObject go)
	{
		switch(go.name)
		{
		case "2_X_btn":
			{
				CheckBackKey();
				break;
			}
		case "FBLogoutBtn":
			{
				if(GlobalData.Instance().login_SocialType == 1)
				{
					RF2UI_Control.instance().popup_control.OnFacebookLogout();
				}
				else if(GlobalData.Instance().login_SocialType == 2)
				{
					Support.GooglePlaySignOut();
				}
				else if(GlobalData.Instance().login_SocialType == 3)
				{
					Support.LoginFacebookInGame();
				}
				break;
			}
		case "FBLoginBtn":
			{
				RF2UI_Control.instance().popup_control.ShowAccountMgrPopup();
				break;
			}
		case "CouponBtn":
			{
				couponInputPopup.SetActive(true);
				break;
			}
		case "CouponXBtn":
			{
				couponInputPopup.SetActive(false);
				break;
			} 
		case "CouponInputBtn":
			{
				if (CheckCouponNumber())
				{
					MonoSingleton<Analytics.Adbrix>.Instance.CheckCoupon(couponInput.value);
				}
				break;
			}
		case "AskBtn":
			{
				if(GlobalData.Instance().bLaunchWebLink == true)
					return; // lock and return
				
				go.collider.enabled = false;
				SendAsk();
				go.collider.enabled = true;
				break;
			}
		case "TermBtn":
			{
				int appLang = EncryptedPlayerPrefs.GetInt("APPLanguage", 0);
				if(appLang == 0)
				{
					Support.ShowNoticeLinkPage("http://policy.example/magree.php");
				}
				else
				{
					Support.ShowNoticeLinkPage("http://policy.example/magreeen.php?suppEmail=support@mail.example&viewType=OUT&claimFlag=Y");
				}
				break;
			}
		case "CommunityBtn":
			{
				int appLang = EncryptedPlayerPrefs.GetInt("APPLanguage", 0);
				if(appLang == 0)
				{
					Support.ShowNoticeLinkPage("http://community.example/cafe");
				}
				else
				{
					Support.ShowNoticeLinkPage("https://community.example/page");
				}
				break;
			}
		case "UpdateBtn":
			{
				Application.OpenURL("market://details?id=com.example.app");
				break;
			}
		case "6_LanguageBtn":
			{
				LangSelectPopup.SetActive(true);
				break;
			}
		case "LangXBtn":
			{
				LangSelectPopup.SetActive(false);
				break;
			}
		case "3_LangBtn_Kr":
			{
				ChangeSelectLang(0);
				break;
			}
		case "3_LangBtn_En":
			{
				ChangeSelectLang(1);
				break;
			}
		case "3_LangBtn_Cs":
			{
				ChangeSelectLang(2);
				break;
			}
		case "3_LangBtn_Ct":
			{
				ChangeSelectLang(3);
				break;
			}
		case "3_LangBtn_Ja":
			{
				ChangeSelectLang(4);
				break;
			}
		case "3_LangBtn_De":
			{
				ChangeSelectLang(5);
				break;
			}
		case "3_LangBtn_Fr":
			{
				ChangeSelectLang(6);
				break;
			}
		case "3_LangBtn_Es":
			{
				ChangeSelectLang(7);
				break;
			}
		case "3_LangBtn_Pt":
			{
				ChangeSelectLang(8);
				break;
			}
		case "3_LangBtn_Ru":
			{
				ChangeSelectLang(9);
				break;
			}
		}
	}
	#endregion

	void ChangeSelectLang(int lang)
	{
		RF2UI_Control.instance().ChangeLanuage(lang);

		ChangeLang();
		Init();
	}
	
	static public void SendAsk()
	{
		string gameCD = "fishingfishing"; //  게임 코드
		string lanType = string.Empty; // 언어 타입 KR / EN
		if (GlobalData.AppLanguage == 0)
		{
			lanType = "KR";
		}
		else
		{
			lanType = "EN";
		}
		string areaCode = GlobalData.AppContryCode; // 국가 코드
		switch (GlobalData.AppContryCode)
		{
		case "KOR":
			{
				areaCode = "0";
				break;
			}
		case "USA":
			{
				areaCode = "1";
				break;
			}
		case "AUS":
			{
				areaCode = "2";
				break;
			}
		case "GBR":
			{
				areaCode = "3";
				break;
			}
		case "CAN":
			{
				areaCode = "4";
				break;
			}
		case "SGP":
			{
				areaCode = "5";
				break;
			}
		case "HKG":
			{
				areaCode = "6";
				break;
			}
		}
		string consultCn = GlobalData.Instance().UserIndexID.ToString(); // 유저 인덱스
		string consultUserId = GameMain.Instance().NICKNAME; // 닉네임
		string device = Support.GetDeviceModel(); // 디바이스 모델
		string osType = string.Empty;
        #if UNITY_ANDROID
		osType = "Android";
		#else
		osType = "iOS";
		#endif

		string osVersion = Support.GetOsVersion(); // 디바이스의 OS 버전
		string gameVersion = VersionIntToString(RF2Facebook_Json.gamever);
		
		string getStr = GlobalData.Base64Encoding("gameCode=" + gameCD
		                               + "&consultCn=" + consultCn
		                               + "&consultUserId=" + consultUserId
		                               + "&lanType=" + lanType
		                               + "&areaCode=" + areaCode
		                               + "&device=" + device
		                               + "&osType=" + osType
		                               + "&osVersion=" + osVersion
		                               + "&gameVersion=" + gameVersion, null);
		Debug.Log("param : " + "gameCode=" + gameCD
		          + "&consultCn=" + consultCn
		          + "&consultUserId=" + consultUserId
		          + "&lanType=" + lanType
		          + "&areaCode=" + areaCode
		          + "&device=" + device
		          + "&osType=" + osType
		          + "&osVersion=" + osVersion
		          + "&gameVersion=" + gameVersion);
		Debug.Log("param64 : " + getStr);
		string getURL = "http://helpdesk.example/svc/?" + getStr;
		Debug.Log("URL : " + getURL);
		Support.ShowNoticeLinkPage(getURL);
		
		return;
	}
	
	// 게임알림 수신동의
	#region [[ public void SettingOnValueChange_Notification() ]]
	public void SettingOnValueChange_Notification()
	{
		PlayerPrefs.SetInt("ARSTATE", UIToggle.current.value ? 1 : 0);
		MonoSingleton<Analytics.Adbrix>.Instance.AdbrixPushEnable(UIToggle.current.value);
	}
	#endregion
	
	// 진동사용
	#region [[ public void SettingOnValueChange_Vibration() ]]
	public void SettingOnValueChange_Vibration()
	{
		bool preVal = SettingData.Instance().vibration == 1;
		
		SettingData.Instance().vibration = UIToggle.current.value ? 1 : 0;
		if (UIToggle.current.value)
		{
			if (UIToggle.current.value != preVal)
			{
				Handheld.Vibrate();
			}
		}
	}
	#endregion
	
	// 자동되감아보기
	#region [[ public void SettingOnValueChange_Replay() ]]
	public void SettingOnValueChange_Replay()
	{
		SettingData.Instance().replay = UIToggle.current.value ? 1 : 0;
	}
	#endregion
	
	// 배경음악
	#region [[ public void SettingOnValueChange_Music() ]]
	public void SettingOnValueChange_Music()
	{
		SettingData sd = SettingData.Instance();
		sd.musicVolume = UIProgressBarNGUI.current.value;
		
		System.Object obj = GameObject.FindObjectsOfType(typeof(AudioSource));
		AudioSource[] sounds = obj as AudioSource[];
		foreach (AudioSource a in sounds)
		{
			if (a.audio.clip != null && a.clip.name.Contains("BGM"))
			{
				a.volume = sd.musicVolume;
				if (a.clip.name.Contains("BGM_2"))
					continue;
				
				if (!a.isPlaying)
					a.Play();
			}
		}
	}
	#endregion
	
	// 사운드 효과
	#region [[ public void SettingOnValueChange_SFX() ]]
	public void SettingOnValueChange_SFX()
	{
		SettingData sd = SettingData.Instance();
		sd.soundVolume = UIProgressBarNGUI.current.value;
		SoundManager.Instance().SetVolume (sd.soundVolume);
		NGUITools.soundVolume = sd.soundVolume;
	}
	#endregion

	public void SetLoginInOutBtn()
	{
		if(GlobalData.Instance().login_SocialType > -1)
		{
			Popup_Setting_Phone_Panel.FB_SignOut_OFF.SetActive(false);
			Popup_Setting_Phone_Panel.FB_SignOut_On.SetActive(true);
		}
		else
		{
			Popup_Setting_Phone_Panel.FB_SignOut_On.SetActive(false);
			Popup_Setting_Phone_Panel.FB_SignOut_OFF.SetActive(true);
		}
	}
}

#region [[ Class_Popup_Setting_Phone_Panel ]]
[System.Serializable]
public class Class_Popup_Setting_Phone_Panel
{
	public GameObject	Root;
	public TweenScale	Tween_scale_panel;
	public UISliderNGUI[] SoundControl;
	public UIToggle vibrationToggle;
	public UIToggle notiToggle;
	public UIToggle replayToggle;
	
	public GameObject	Go_Language_Label;		// 언어표시
	public UISprite		BaseWindow_prite;
	
	public Transform[]	Setting_UI_Grp;
	
	public GameObject	FB_SignOut_On;
	public GameObject	FB_SignOut_OFF;
	
	public GameObject	loadingReel;
	
	public GameObject	gameCenter_achievement_btn;
	public GameObject	gameCenter_leaderboard_btn;
	
}
#endregion
