using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Jobs J5-J12 (issue 4): the map select, setting off, and fishing.</summary>
	public class FishingTests
	{
		static RF2UI_Control Hub { get { return RF2UI_Control.instance(); } }

		/// <summary>A player who has played before (nickname chosen, the tutorial done) logs in
		/// as a guest and reaches the map select.</summary>
		static void ToMapSelectVeteran()
		{
			Host.Fresh();
			Host.Server.Handle(4021, "{\"facebookid\":\"-1\",\"idfa\":\"\"}");
			Host.Server.Handle(4022, "{\"facebookid\":\"-1\",\"idfa\":\"\",\"nickName\":\"Angler\"}");
			for (int help = 1; help <= 30; help++) Host.Server.Handle(4014, "{\"userIndex\":1,\"helpNum\":" + help + "}");
			FaceBookID_Login_NGUI login = Play.ToLoginButtonsKeepingServer();
			Play.Click(login.gameObject, "Guest_Btn", "OnClickBtn_Login");
			Assert.True(Host.RunUntil(() => SelectMapPanel.Instance() != null && Play.Answered(9001)));
			// Until the aquarium's sync (9001) is answered by its part, its failure notice is
			// closed as a player would.
			Host.RunUntil(() => false, 0.2f);
			if (Hub.popup_control.Popup_General_Panel.Root.activeSelf) Answer("3_positive_btn_ok");
		}

		/// <summary>A button of the general popup.</summary>
		static void Answer(string button)
		{
			Play.Click(Hub.popup_control.gameObject, button, "OnClick_GeneralPopup");
		}

		/// <summary>From the map select: go fishing on the first map in the normal mode, through the
		/// prepare window, to the fishing screen waiting for a cast.</summary>
		static void ToBattle()
		{
			ToMapSelectVeteran();
			Host.RunUntil(() => false, 1f);
			Assert.True(Host.Errors.Count <= 1, string.Join("\n----\n", Host.Errors.Distinct().Take(8)));
			Host.Errors.Clear();
			SelectMapPanel.Instance().OnClickGoNormal();
			Assert.True(Hub.Root_grp[8].activeSelf, string.Join("\n", Host.Errors.Take(5)));
			Hub.Prepare_grp.go_btn_gofishing.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => StateManager.Instance() != null && StateManager.Instance().gameState == eState.state_Idle && BattleUI.Instance().IsBattleStart),
				string.Join("\n", Host.Errors.Take(5)));
		}

		/// <summary>A touch of one frame.</summary>
		static void Touch(TouchPhase phase, float x, float y)
		{
			Input.Feed(new[] { new Touch { fingerId = 0, phase = phase, position = new Vector2(x, y) } });
			PlayerLoop.Run(1f / 30f);
		}

		/// <summary>The player's cast: a swipe up over half the screen.</summary>
		static void SwipeUp()
		{
			Touch(TouchPhase.Began, Screen.width / 2f, Screen.height * 0.2f);
			Touch(TouchPhase.Ended, Screen.width / 2f, Screen.height * 0.8f);
		}

		/// <summary>The reel's place on the screen (pixels), from its place in the UI.</summary>
		static Vector2 ReelOnScreen()
		{
			Vector3 reel = BattleUI.Instance().reelControl.transform.position;
			float scale = Screen.height / 960f;
			return new Vector2(reel.x * scale + Screen.width / 2f, reel.y * scale + Screen.height / 2f);
		}

		/// <summary>A finger on the reel (one touch winds it) until the condition holds.</summary>
		static bool Reel(System.Func<bool> until, float seconds = 30f)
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

		[Fact]
		public void Scratch()
		{
			ToBattle();
			Host.RunUntil(() => false, 1f);
			SwipeUp();
			var idle = StateManager.Instance().GetComponent<cSystemIdle>();
			string dbg = " swipe=" + BattleUI.Instance().Swpie_prf.activeSelf + " t=" + typeof(cSystemIdle).GetField("fCanCastTime", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).GetValue(idle)
			  + " ez=" + Hub.IsEnableEzguiTouchEvent() + " set=" + Hub.IsSetting + " talk=" + HelpMgr.Instance().IsPlayingTalk() + " poss=" + HelpMgr.Instance().IsPossSwipe() + " start=" + BattleUI.Instance().IsBattleStart
			  + " energy=" + Player.Instance().Energy + " spend=" + Hub.spendEnergy[Hub.selectMapControl.SpendEnergyCode] + " H=" + Screen.height + " le=" + GameMain.Instance().LoadingEnd + " bp=" + Hub.blockPanel.activeSelf + " gp=" + Hub.popup_control.Popup_General_Panel.Root.activeSelf + " pb=" + Hub.popup_control.Popup_Back.activeSelf + " ps=" + Hub.popup_control.IsPopupShow
 + " shop=" + ShopInvenMgr.Instance.IsActive + " rp=" + RechargePurchase.Instance.IsActive + " g=" + (GotchaUI.Instance != null) + " r=" + Hub.Root_grp[8].activeSelf+ Hub.Root_grp[11].activeSelf+ Hub.Root_grp[13].activeSelf + " q=" + Hub.popup_control.Popup_030_Queset_Panel.Root.activeSelf + " aq=" + (AquariumUI.Instance != null && AquariumUI.Instance.IsActive()) + " text=" + Hub.popup_control.Popup_General_Panel.text_Label.text + " ans=" + string.Join(",", Host.Server.Answered);
			Assert.True(Host.RunUntil(() => StateManager.Instance().gameState == eState.state_Lure, 5f), dbg + StateManager.Instance().gameState + string.Join("\n----\n", Host.Errors.Distinct().Take(8)));
			Host.RunUntil(() => false, 3f);
			Assert.True(Reel(() => StateManager.Instance().gameState != eState.state_Lure), "reel " + string.Join("\n----\n", Host.Errors.Distinct().Take(8)));
			Assert.Equal(eState.state_Battle, StateManager.Instance().gameState);
			Assert.True(Reel(() => StateManager.Instance().gameState != eState.state_Battle, 60f), "battle " + GameData.Instance().Distance + " " + GameData.Instance().Tension + string.Join("\n----\n", Host.Errors.Distinct().Take(8)));
			Assert.True(false, StateManager.Instance().gameState + " " + string.Join(",", Host.Server.Answered.Skip(60)) + string.Join("\n----\n", Host.Errors.Distinct().Take(8)));
			Host.Errors.RemoveAll(e => e.Contains("GetNormalQuestDesc"));
			Assert.True(Host.Errors.Count == 0, string.Join("\n----\n", Host.Errors.Distinct().Take(8)));
		}
	}
}
