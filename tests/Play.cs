using System.Linq;
using UnityEngine;

namespace Tests
{
	/// <summary>What a player does at the start, through the game's own controls.</summary>
	static class Play
	{
		/// <summary>The program's start: the splash, scene 1, the logo, up to the title.</summary>
		public static void ToTitle()
		{
			Host.Fresh();
			StartGame();
		}

		/// <summary>The start, keeping the server's players (set up by the test).</summary>
		public static void StartGame()
		{
			Start.Scenes.Load(0, "", false);
			Assert(Host.RunUntil(() => Title.Instance != null && Object.FindObjectOfType(typeof(TermPolicy)) != null), "the title's terms");
		}

		public static void AgreeTerms()
		{
			TermPolicy terms = Object.FindObjectOfType(typeof(TermPolicy)) as TermPolicy;
			Toggle(terms, "OnTogglePolicy");
			Toggle(terms, "OnToggleTerm");
		}

		public static void Toggle(MonoBehaviour target, string handler)
		{
			UIToggle toggle = new GameObject(handler).AddComponent<UIToggle>();
			toggle.onChange.Add(new EventDelegate(target, handler));
			toggle.value = true;
		}

		/// <summary>A tap on a button of that name whose message goes to target.</summary>
		public static void Click(GameObject target, string button, string functionName)
		{
			GameObject go = new GameObject(button);
			UIButtonMessage message = go.AddComponent<UIButtonMessage>();
			message.target = target;
			message.functionName = functionName;
			go.SendMessage("OnClick");
		}

		/// <summary>Up to the login buttons (no saved login).</summary>
		public static FaceBookID_Login_NGUI ToLoginButtons()
		{
			Host.Fresh();
			return ToLoginButtonsKeepingServer();
		}

		public static FaceBookID_Login_NGUI ToLoginButtonsKeepingServer()
		{
			StartGame();
			AgreeTerms();
			FaceBookID_Login_NGUI login = FaceBookID_Login_NGUI.Instance;
			Assert(Host.RunUntil(() => login.Login_Btn_grp.activeSelf), "the login buttons");
			return login;
		}

		/// <summary>A new guest who picks the nickname, logged in and on the map select; unless
		/// asked for, the tutorial counts as done (the server has the guest's help flags set).
		/// before: what the server is given first (set up by the test).</summary>
		public static void ToMapSelect(string nickname = "Angler", bool tutorialDone = false, System.Action before = null)
		{
			Host.Fresh();
			if (tutorialDone)
			{
				Host.Server.Handle(4021, "{\"facebookid\":\"-1\",\"idfa\":\"\"}");
				for (int help = 1; help <= 30; help++) Host.Server.Handle(4014, "{\"userIndex\":1,\"helpNum\":" + help + "}");
			}
			if (before != null) before();
			FaceBookID_Login_NGUI login = ToLoginButtonsKeepingServer();
			Click(login.gameObject, "Guest_Btn", "OnClickBtn_Login");
			Assert(Host.RunUntil(() => login.nickInputPopup.activeSelf), "the nickname popup");
			login.nickInput.value = nickname;
			Click(login.gameObject, "NickRegistBtn", "OnClickBtn_Login");
			Assert(Host.RunUntil(() => GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect
				&& !RF2UI_Control.instance().facebook_json.getNetworkLocks()), "the map select");
		}

		/// <summary>The map select's settings button, and the popup's first frame.</summary>
		public static Setting_Phone_Panel OpenSettings()
		{
			Click(RF2UI_Control.instance().popup_control.gameObject, "SettingBtn", "ShowSetting");
			Host.RunUntil(() => false, 0.1f);
			Setting_Phone_Panel settings = Object.FindObjectOfType(typeof(Setting_Phone_Panel)) as Setting_Phone_Panel;
			Assert(settings != null, "the settings after their first frame");
			return settings;
		}

		/// <summary>A touch of one frame.</summary>
		public static void Touch(TouchPhase phase, float x, float y)
		{
			Input.Feed(new[] { new Touch { fingerId = 0, phase = phase, position = new Vector2(x, y) } });
			PlayerLoop.Run(1f / 30f);
		}

		/// <summary>The player's cast: a swipe up over half the screen.</summary>
		public static void SwipeUp()
		{
			Touch(TouchPhase.Began, Screen.width / 2f, Screen.height * 0.2f);
			Touch(TouchPhase.Ended, Screen.width / 2f, Screen.height * 0.8f);
		}

		/// <summary>The reel's place on the screen (pixels), from its place in the UI.</summary>
		public static Vector2 ReelOnScreen()
		{
			Vector3 reel = BattleUI.Instance().reelControl.transform.position;
			float scale = Screen.height / 960f;
			return new Vector2(reel.x * scale + Screen.width / 2f, reel.y * scale + Screen.height / 2f);
		}

		/// <summary>A finger on the reel (one touch winds it) until the condition holds.</summary>
		public static bool Reel(System.Func<bool> until, float seconds = 30f)
		{
			Vector2 at = ReelOnScreen();
			Touch(TouchPhase.Began, at.x, at.y);
			float end = Time.time + seconds;
			while (!until() && Time.time < end)
			{
				Touch(TouchPhase.Stationary, at.x, at.y);
			}
			Touch(TouchPhase.Ended, at.x, at.y);
			return until();
		}

		/// <summary>The new player's tutorial as the player plays it, until the condition holds: taps
		/// its talks and the buttons it shows, casts, winds in the bite and the fight, releases the
		/// fish landed and confirms the notices.</summary>
		public static void Tutorial(System.Func<bool> until, float seconds = 120f)
		{
			HelpMgr help = HelpMgr.Instance();
			RF2UI_Control hub = RF2UI_Control.instance();
			float end = Time.time + seconds;
			while (!Host.RunUntil(until, 0.3f) && Time.time < end)
			{
				eState state = StateManager.Instance() != null ? StateManager.Instance().gameState : eState.state_None;
				if (hub.popup_control.Popup_General_Panel.Root.activeSelf) Click(hub.popup_control.gameObject, "3_positive_btn_ok", "OnClick_GeneralPopup");
				else if (help.goWelcome.activeSelf || help.goTalk.activeSelf) help.OnClickTalk();
				else if (help.CheckPlayingTalk(1)) help.OnClickGoButton();
				else if (help.CheckPlayingTalk(7)) help.OnClickBackButton();
				else if (state == eState.state_Idle && help.IsPossSwipe()) SwipeUp();
				else if (state == eState.state_Lure || state == eState.state_Battle)
					Reel(() => StateManager.Instance().gameState != state || help.goWelcome.activeSelf || help.goTalk.activeSelf, 10f);
				else if (state == eState.state_Result && hub.BattleResult_grp.TrReleaseBtn.gameObject.activeInHierarchy) hub.BattleResult_grp.TrReleaseBtn.SendMessage("OnClick");
				else if (help.IsPlayingTalk()) help.OnclickQuestGoButton();
			}
			Assert(until(), "the tutorial's goal");
		}

		public static bool Answered(int code)
		{
			return Host.Server.Answered.Contains(code);
		}

		static void Assert(bool reached, string what)
		{
			Xunit.Assert.True(reached, "did not reach " + what + "; errors: " + string.Join(" | ", Host.Errors.Take(3)));
		}
	}
}
