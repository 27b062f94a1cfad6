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
