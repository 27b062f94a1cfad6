using System;
using System.Reflection;
using GameServerStandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The server gate, the terms, the login and nickname, the
	/// account switch, and the rules of the reply envelope and the transport they rest on.</summary>
	public class LoginTests
	{
		/// <summary>
		/// Read through the UI hub each time, so it always reaches the instance built after the
		/// latest Host.Fresh.
		/// </summary>
		static RF2Facebook_Json Net { get { return RF2UI_Control.instance().facebook_json; } }

		[Fact]
		public void Server_gate_points_the_client_at_the_server_and_opens_the_login()
		{
			Play.ToLoginButtons();

			Assert.Equal("127.0.0.1", GlobalData.Str_Server_Ip);
			// Assert.Equal on arrays compares element by element, so this checks the order of the
			// answers as well as the codes.
			Assert.Equal(new[] { 2050, 2010, 2020, 7100 }, Host.Server.Answered);
			Assert.Equal(13, GlobalData.Instance().ServerStateStep);
		}

		[Fact]
		public void A_closed_server_forces_the_update_and_a_newer_one_only_offers_it()
		{
			Play.ToTitle();

			// The reply goes straight to the client's handler. With access 0 the update button
			// ends the program; the later reply with access 1 lets the start go on to 2020.
			Net.GetResult_Json(2010, "{\"ret\":1,\"error\":0,\"data\":{\"adStatus\":0,\"access\":0,\"fbStatus\":0,\"curServerVer\":112}}");
			Maintenance closed = (Maintenance)UnityEngine.Object.FindObjectOfType(typeof(Maintenance));
			Assert.True(closed.goUpdate.activeSelf);
			// The handler is given a GameObject and goes by its name, so the name must match the
			// button's.
			closed.SendMessage("OnBtn", new GameObject("XBtn_update"));
			Assert.True(PlayerLoop.QuitRequested);

			Play.ToTitle();
			Net.GetResult_Json(2010, "{\"ret\":1,\"error\":0,\"data\":{\"adStatus\":0,\"access\":1,\"fbStatus\":0,\"curServerVer\":113}}");
			Maintenance newer = (Maintenance)UnityEngine.Object.FindObjectOfType(typeof(Maintenance));
			newer.SendMessage("OnBtn", new GameObject("XBtn_update"));
			Assert.False(PlayerLoop.QuitRequested);
			Assert.True(Host.RunUntil(() => Play.Answered(2020)));
		}

		[Fact]
		public void Envelope_98_shows_the_error_popup_90_the_maintenance_notice_once_and_a_missing_key_throws()
		{
			Play.ToTitle();
			RF2UI_Popup_Control popups = RF2UI_Control.instance().popup_control;

			// Envelope 98 raises the general popup with message 31 and leaves the serverIP in its
			// data untaken.
			Net.GetResult_Json(2050, "{\"ret\":98,\"error\":0,\"data\":{\"serverIP\":\"10.0.0.1\"}}");
			Assert.True(popups.Popup_General_Panel.Root.activeSelf);
			Assert.Equal(PopupManager.Instance().GetPopupMessage(31), popups.Popup_General_Panel.text_Label.text);
			Assert.NotEqual("10.0.0.1", GlobalData.Str_Server_Ip);

			string maintenance = "{\"ret\":90,\"error\":0,\"data\":{\"server_msg\":\"Closed\",\"server_long_msg\":\"\",\"start_time\":0,\"end_time\":0,\"URL\":\"\"}}";
			Net.GetResult_Json(2010, maintenance);
			// The same maintenance reply twice still leaves a single Maintenance object.
			Net.GetResult_Json(2010, maintenance);
			Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Maintenance)));

			// A ret 1 reply with no data key makes the handler throw.
			Assert.ThrowsAny<Exception>(() => Net.GetResult_Json(2010, "{\"ret\":1,\"error\":0}"));
		}

		[Fact]
		public void A_locking_request_drops_others_until_its_reply()
		{
			Play.ToTitle();
			GlobalData.Str_Server_Ip = StandInServer.Address;

			// The first request locks and the second, sent while locked, is dropped; the extra
			// second of frames shows that nothing else arrives afterwards.
			Net.SetJsonData(PACKETINFO.REQ_CHECK_ACCOUNT_4021, true, null);
			Net.SetJsonData(2050, false, null);
			Assert.True(Net.getNetworkLocks());
			Assert.True(Host.RunUntil(() => !Net.getNetworkLocks()));
			Host.RunUntil(() => false, 1f);

			Assert.Equal(new[] { 4021 }, Host.Server.Answered);
		}

		[Fact]
		public void The_body_encryption_round_trips_between_the_client_and_the_server()
		{
			Play.ToTitle();
			// The private methods are found by their names, so renaming either one makes these
			// lookups return null.
			MethodInfo encrypt = typeof(RF2Facebook_Json).GetMethod("AESEncrypt256", BindingFlags.Instance | BindingFlags.NonPublic);
			MethodInfo decrypt = typeof(RF2Facebook_Json).GetMethod("Decrypt256", BindingFlags.Instance | BindingFlags.NonPublic);
			string json = "{\"nickName\":\"Ångler 釣り\",\"userIndex\":7}";

			string sent = (string)encrypt.Invoke(Net, new object[] { json, Crypto.DefaultKey });
			Assert.Equal(json, Crypto.Decrypt(sent, Crypto.DefaultKey));
			string received = (string)decrypt.Invoke(Net, new object[] { Crypto.Encrypt(json, Crypto.DefaultKey), Crypto.DefaultKey });
			// TrimEnd drops any trailing whitespace the client's decryption leaves, so only the
			// text itself is compared.
			Assert.Equal(json, received.TrimEnd());
		}

		[Fact]
		public void The_login_waits_until_both_terms_are_agreed()
		{
			Play.ToTitle();
			TermPolicy terms = (TermPolicy)UnityEngine.Object.FindObjectOfType(typeof(TermPolicy));

			// With one toggle of the two set, two seconds of frames pass with nothing saved and no
			// request sent.
			Play.Toggle(terms, "OnTogglePolicy");
			Host.RunUntil(() => false, 2f);
			Assert.Equal(0, EncryptedPlayerPrefs.GetInt("AgreeTerm", 0));
			Assert.Empty(Host.Server.Answered);

			Play.Toggle(terms, "OnToggleTerm");
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("AgreeTerm", 0));
			Assert.True(Host.RunUntil(() => Play.Answered(2050)));
		}

		[Fact]
		public void A_new_guest_picks_a_nickname_and_the_server_state_is_loaded()
		{
			Play.ToMapSelect("Angler");

			Player player = Player.Instance();
			Assert.True(GlobalData.Instance().UserIndexID > 0);
			Assert.Equal("Angler", GameMain.Instance().NICKNAME);
			Assert.Equal(1000, (int)player.Coins);
			Assert.Equal(50, (int)player.Bucks);
			Assert.Equal(100, (int)player.GetSelectRodData().id);
			// The default of -2 tells an absent key apart from the -1 the guest login saves.
			Assert.Equal(-1, EncryptedPlayerPrefs.GetInt("LOGIN_TYPE", -2));
		}

		[Fact]
		public void A_bad_or_taken_nickname_is_refused()
		{
			Host.Fresh();
			// Another account takes the nickname Angler on the server before the game starts; the
			// KeepingServer helper skips Fresh, so that account stays.
			Host.Server.Handle(4021, "{\"facebookid\":\"someone\",\"idfa\":\"\"}");
			Host.Server.Handle(4022, "{\"facebookid\":\"someone\",\"idfa\":\"\",\"nickName\":\"Angler\"}");
			FaceBookID_Login_NGUI login = Play.ToLoginButtonsKeepingServer();
			Play.Click(login.gameObject, "Guest_Btn", "OnClickBtn_Login");
			Assert.True(Host.RunUntil(() => login.nickInputPopup.activeSelf));

			// The one-letter name is refused on the client and shows the error without a request.
			login.nickInput.value = "a";
			Assert.True(login.IsBadWord(login.nickInput.value));
			Assert.True(login.nickErrorMsg.gameObject.activeSelf);

			login.nickInput.value = "Angler";
			Play.Click(login.gameObject, "NickRegistBtn", "OnClickBtn_Login");
			Assert.True(Host.RunUntil(() => Play.Answered(4022)));
			// Half a second lets the 4022 reply be handled before the label is read.
			Host.RunUntil(() => false, 0.5f);
			Assert.Equal(RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("DuplicateNick"), login.nickErrorMsg.text);
			Assert.True(login.nickInputPopup.activeSelf);
			Assert.Equal(GameMain.SceneNum.Title, GameMain.Instance().CurrentScene);
		}

		[Fact]
		public void Switching_account_clears_the_saved_login_and_restarts_at_the_login_buttons()
		{
			Play.ToMapSelect();
			Setting_Phone_Panel settings = Play.OpenSettings();
			RF2UI_Popup_Control popups = RF2UI_Control.instance().popup_control;

			Play.Click(settings.gameObject, "FBLoginBtn", "OnClick_Setting");
			AccountMgr account = popups.Popup_Account.GetComponent<AccountMgr>();
			Assert.True(account.gameObject.activeSelf);
			Play.Click(account.gameObject, "SwitchBtn", "OnClickSwitch");
			Assert.Equal(PopupManager.Instance().GetPopupMessage(126), popups.Popup_General_Panel.text_Label.text);
			Play.Click(popups.gameObject, "2_positive_btn", "OnClick_GeneralPopup");

			Assert.False(account.gameObject.activeSelf);
			Assert.Equal(-2, EncryptedPlayerPrefs.GetInt("LOGIN_TYPE", 0));
			Assert.True(Host.RunUntil(() => FaceBookID_Login_NGUI.Instance != null && FaceBookID_Login_NGUI.Instance.Login_Btn_grp.activeSelf));
			// Errors has been collecting since Fresh, so this covers the whole login and the
			// account switch.
			Assert.Empty(Host.Errors);
		}
	}
}
