using Start;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Quests, daily missions, rank-up popups, tutorial help,
	/// attendance, the daily album, the fish album and the spot album, and the rules they rest on.</summary>
	public class QuestTests
	{
		static RF2UI_Control Hub { get { return RF2UI_Control.instance(); } }

		/// <summary>
		/// Counts the server's answers to one code since the last Host.Fresh; the Reply waits
		/// compare against these running totals.
		/// </summary>
		static int Count(int code) { return System.Array.FindAll(Host.Server.Answered, c => c == code).Length; }

		/// <summary>On the map select, with its panel.</summary>
		static SelectMapPanel ToMapSelect(bool tutorialDone = true)
		{
			// Unlike Play.ToMapSelect, tutorialDone defaults to true here, so the server has the
			// help flags set before the login unless a test asks for the tutorial.
			Play.ToMapSelect("Angler", tutorialDone);
			Assert.True(Host.RunUntil(() => DailyAlbum.Instance.isCheckDailyAlbum && SelectMapPanel.Instance() != null));
			// A second of frames lets requests sent on arrival go out before the wait for the
			// lock, so a test starts with no request in flight.
			Host.RunUntil(() => false, 1f);
			Assert.True(Host.RunUntil(() => !Hub.facebook_json.getNetworkLocks()));
			return SelectMapPanel.Instance();
		}

		static void Reply(int code, int n)
		{
			// n is a running total, not a count of new answers: after two claims the next one
			// waits for 3. The failure message lists every answered code and logged error to show
			// where the flow stopped.
			Assert.True(Host.RunUntil(() => Count(code) >= n && !Hub.facebook_json.getNetworkLocks()), "no reply " + code + ": " + string.Join(" ", Host.Server.Answered) + " " + string.Join(" | ", Host.Errors));
			// The extra frames let the answer's handlers update the labels and popups before the
			// test reads them.
			Host.RunUntil(() => false, 0.2f);
		}

		/// <summary>A fish landed on a map (0-7, 100 on in the expert mode), reported as the client
		/// reports it in play: the battle log (2060), then the catch (6004).</summary>
		static void Landed(int fish, int map)
		{
			// Built from the logged-in user's index, so Landed must come after the login; both
			// requests skip the client, which learns of the catches only from its next request.
			string me = "{\"userIndex\":" + GlobalData.Instance().UserIndexID + ",\"fishid\":" + fish;
			Host.Server.Handle(2060, me + ",\"mapIndex\":" + map + ",\"bSuccess\":1}");
			Host.Server.Handle(6004, me + ",\"fishwe\":1.5,\"getSC\":0,\"gExp\":0}");
		}

		/// <summary>
		/// Looked up through the quest popup's root at each use rather than held in a field.
		/// </summary>
		static QuestWindow Window { get { return Hub.popup_control.Popup_030_Queset_Panel.Root.GetComponent<QuestWindow>(); } }

		/// <summary>The window's first map quest row: the first map's, normal mode.</summary>
		static SubQuestItem FirstMapQuest { get { return Window.mGrid.transform.GetChild(0).GetComponent<SubQuestItem>(); } }

		[Fact]
		public void The_first_main_quest_is_claimed_from_the_quest_window_and_the_next_one_shows()
		{
			SelectMapPanel panel = ToMapSelect();

			// Opening the window from the map panel; the wait is for the main quest's done button,
			// which a player with the tutorial done can press at once.
			panel.OnclickQuestMore();
			Assert.True(Host.RunUntil(() => Window.goButtonDone.activeSelf));
			Window.OnClickDone();
			Reply(6020, 1);

			Assert.Equal(1, Player.Instance().Rank);
			Assert.True(Hub.popup_control.Popup_Reward.activeSelf);
			Assert.Equal(Hub.m_UI_SystemFont.GetRankQuestDesc(102), Window.labQuestDesc.text);
			Assert.Equal("Catch 5 fish here.", FirstMapQuest.labQuestDesc.text);

			// The map quest's go button sets off on its map; once five fish are landed there its
			// row offers the reward. Grade 0 fish, which the starter gear lands before it wears out.
			FirstMapQuest.OnClickGo();
			// Fishing starts from the quest row's go button; SetOff and Land are the fishing
			// tests' helpers.
			FishingTests.SetOff();
			for (int i = 1; i <= 5; i++)
			{
				FishingTests.Land(69);
				// The loop index is also the running 6004 total, since this test reports no catch
				// before the loop.
				Reply(6004, i);
				Hub.BattleResult_grp.TrReleaseBtn.SendMessage("OnClick");
				// Releasing the fish must bring the state back to idle before the next Land, or
				// that catch would start over the result screen.
				Assert.True(Host.RunUntil(() => StateManager.Instance().gameState == eState.state_Idle, 5f));
				Host.RunUntil(() => false, 1f);
			}
			int coins = (int)Player.Instance().GetTempCoins;
			Hub.popup_control.ShowQuest_030_Window(0, 0, 0);
			// The row's done button is awaited because it shows only once the reopened window has
			// its data.
			Assert.True(Host.RunUntil(() => FirstMapQuest.goButtonDone.activeSelf, 5f));
			FirstMapQuest.OnClickDone();
			Reply(6020, 2);
			Assert.Equal(coins + 200, (int)Player.Instance().GetTempCoins);
			Assert.True(Hub.popup_control.Popup_Reward.activeSelf);
			// After the claim the same row already counts toward the map's next step, from zero.
			Assert.Equal("0/5", FirstMapQuest.labCount.text);   // the map's next step
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void A_catch_quest_is_refused_until_its_catches_on_its_map_are_reached()
		{
			ToMapSelect();
			Hub.popup_control.ShowQuest_030_Window(1, 0, 0);
			Assert.True(Host.RunUntil(() => Window.goButtonDone.activeSelf));
			Window.OnClickDone();
			Reply(6020, 1);
			int coins = (int)Player.Instance().GetTempCoins;

			// The second quest's claim is answered by the server but, with no catches yet, the
			// client shows a general popup instead of paying.
			Window.OnClickDone();
			Reply(6020, 2);
			Assert.True(Hub.popup_control.Popup_General_Panel.Root.activeSelf);

			// Catches on map 1 don't count toward this quest: after the third claim the coins are
			// unchanged.
			for (int i = 0; i < 3; i++) Landed(5, 1);
			Window.OnClickDone();
			Reply(6020, 3);
			Assert.Equal(coins, (int)Player.Instance().GetTempCoins);

			// The same three catches on map 0 pay 300 coins and move the description to quest 103.
			for (int i = 0; i < 3; i++) Landed(5, 0);
			Window.OnClickDone();
			Reply(6020, 4);
			Assert.Equal(coins + 300, (int)Player.Instance().GetTempCoins);
			Assert.Equal(Hub.m_UI_SystemFont.GetRankQuestDesc(103), Window.labQuestDesc.text);
		}

		[Fact]
		public void A_repair_counts_for_its_daily_mission_whose_reward_is_then_received()
		{
			ToMapSelect();
			DailyMissionItem row = Hub.mDailyMissionEvent.missionItem[0];

			Hub.mDailyMissionEvent.CheckDailyMission(1);
			Reply(6020, 1);
			Assert.True(row.go_btn_receive_grp.collider.enabled);
			int coins = Player.Instance().GetTempCoins;
			row.go_btn_receive_grp.SendMessage("OnClick");
			// The receive click is awaited until the total reaches 3, two answers past the
			// check's.
			Reply(6020, 3);

			Assert.Equal(coins + 100, (int)Player.Instance().GetTempCoins);
			Assert.True(row.go_btn_complete_grp.activeSelf);
			// Row 6's progress moves to (1/3) once one mission's reward is received.
			Assert.Equal("(1/3)", Hub.mDailyMissionEvent.missionItem[6].label_progress_value.text);
		}

		[Fact]
		public void A_daily_mission_counts_up_to_its_goal_pays_once_and_starts_again_the_next_day()
		{
			ToMapSelect();
			DailyMissionItem row = Hub.mDailyMissionEvent.missionItem[2];
			row.go_btn_receive_grp.SendMessage("OnClick");
			Reply(6020, 1);

			// Five reports against a goal of three: the label stops at (3/3).
			for (int i = 0; i < 5; i++) Hub.mDailyMissionEvent.CheckDailyMission(3);
			Reply(6020, 4);
			int coins = Player.Instance().GetTempCoins;
			Assert.Equal("(3/3)", row.label_progress_value.text);
			row.go_btn_receive_grp.SendMessage("OnClick");
			Reply(6020, 5);
			Hub.mDailyMissionEvent.missionItem[6].go_btn_receive_grp.SendMessage("OnClick");
			Reply(6020, 7);
			Assert.Equal(coins + 300, (int)Player.Instance().GetTempCoins);
			Assert.False(row.go_btn_receive_grp.activeSelf);

			// Moves the server's day forward by one; the finally puts it back even if the wait
			// fails, so later requests see the usual day.
			Host.Server.DayShift = 1;
			try
			{
				Hub.facebook_json.GetDailyMissionList();
				Reply(6012, 2);
			}
			finally { Host.Server.DayShift = 0; }
			Assert.Equal("(0/3)", row.label_progress_value.text);
			Assert.False(row.go_btn_complete_grp.activeSelf);
		}

		[Fact]
		public void A_quest_reward_that_raises_the_rank_in_battle_shows_the_rank_up_popup_back_on_the_map_select()
		{
			ToMapSelect();
			FishingTests.GoFishing();

			Hub.popup_control.ShowQuest_030_Window(1, 0, 0);
			Assert.True(Host.RunUntil(() => Window.goButtonDone.activeSelf));
			Window.OnClickDone();
			Reply(6020, 1);
			// The reward taken and the next quest closed over the fishing spot, then back to the
			// harbour with the battle's own button.
			Assert.False(Hub.popup_control.Popup_RankUp_Panel.Root.activeSelf);
			// The reward popup's positive button is found by its path under the popup and handed
			// to the handler as the clicked object.
			Hub.popup_control.OnClickReward_030(Hub.popup_control.Popup_Reward.transform.FindChild("Win_ani").FindChild("Btn_grp").FindChild("620_positive_btn").gameObject);
			Window.OnClickClose();
			Host.RunUntil(() => false, 2f);
			BattleUI.Instance().BattleUI_BackBTN();
			// The rank-up popup stays hidden while in battle and shows only once the scene is back
			// on the map select.
			Assert.True(Host.RunUntil(() => GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect && Hub.popup_control.Popup_RankUp_Panel.Root.activeSelf));
			Assert.Equal("LV.2", Hub.popup_control.Popup_RankUp_Panel.RankLV_higher_Label.text);
			Hub.popup_control.OnClickQuestRankUp();
			Assert.False(Hub.popup_control.IsPopupShow);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void The_legacy_checkers_complete_only_once_started_and_set_and_stay_done()
		{
			// A checker ignores a forced completion before QuestStart, passes after start and
			// force, and fails again once completed and restarted.
			QuestChecker plain = new Quest200();
			plain.QuestForceComplete();
			Assert.False(plain.CheckQuest());
			plain.QuestStart();
			Assert.False(plain.CheckQuest());
			plain.QuestForceComplete();
			Assert.True(plain.CheckQuest());
			plain.QuestComplete();
			plain.QuestStart();
			Assert.False(plain.CheckQuest());

			QuestChecker catchOn5 = new Quest349();
			catchOn5.QuestStart();
			// These static fields are the catch the checker reads; they keep these values after
			// the test. Quest349 passes here only once the mode is 1.
			QuestInfoData.nFishingID = 517; QuestInfoData.nMapIndex = 5; QuestInfoData.nMode = 0;
			Assert.False(catchOn5.CheckQuest());
			QuestInfoData.nMode = 1;
			Assert.True(catchOn5.CheckQuest());
			catchOn5.QuestComplete();
			Assert.False(catchOn5.CheckQuest());
		}

		/// <summary>The base tutorial's last talk (8), tapped through until the server has it.</summary>
		static void TutorialDone()
		{
			HelpMgr help = HelpMgr.Instance();
			// Talk 8 is started directly, and Play.Tutorial taps through it until the base
			// tutorial counts as ended.
			help.StartTalk(8);
			Play.Tutorial(() => help.IsEndBaseTutorial());
		}

		[Fact]
		public void The_base_tutorial_talk_ends_through_the_server_which_remembers_it()
		{
			ToMapSelect(false);
			HelpMgr help = HelpMgr.Instance();
			help.StartTalk(8);
			Assert.Equal(help.GetString("8_1"), help.labTextValueTalk.text);

			TutorialDone();

			// The talk's end sent a single help flag to the server.
			Assert.Equal(1, Count(4014));
			Assert.False(help.Help_Panel.activeSelf);
			Assert.True(help.isCompleteHelp[0]);
			// Asks the server again; the total of 2 includes the login's request, and the base
			// tutorial still counts as ended from the server's reply.
			Hub.facebook_json.SetJsonData(4013, false, null);
			Reply(4013, 2);
			Assert.True(HelpMgr.Instance().IsEndBaseTutorial());
		}

		[Fact]
		public void The_new_players_talks_lead_from_the_map_select_to_the_fishing_spot_and_its_first_cast()
		{
			ToMapSelect(false);
			Play.Tutorial(() => StateManager.Instance() != null && StateManager.Instance().gameState == eState.state_Cast);

			Assert.True(HelpMgr.Instance().isCompleteHelp[3]);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void A_talk_before_the_base_tutorial_is_skipped_and_the_how_to_pages_open()
		{
			ToMapSelect(false);
			HelpMgr help = HelpMgr.Instance();
			help.StartTalk(17);
			// Before the base tutorial ends, talk 17 does not start.
			Assert.False(help.CheckPlayingTalk(17));

			HowToScript howTo = (HowToScript)Placeholders.Scene(typeof(HowToScript))[typeof(HowToScript)];
			howTo.ShowHowTo();
			Assert.True(Hub.ShowHowTo);
		}

		[Fact]
		public void The_first_login_of_a_day_counts_its_attendance_day_and_the_calendar_shows_it()
		{
			ToMapSelect();

			// The map select shows the special week's popup, then, once it is confirmed, the calendar.
			Assert.True(Host.RunUntil(() => SpecialDaily.Instance != null));
			DailyBonusEvent bonus = Hub.mDailyBonusEvent;
			// The calendar stays hidden until the special week's popup is confirmed.
			Assert.False(bonus.gameObject.activeSelf);
			Play.Click(SpecialDaily.Instance.gameObject, "ConfirmBtn", "OnBtn");
			Assert.True(Host.RunUntil(() => bonus.gameObject.activeSelf));
			Assert.True(bonus.attendItem[0].goCheck.activeSelf);
			Assert.False(bonus.attendItem[1].goCheck.activeSelf);
			Assert.Equal("2", bonus.attendItem[1].labDateCount.text);
		}

		[Fact]
		public void The_attendance_counts_one_day_per_day_and_the_special_week_ends_after_seven()
		{
			ToMapSelect();
			RF2Facebook_Json net = Hub.facebook_json;
			net.DailyConnectCheck();
			Reply(4012, 2);
			// The login already had one 4012 answer; this second check of the same day returns ret
			// 0.
			Assert.Equal(0, net.result_Json_4012.ret);

			for (int day = 1; day <= 8; day++)
			{
				Host.Server.DayShift = day;
				net.DailyConnectCheck();
				// Each pass moves the server one more day ahead, so the running total is 2 plus
				// the day.
				Reply(4012, 2 + day);
			}
			Host.Server.DayShift = 0;
			// After eight further days the server reports conCount 2 and fw_day 9, and the special
			// week's popup is no longer asked for.
			Assert.Equal(2, net.result_Json_4012.conCount);
			Assert.Equal(9, net.result_Json_4012.fw_day);
			Assert.False(Hub.bShowSpecialDailyPopup);
		}

		[Fact]
		public void The_daily_album_is_completed_once_its_three_fish_are_caught()
		{
			ToMapSelect();
			DailyAlbum album = DailyAlbum.Instance;
			album.CheckDailyAlbum(-1);
			Reply(6022, 2);
			Assert.True(album.DailyAlbumPanel.activeSelf);
			Assert.False(album.btnComplete.collider.enabled);

			// The album popup is closed with its x button before the catches are reported.
			album.OnClickButton(new GameObject("2_xBtn_popup"));
			foreach (DailyAlbumFish fish in album.dailyAlbumQuest.dailyFish)
				Landed(fish.fishID, 0);
			album.CheckDailyAlbum(-1);
			Reply(6022, 3);
			Assert.True(album.btnComplete.collider.enabled);
			// The reward is read from the label before the claim so the coin check uses the
			// album's own figure.
			int coins = (int)Player.Instance().Coins, reward = int.Parse(album.labRewardCount.text);
			Assert.True(reward > 0);

			album.OnClickButton(new GameObject("14_btn_complete"));
			Reply(6021, 1);
			Assert.Equal(coins + reward, (int)Player.Instance().GetTempCoins);
			Assert.Equal("(2/3)", album.labCompletCount.text);
			Assert.Equal("(0/3)", album.labMissionCount.text);
		}

		[Fact]
		public void A_daily_album_renewed_early_costs_bucks_and_a_short_balance_is_refused()
		{
			ToMapSelect();
			DailyAlbum album = DailyAlbum.Instance;
			album.CheckDailyAlbum(-1);
			Reply(6022, 2);

			album.OnClickButton(new GameObject("10_BucksRenew_btn"));
			Assert.True(Hub.popup_control.Popup_General_Panel.Root.activeSelf);
			// RenewBucks is the confirmation's action; one renewal takes the balance from 50 to
			// 40, 10 bucks each.
			album.RenewBucks();
			Reply(6021, 1);
			Assert.Equal(40, (int)Player.Instance().Bucks);

			// Four more renewals at 10 each leave 0, and the sixth is answered without charging
			// anything.
			for (int i = 0; i < 4; i++) { album.RenewBucks(); Reply(6021, 2 + i); }
			Assert.Equal(0, (int)Player.Instance().Bucks);
			album.RenewBucks();
			Reply(6021, 6);
			Assert.Equal(0, (int)Player.Instance().Bucks);
		}

		[Fact]
		public void The_fish_album_pays_its_quest_every_ten_catches_of_a_fish()
		{
			ToMapSelect();
			// Ten catches of fish 0 meet the album quest's first goal; after the claim the goal is
			// 20.
			for (int i = 0; i < 10; i++) Landed(0, 0);
			Hub.facebook_json.ReqAlbumQuest();
			Reply(4015, 1);
			FishAlbum_Panel album = FishAlbum_Panel.Instance;
			Assert.NotNull(album);
			Assert.True(album.btnReward.collider.enabled);

			int coins = (int)Player.Instance().Coins;
			album.OnClickReward();
			Reply(4015, 2);
			Assert.Equal(coins + 100, (int)Player.Instance().GetTempCoins);
			Assert.Equal(20, Player.Instance().AlbumQuestInfo.getQuestDataFromID(0).fGoal);
			Assert.False(album.btnReward.collider.enabled);
			album.OnClickReward();
			// A second claim before the next ten catches is answered under 4016 and shows a
			// general popup.
			Reply(4016, 2);
			Assert.True(Hub.popup_control.Popup_General_Panel.Root.activeSelf);

			// The page of a fish not yet caught (its model in the blank material).
			album.mScrollView.transform.GetChild(1).GetComponent<AlbumItem>().OnClickItem();
			Assert.Equal(GlobalData.Instance().GetFishDataFromIndex(1).Fishname, album.labFishName.text);
		}

		[Fact]
		public void The_spot_album_of_a_map_pays_once_enough_of_its_fish_were_caught()
		{
			SelectMapPanel panel = ToMapSelect();
			int coins = (int)Player.Instance().Coins;
			// Every fish of the map caught but the first, whose row shows its model in the blank material.
			foreach (int fish in GlobalData.mapFishID_Ex_1_all) if (fish != 0) Landed(fish, 100);
			Landed(3, 1);

			panel.OnclickMapInfo();
			Reply(4019, 1);
			MapFishInfo info = Hub.UI_Root_prefab_Popup.GetComponentsInChildren<MapFishInfo>(true)[0];
			Assert.Equal("18 / 17", info.labFishCount.text);
			Assert.EndsWith("(18 / 3)", info.labMission.text);

			info.OnClickDone();
			Reply(4018, 1);
			Assert.Equal(coins + 300, (int)Player.Instance().GetTempCoins);
			// After the payout the map's next spot quest has a goal of 6.
			Assert.Equal(6, Hub.spotAlbumQuestt_Mgr.GetCurrentQuest().qGoal);
		}
	}
}
