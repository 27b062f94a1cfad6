using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	/// <summary>The map select, setting off, and fishing.</summary>
	public class FishingTests
	{
		static RF2UI_Control Hub { get { return RF2UI_Control.instance(); } }

		/// <summary>A player who has played before (nickname chosen, the tutorial done) logs in
		/// as a guest and reaches the map select.</summary>
		internal static void ToMapSelectVeteran(System.Action before = null)
		{
			Host.Fresh();
			Host.Server.Handle(4021, "{\"facebookid\":\"-1\",\"idfa\":\"\"}");
			Host.Server.Handle(4022, "{\"facebookid\":\"-1\",\"idfa\":\"\",\"nickName\":\"Angler\"}");
			for (int help = 1; help <= 30; help++) Host.Server.Handle(4014, "{\"userIndex\":1,\"helpNum\":" + help + "}");
			if (before != null) before();
			FaceBookID_Login_NGUI login = Play.ToLoginButtonsKeepingServer();
			Play.Click(login.gameObject, "Guest_Btn", "OnClickBtn_Login");
			Assert.True(Host.RunUntil(() => SelectMapPanel.Instance() != null && Play.Answered(9001)));
			// The map select's screen starts (SelectMapControl.StartUI) in its first frames.
			Host.RunUntil(() => false, 0.2f);
		}

		/// <summary>A button of the general popup.</summary>
		static void Answer(string button)
		{
			Play.Click(Hub.popup_control.gameObject, button, "OnClick_GeneralPopup");
		}

		/// <summary>A player who has played before, from the start to the fishing screen.</summary>
		internal static void ToBattle(System.Action before = null, bool expert = false)
		{
			ToMapSelectVeteran(before);
			GoFishing(expert);
		}

		/// <summary>From the map select: go fishing on the first map in the normal (or expert) mode,
		/// through the prepare window, to the fishing screen waiting for a cast.</summary>
		internal static void GoFishing(bool expert = false)
		{
			Host.RunUntil(() => false, 1f);
			Assert.True(Host.Errors.Count <= 1, string.Join("\n----\n", Host.Errors.Distinct().Take(8)));
			Host.Errors.Clear();
			if (expert) SelectMapPanel.Instance().OnClickGoExpert();
			else SelectMapPanel.Instance().OnClickGoNormal();
			Assert.True(Hub.Root_grp[8].activeSelf, string.Join("\n", Host.Errors.Take(5)));
			SetOff();
		}

		/// <summary>From the prepare window to the fishing screen waiting for a cast.</summary>
		internal static void SetOff()
		{
			Hub.Prepare_grp.go_btn_gofishing.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => StateManager.Instance() != null && StateManager.Instance().gameState == eState.state_Idle && BattleUI.Instance().IsBattleStart));
			Host.RunUntil(() => false, 1f);
		}

		static eState State { get { return StateManager.Instance().gameState; } }

		/// <summary>Cast, then wind the lure in until a fish bites.</summary>
		static void CastAndHook()
		{
			SwipeUp();
			Assert.True(Host.RunUntil(() => State == eState.state_Lure, 5f), "no cast: " + State);
			Assert.True(Reel(() => State != eState.state_Lure), "no bite");
			Assert.Equal(eState.state_Battle, State);
		}

		/// <summary>The fight as a player fights it: wind while the tension is under the line's
		/// limit, let go when it nears it.</summary>
		static void Fight(float seconds = 300f)
		{
			Vector2 at = ReelOnScreen();
			bool holding = false;
			float end = Time.time + seconds;
			while (State == eState.state_Battle && Time.time < end)
			{
				float tension = GameData.Instance().Tension / Player.Instance().Tension;
				bool far = GameData.Instance().Distance > MapManager.Instance().mapSetting.lineSnapDistance * 0.7f;
				bool wind = tension < 0.9f && (holding || far || tension < 0.4f);
				if (wind != holding) Touch(wind ? TouchPhase.Began : TouchPhase.Ended, at.x, at.y);
				else Touch(wind ? TouchPhase.Stationary : TouchPhase.Moved, at.x, at.y);
				holding = wind;
			}
			if (holding) Touch(TouchPhase.Ended, at.x, at.y);
		}

		/// <summary>After a lost fish: the lure is not bought back, the notice is confirmed, back to idle.</summary>
		static void DeclineLureRecovery()
		{
			Assert.True(Host.RunUntil(() => Hub.popup_control.Popup_LureRecover_Panel.Root.activeSelf, 5f));
			Play.Click(Hub.popup_control.gameObject, "2_negative_btn", "OnClickLureRecover");
			Assert.True(Host.RunUntil(() => Hub.popup_control.Popup_General_Panel.Root.activeSelf, 5f));
			Answer("3_positive_btn_ok");
			Assert.True(Host.RunUntil(() => State == eState.state_Idle, 5f));
			Host.RunUntil(() => false, 1f);
		}

		/// <summary>Casts (the first fish from the roll given: 70 a grade 1 one, worth its experience)
		/// and fights until a fish is landed and the result shows; a fish too strong for the starter
		/// gear breaks the line, its lure is not bought back and the player casts again; atResult
		/// runs before the result's first frame; below bounds the cast's second roll.</summary>
		internal static void Land(int roll = 70, System.Action atResult = null, int below = 100)
		{
			Roll(roll, below);
			for (int attempt = 0; attempt < 8; attempt++)
			{
				CastAndHook();
				Fight();
				Assert.True(Host.RunUntil(() => State == eState.state_Result || State == eState.state_Failed, 10f), State.ToString());
				if (State == eState.state_Result && atResult != null) atResult();
				PlayerLoop.Step(1f / 30f);
				if (State == eState.state_Result) return;
				DeclineLureRecovery();
			}
			Assert.Fail("no fish landed");
		}

		/// <summary>Lets go of the reel: the fish (a grade 1 one) runs out the line until it snaps.</summary>
		static void SnapTheLine()
		{
			Roll(70);
			CastAndHook();
			Assert.True(Host.RunUntil(() => State != eState.state_Battle, 300f));
			Assert.Equal(eState.state_Failed, State);
			PlayerLoop.Step(1f / 30f);
		}

		[Fact]
		public void Setting_off_from_the_prepare_window_loads_the_map_and_a_cast_takes_its_energy()
		{
			ToBattle();
			Assert.Equal(GameMain.SceneNum.Battle, GameMain.Instance().CurrentScene);
			Assert.NotNull(GameObject.Find("Map0_0(Clone)"));
			int cost = Hub.spendEnergy[Hub.selectMapControl.SpendEnergyCode];
			Assert.Equal(1, Hub.selectMapControl.SpendEnergyCode);

			SwipeUp();
			Assert.True(Host.RunUntil(() => Play.Answered(6003) && !Hub.facebook_json.getNetworkLocks(), 5f));
			Host.RunUntil(() => false, 0.5f);
			Assert.Equal(GameServerStandIn.Rules.MaxEnergy - cost, (int)Player.Instance().Energy);
		}

		[Fact]
		public void A_fish_fought_in_is_landed_reported_and_released_back_to_idle()
		{
			ToBattle();
			int exp = (int)Player.Instance().TotalExp;
			Land();
			Assert.True(Host.RunUntil(() => Player.Instance().TotalExp > exp && Play.Answered(6009), 5f));
			Assert.True(Play.Answered(6004));
			Assert.Empty(Host.Errors);   // the lift whitens the screen with the result's camera fade

			Host.Errors.Clear();
			Hub.BattleResult_grp.TrReleaseBtn.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => State == eState.state_Idle, 5f), string.Join("\n", Host.Errors.Distinct()));
			Assert.Equal(0, Player.Instance().FishTanks.GetFishCount());
			// The experience's effect flew to the bar and hid itself at its sound's end.
			Assert.False(Hub.VFX_GetReward_Exp.gameObject.activeSelf, string.Join("\n", Host.Errors.Distinct()));
		}

		[Fact]
		public void A_fish_landed_and_kept_goes_into_the_tank()
		{
			ToBattle();
			// A grade 0 fish, as the starter tank takes.
			Land(69);
			Assert.True(Host.RunUntil(() => Hub.Root_grp[12].activeSelf && Play.Answered(6004) && !Hub.facebook_json.getNetworkLocks(), 5f));
			Hub.BattleResult_grp.Result_Panel_grp[0].transform.FindChild("Keep_btn").gameObject.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => State == eState.state_Idle, 5f), State.ToString());
			Assert.True(Play.Answered(6007));
			Assert.Equal(1, Player.Instance().FishTanks.GetFishCount());
		}

		[Fact]
		public void A_broken_line_loses_the_lure_wears_the_gear_and_the_lure_is_bought_back()
		{
			ToBattle();
			int lures = Player.Instance().GetSelectLureData().Quantity;
			float rod = Player.Instance().GetSelectRodData().CurDuration;
			SnapTheLine();
			Assert.Equal(1, Hub.popup_control.m_iPopupState_Battle);
			Assert.Equal(lures - 1, Player.Instance().GetSelectLureData().Quantity);
			Assert.True(Player.Instance().GetSelectRodData().CurDuration < rod);
			Assert.True(Host.RunUntil(() => Hub.popup_control.Popup_LureRecover_Panel.Root.activeSelf, 5f));

			Play.Click(Hub.popup_control.gameObject, "2_positive_btn", "OnClickLureRecover");
			Assert.True(Host.RunUntil(() => Play.Answered(5010) && Hub.popup_control.Popup_General_Panel.Root.activeSelf, 5f));
			Assert.Equal(lures, Player.Instance().GetSelectLureData().Quantity);
			Host.Errors.Clear();
			Answer("3_positive_btn_ok");
			Assert.True(Host.RunUntil(() => State == eState.state_Idle, 5f), Hub.popup_control.m_iPopupState + " gp=" + Hub.popup_control.Popup_General_Panel.Root.activeSelf + " kind=" + typeof(RF2UI_Popup_Control).GetField("m_iGeneral_kind", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public).GetValue(Hub.popup_control) + " b=" + typeof(RF2UI_Popup_Control).GetField("m_ibucks_sIndex", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public).GetValue(Hub.popup_control) + string.Join("\n", Host.Errors.Distinct()));
		}
	
		[Fact]
		public void A_locked_map_opens_for_its_price_in_bucks_and_a_short_balance_is_refused()
		{
			ToMapSelectVeteran();
			Assert.False(Hub.CheckOpenMap(1, 0));
			Play.Click(SelectMapPanel.Instance().gameObject, "Next_btn", "OnClickNextPage");
			SelectMapSetting page = SelectMapPanel.Instance().map[1];
			Assert.True(page.NormalLock.gameObject.activeSelf);

			// The lock shows the map's price and is its buy button; the game shows the map opened.
			page.NormalLock.gameObject.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => Play.Answered(5018) && !Hub.facebook_json.getNetworkLocks(), 5f));
			Assert.Equal(1, Player.Instance().MapOpenState_Normal[1]);
			Assert.True(Hub.CheckOpenMap(1, 0));
			Assert.False(page.NormalLock.gameObject.activeSelf);
			Assert.Equal(50 - 40, (int)Player.Instance().Bucks);
			OpenMapPopup opened = Hub.popup_control.popup_openMap_Panel;
			Assert.True(Host.RunUntil(() => opened.objMapOpenWindow.activeSelf, 5f));
			Play.Click(opened.gameObject, "Close_btn", "OnClickClose");
			Assert.False(opened.gameObject.activeSelf);

			// The expert map costs 60: the game itself refuses it and asks nothing of the server.
			page.ExpertLock.gameObject.SendMessage("OnClick");
			Host.RunUntil(() => false, 1f);
			Assert.Equal(1, Host.Server.Answered.Count(c => c == 5018));
			Assert.Equal(0, Player.Instance().MapOpenState_Ex[1]);
			Assert.Equal(10, (int)Player.Instance().Bucks);
			Assert.Equal(PopupManager.Instance().GetPopupMessage(4), Hub.popup_control.Popup_General_Panel.text_Label.text);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void A_paused_fight_is_revived_for_bucks_a_power_up_refused_for_want_of_them_then_abandoned_to_idle()
		{
			// 40 of the 50 bucks spent on consumables: 10 left, the revive's price.
			ToBattle(() => Host.Server.Handle(5006, "{\"userIndex\":1,\"type\":2,\"shopindex\":1000705,\"bcount\":4}"));
			CastAndHook();
			BattleUI.Instance().BattleUI_PauseBTN();
			Host.RunUntil(() => false, 0.2f);
			Assert.Equal(eState.state_Pause, State);

			Play.Click(Hub.popup_control.gameObject, "2_negative_btn_pause", "OnClickQuestInfo");
			Answer("2_positive_btn");
			Assert.True(Host.RunUntil(() => Play.Answered(5008) && !Hub.facebook_json.getNetworkLocks(), 5f));
			Assert.False(Play.Answered(5018));
			Assert.Equal(0, Player.Instance().GetTempBucks);
			Answer("3_positive_btn_ok");
			Assert.True(Host.RunUntil(() => (int)Player.Instance().Bucks == 0, 5f));

			// The power-up's price (10, from 4008) is offered and the empty balance refused.
			Play.Click(Hub.popup_control.gameObject, "2_PowerUp_btn", "OnClickQuestInfo");
			Assert.Equal(PopupManager.Instance().GetPopupMessage(89).Replace("#", "10"), Hub.popup_control.Popup_General_Panel.text_Label.text);
			Answer("2_positive_btn");
			Assert.Equal(PopupManager.Instance().GetPopupMessage(4), Hub.popup_control.Popup_General_Panel.text_Label.text);
			Host.RunUntil(() => false, 0.5f);
			Assert.Equal(1, Host.Server.Answered.Count(c => c == 5008));

			Play.Click(Hub.popup_control.gameObject, "2_negative_btn_pauseToidle", "OnClickQuestInfo");
			Assert.True(Host.RunUntil(() => Play.Answered(5011) && State == eState.state_Idle, 10f), State.ToString());
		}

		[Fact]
		public void A_catch_posted_earns_the_brag_reward()
		{
			ToBattle();
			Land();
			FacebookPost post = (FacebookPost)Start.Placeholders.Scene(typeof(FacebookPost))[typeof(FacebookPost)];
			PlayerLoop.MakePlaceholder(post.gameObject);
			post.setSetting(new Texture2D(4, 4), 0, 0, "My catch");

			post.onClick_Facebook(new GameObject("BTN_Post"));
			Assert.True(Host.RunUntil(() => Play.Answered(6010), 5f));
			Host.RunUntil(() => false, 0.5f);
			Assert.Equal(GameServerStandIn.Rules.BragPoints, Player.Instance().FriendPoint);
		}

		[Fact]
		public void A_cast_needs_the_map_s_energy()
		{
			ToMapSelectVeteran();
			for (int i = 0; i < GameServerStandIn.Rules.MaxEnergy / 2; i++)
				Host.Server.Handle(6003, "{\"userIndex\":1,\"fishing_type\":1,\"item1\":0}");
			Assert.StartsWith("{\"ret\":0", Host.Server.Handle(6003, "{\"userIndex\":1,\"fishing_type\":1,\"item1\":0}"));
			SelectMapPanel.Instance().OnClickGoNormal();
			Hub.Prepare_grp.go_btn_gofishing.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => StateManager.Instance() != null && BattleUI.Instance().IsBattleStart && Play.Answered(4000)));
			Host.RunUntil(() => false, 1f);
			int casts = Host.Server.Answered.Count(c => c == 6003);

			SwipeUp();
			Host.RunUntil(() => false, 1f);
			Assert.Equal(eState.state_Idle, State);
			Assert.Equal(casts, Host.Server.Answered.Count(c => c == 6003));
			Assert.True(Hub.popup_control.Popup_General_Panel.Root.activeSelf);
		}

		/// <summary>Sets the fish roll's generator (Well512, the game's own) so that its next roll
		/// of 0-99 is kind, and the one after it under below.</summary>
		internal static void Roll(int kind, int below = 100)
		{
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
			System.Action<uint> seed = x =>
			{
				uint[] state = new uint[16];
				state[15] = x;
				typeof(WellRandom.Well512).GetField("state", flags).SetValue(null, state);
				typeof(WellRandom.Well512).GetField("index", flags).SetValue(null, 0u);
			};
			uint n = 0;
			for (; ; n++)
			{
				seed(n);
				if (WellRandom.Well512.Next() % 100 == kind && WellRandom.Well512.Next() % 100 < below) break;
			}
			seed(n);
		}

		/// <summary>Gives up the fight from the pause, back to idle.</summary>
		static void Abandon()
		{
			int abandoned = Host.Server.Answered.Count(c => c == 5011);
			BattleUI.Instance().BattleUI_PauseBTN();
			Host.RunUntil(() => false, 0.2f);
			Play.Click(Hub.popup_control.gameObject, "2_negative_btn_pauseToidle", "OnClickQuestInfo");
			Assert.True(Host.RunUntil(() => Host.Server.Answered.Count(c => c == 5011) > abandoned && State == eState.state_Idle, 10f), State.ToString());
			Host.RunUntil(() => false, 1f);
		}

		static int ItemCount(int id)
		{
			ItemData item = Player.Instance().Inventory.GetItemDataFromID(id);
			return item == null ? 0 : item.Quantity;
		}

		[Fact]
		public void A_pheromone_bought_in_the_prepare_window_is_switched_on_and_spent_by_the_cast()
		{
			ToMapSelectVeteran();
			SelectMapPanel.Instance().OnClickGoNormal();
			PrepareWindow prepare = Hub.Prepare_grp.m_PrepareWindow;
			prepare.ItemSlot[1].OnClickItem();
			Assert.False(Player.Instance().UsePeromon);
			int price = Hub.GetPrepareItemBucks(1);

			prepare.OnClickBuyItem();
			ItemPurchasePopup popup = Hub.popup_control.popup_ItemPurchase;
			Assert.True(popup.gameObject.activeSelf);
			popup.OnClickPurchase();
			Assert.True(Host.RunUntil(() => Play.Answered(5006) && !Hub.facebook_json.getNetworkLocks(), 5f));
			int bought = ItemCount(409);
			Assert.True(bought > 0);
			Assert.Equal(50 - price, Player.Instance().GetTempBucks);
			Assert.True(Player.Instance().UsePeromon);
			Answer("3_positive_btn_ok");

			SetOff();
			SwipeUp();
			Assert.True(Host.RunUntil(() => Play.Answered(6003) && !Hub.facebook_json.getNetworkLocks(), 5f));
			Host.RunUntil(() => false, 0.5f);
			Assert.Equal(bought - 1, ItemCount(409));

			// None left: the item window's slot offers the pheromone again.
			ItemWindow items = (ItemWindow)Object.FindObjectOfType(typeof(ItemWindow));
			items.OnClickItemWindow(new GameObject("item_slot_2"));
			Answer("2_positive_btn");
			Assert.True(Host.RunUntil(() => Host.Server.Answered.Count(c => c == 5006) == 2 && !Hub.facebook_json.getNetworkLocks(), 5f));
			Assert.Equal(1, ItemCount(409));
		}

		[Fact]
		public void A_treasure_chest_pays_its_reward_and_a_bottle_offers_a_sub_mission()
		{
			ToBattle();
			for (int attempt = 0; attempt < 12; attempt++)
			{
				Roll(0);
				CastAndHook();
				if (FishManager.Instance().fishId == 902) break;
				Abandon();
			}
			Assert.Equal(902, FishManager.Instance().fishId);
			Fight();
			Assert.True(Host.RunUntil(() => State == eState.state_Result, 10f), State.ToString());
			Assert.True(Host.RunUntil(() => Hub.Root_grp[12].activeSelf && Play.Answered(6004) && !Hub.facebook_json.getNetworkLocks(), 5f));
			int coins = (int)Player.Instance().Coins;
			Assert.Equal(coins + GameServerStandIn.StandInServer.TreasureCoins, Player.Instance().GetTempCoins);

			Hub.BattleResult_grp.Result_Panel_grp[1].transform.FindChild("OK_btn").gameObject.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => State == eState.state_Reward && Hub.popup_control.Popup_DailyGift_Panel.Root.activeSelf, 5f), State.ToString());
			Play.Click(Hub.popup_control.gameObject, "OK_btn", "OnClickDailyGift");
			Assert.True(Host.RunUntil(() => State == eState.state_Idle, 5f), State.ToString());
			Assert.Equal(coins + GameServerStandIn.StandInServer.TreasureCoins, (int)Player.Instance().Coins);

			// The bottle (903) is hooked only by an item roll of a kind FishSelect never asks for
			// (ItemSelect(0) draws 900-902): a landed item stands in for it.
			Host.RunUntil(() => false, 1f);
			Roll(0);
			CastAndHook();
			Fight();
			Assert.True(Host.RunUntil(() => State == eState.state_Result, 10f), State.ToString());
			Assert.True(Host.RunUntil(() => Hub.Root_grp[12].activeSelf, 5f));
			FishManager.Instance().fishId = 903;
			Hub.BattleResult_grp.Result_Panel_grp[1].transform.FindChild("OK_btn").gameObject.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => State == eState.state_Mission && Hub.popup_control.Popup_SubMission_Panel.Root.activeSelf, 5f), State.ToString());
			Assert.Equal("Catch 3 fish", Hub.popup_control.Popup_SubMission_Panel.text_Label_1.text);
			Play.Click(Hub.popup_control.gameObject, "2_positive_btn", "OnClickSubMission");
			Assert.True(Host.RunUntil(() => State == eState.state_Idle, 5f), State.ToString());
			Assert.True(MissionManager.Instance().MissionStart);
		}

		[Fact]
		public void A_named_fish_appears_at_a_catch_s_result_on_an_expert_map_after_seven_fish_rolls()
		{
			// Rank 3 (level 4) is the least a named fish appears to.
			ToBattle(() => Host.Server.Handle(6004, "{\"userIndex\":1,\"gExp\":600}"), true);
			// Every fish rolled on an expert map counts to the check's 7: six here, the landed one the seventh.
			for (int cast = 0; cast < 6; cast++)
			{
				Roll(69);
				CastAndHook();
				Abandon();
			}
			// The result's named-fish roll (2 in 100) comes out under 2.
			int seed = -1;
			do Random.seed = ++seed; while (Random.Range(0, 100) >= 2);
			Land(69, () => Random.seed = seed);
			Assert.True(GameData.Instance().NamedFishAppeared);

			Hub.BattleResult_grp.TrReleaseBtn.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => State == eState.state_NamedFishEvent, 5f), State.ToString());
			PlayerLoop.Step(1f / 30f);
			Assert.Equal(1, GameData.Instance().NamedFishCount);
			Assert.True(Host.RunUntil(() => State == eState.state_Idle, 5f), State.ToString());
			Host.RunUntil(() => false, 1f);
			// Each cast while the named fish is out counts; past 7 the event is entered again and ends it.
			for (int cast = 0; cast < 7; cast++)
			{
				Assert.True(GameData.Instance().NamedFishAppeared);
				Roll(69);
				CastAndHook();
				Abandon();
			}
			Assert.False(GameData.Instance().NamedFishAppeared);
			Assert.Equal(0, GameData.Instance().NamedFishCount);
			Assert.Equal(eState.state_Idle, State);
		}

		[Fact]
		public void The_fish_roll_draws_an_item_or_a_fish_of_the_lure_s_grade_from_the_map()
		{
			ToBattle();
			// The starter lure's grade thresholds: under 70 grade 0, under 100 grade 1.
			Roll(69);
			CastAndHook();
			Assert.Contains(FishManager.Instance().fishId, new[] { 0, 1, 2, 7, 8 });
			Abandon();
			Roll(70);
			CastAndHook();
			Assert.Equal(18, FishManager.Instance().fishId);
			Abandon();
			// 5 is a boss roll; the starter lure reaches no boss, so its first full grade is drawn.
			Roll(5);
			CastAndHook();
			Assert.Equal(18, FishManager.Instance().fishId);
			Abandon();
			Roll(4);
			CastAndHook();
			Assert.InRange(FishManager.Instance().fishId, 900, 902);
		}

		/// <summary>The line's durability at the last frame of the fight (the fight wears it too).</summary>
		static float lineInBattle;

		/// <summary>Winds without letting go until the line breaks; the frames the tension stayed
		/// over the line's limit before it broke.</summary>
		static int WindUntilBroken()
		{
			Vector2 at = ReelOnScreen();
			int over = 0;
			Touch(TouchPhase.Began, at.x, at.y);
			float end = Time.time + 300f;
			while (State == eState.state_Battle && Time.time < end)
			{
				Touch(TouchPhase.Stationary, at.x, at.y);
				if (State == eState.state_Battle) over = GameData.Instance().Tension > Player.Instance().Tension ? over + 1 : 0;
				if (State == eState.state_Battle) lineInBattle = Player.Instance().GetSelectLineData().CurDuration;
				Assert.True(GameData.Instance().Distance <= MapManager.Instance().mapSetting.lineSnapDistance);
			}
			Touch(TouchPhase.Ended, at.x, at.y);
			return over;
		}

		[Fact]
		public void Wound_past_its_tension_limit_the_line_breaks_let_go_it_snaps_past_its_distance()
		{
			ToBattle();
			Roll(70);
			CastAndHook();
			// Wound over the limit the line holds three frames and breaks on the fourth.
			Assert.Equal(3, WindUntilBroken());
			Assert.Equal(eState.state_Failed, State);
			Assert.Equal(2, Hub.popup_control.m_iPopupState_Battle);
			DeclineLureRecovery();

			Roll(70);
			CastAndHook();
			// The fish runs the line out; it holds up to the snap distance and snaps on the frame
			// after the fish takes it past.
			float snap = MapManager.Instance().mapSetting.lineSnapDistance;
			int past = 0;
			float end = Time.time + 300f;
			while (State == eState.state_Battle && Time.time < end)
			{
				PlayerLoop.Run(1f / 30f);
				if (State == eState.state_Battle && GameData.Instance().Distance > snap) past++;
			}
			Assert.Equal(eState.state_Failed, State);
			Assert.Equal(1, Hub.popup_control.m_iPopupState_Battle);
			Assert.Equal(1, past);
		}

		[Fact]
		public void A_lost_fish_wears_the_rod_and_line_by_two_to_five_percent_and_a_worn_out_rod_to_nothing()
		{
			ToBattle(() => Host.Server.SetDurability(1, 100, 1));
			Assert.Equal(1f, Player.Instance().GetSelectRodData().CurDuration);
			Roll(70);
			CastAndHook();
			WindUntilBroken();
			Assert.Equal(eState.state_Failed, State);
			Assert.InRange(Player.Instance().GetSelectLineData().CurDuration, lineInBattle * 0.95f, lineInBattle * 0.98f);
			Assert.Equal(0f, Player.Instance().GetSelectRodData().CurDuration);
			Assert.True(Host.RunUntil(() => Play.Answered(6009), 5f));
		}
	}
}
