using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Bucks for money, the recharge shop, energy, membership,
	/// the gacha and free bucks, and the rules they rest on.</summary>
	public class PurchaseTests
	{
		static RF2UI_Control Hub { get { return RF2UI_Control.instance(); } }
		static RF2Facebook_Json Net { get { return Hub.facebook_json; } }
		static RechargePurchase Shop { get { return RechargePurchase.Instance; } }
		static Player Me { get { return Player.Instance(); } }

		/// <summary>On the map select once the requests of the login have all been answered.</summary>
		static void ToMapSelect(bool tutorialDone = false, System.Action before = null)
		{
			Play.ToMapSelect(tutorialDone: tutorialDone, before: before);
			Host.RunUntil(() => false, 2f);
		}

		/// <summary>Waits for a request's answer to be handled (the block panel goes).</summary>
		static void Answered(int code)
		{
			Assert.True(Host.RunUntil(() => Play.Answered(code) && !Hub.blockPanel.activeSelf && !Net.getNetworkLocks()), "no answer to " + code);
		}

		/// <summary>The recharge window opened at a tab by the entry point, with its rows.</summary>
		static BucksShopItem[] OpenShop(System.Action open)
		{
			open();
			Answered(6015);
			return Shop.ItemGrid.GetComponentsInChildren<BucksShopItem>(true);
		}

		/// <summary>The store took the money for the product (the test's own call) and handed the
		/// client its receipt; the controller sends it as it does once the store is done.</summary>
		static void SendReceipt(string receipt)
		{
			int before = Host.Server.Answered.Count(c => c == 8001);
			Shop.msBuyReceiptdata = receipt;
			Hub.blockPanel.SetActive(true);   // as the controller blocks the screen until the answer
			Net.SendBuyCompleteCashItem();
			Assert.True(Host.RunUntil(() => Host.Server.Answered.Count(c => c == 8001) > before && !Hub.blockPanel.activeSelf));
		}

		static void PressOk()
		{
			Hub.popup_control.SetPopup_KeyPressEvent("3_positive_btn_ok");
			Host.RunUntil(() => false, 2f);
		}

		[Fact]
		public void Bucks_for_money_go_to_the_store_which_reports_nothing_paid_and_the_server_refuses_the_receipt()
		{
			ToMapSelect();
			BucksShopItem[] rows = OpenShop(Hub.ShowRechargeBucks);
			Assert.Equal(5, rows.Length);

			rows[0].goButtonCash.SendMessage("OnClick");
			Assert.Equal(1, Shop.miBuyProductID);
			Host.RunUntil(() => false, 2f);
			Assert.False(Play.Answered(8001));

			SendReceipt(Shop.msBuyReceiptdata);
			Assert.Equal(50, (int)Me.Bucks);
			Assert.Equal(PopupManager.Instance().GetPopupMessage(32), Hub.popup_control.Popup_General_Panel.text_Label.text);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void A_receipt_grants_bucks_only_when_paid_for_that_product_and_only_once()
		{
			ToMapSelect();
			BucksShopItem[] rows = OpenShop(Hub.ShowRechargeBucks);
			rows[1].OnClickBuy(new GameObject("220_btn_cash"));

			SendReceipt(Host.Server.Billing.Pay(1));
			Assert.Equal(50, (int)Me.Bucks);

			string paid = Host.Server.Billing.Pay(2);
			SendReceipt(paid);
			Assert.Equal(160, (int)Me.Bucks);
			Assert.Equal(PopupManager.Instance().GetPopupMessage(40), Hub.popup_control.Popup_General_Panel.text_Label.text);

			SendReceipt(paid);
			Assert.Equal(160, (int)Me.Bucks);
		}

		[Fact]
		public void Coins_bought_with_bucks_in_the_recharge_shop_take_the_servers_balances()
		{
			ToMapSelect();
			BucksShopItem[] rows = OpenShop(Hub.ShowRechargeCoin);
			Assert.Equal(3, rows.Length);

			rows[0].OnClickBuy(new GameObject("220_btn_bucks"));
			Hub.popup_control.SetPopup_KeyPressEvent("2_positive_btn");
			Answered(6017);
			PressOk();

			Assert.Equal(40, (int)Me.Bucks);
			Assert.Equal(2000, (int)Me.Coins);
			// The bucks-spent effect played and stopped itself at its sound's end.
			Assert.False(Hub.popup_control.spendBucks.enabled, string.Join("\n", Host.Errors.Distinct()));
		}

		[Fact]
		public void The_shop_refuses_what_the_bucks_or_the_days_energy_purchases_do_not_cover()
		{
			ToMapSelect();
			BucksShopItem[] coins = OpenShop(Hub.ShowRechargeCoin);
			coins[2].OnClickBuy(new GameObject("220_btn_bucks"));
			Hub.popup_control.SetPopup_KeyPressEvent("2_positive_btn");
			Host.RunUntil(() => false, 1f);
			Assert.False(Play.Answered(6017));
			Assert.Equal(PopupManager.Instance().GetPopupMessage(4), Hub.popup_control.Popup_General_Panel.text_Label.text);

			OpenShop(Hub.ShowRechargeBucks)[4].OnClickBuy(new GameObject("220_btn_cash"));
			SendReceipt(Host.Server.Billing.Pay(5));
			BucksShopItem[] energy = OpenShop(Hub.ShowRechargeEnergy);
			for (int i = 0; i <= 5; i++)
			{
				energy[0].OnClickBuy(new GameObject("220_btn_bucks"));
				Hub.popup_control.SetPopup_KeyPressEvent("2_positive_btn");
				Assert.True(Host.RunUntil(() => Host.Server.Answered.Count(c => c == 6017) == i + 1 && !Hub.blockPanel.activeSelf));
				PressOk();
			}
			Assert.Equal(100, (int)Me.Energy);
			Assert.Equal(1250, (int)Me.Bucks);
			Assert.Equal("Today: 0 left", energy[0].labTodayRemain.text);
			Assert.False(energy[0].goButtonBucks.collider.enabled);
		}

		[Fact]
		public void Energy_syncs_at_login_counts_down_to_the_next_point_and_is_asked_again_then()
		{
			// The operator's hot time, set on the server before the login (shown past the tutorial).
			ToMapSelect(true, () => Host.Server.HotTime = new GameServerStandIn.HotTime { endTime = Host.Server.Clock() + 3600000L, hotEnergy = 1, originalEnergy = 2, rareRatio = 3 });
			InfoMoneyBar bar = (InfoMoneyBar)Start.Placeholders.Scene(typeof(InfoMoneyBar))[typeof(InfoMoneyBar)];
			Host.RunUntil(() => false, 0.1f);
			Assert.Equal(new[] { 1, 2, 2, 3 }, Hub.spendEnergy);
			Assert.Equal(5, Me.EnergyReccoverMinute);
			Assert.Equal("50/50", bar.lb_ticketCount.text);
			Assert.Equal("MAX", bar.lb_ticketTimer.text);
			PlayerInfoUI header = Object.FindObjectOfType(typeof(PlayerInfoUI)) as PlayerInfoUI;
			Assert.True(header.GoHotTime.activeSelf);
			Assert.Equal("2", header.labHotTimeOrg.text);
			Assert.Equal("1", header.labHotTimeHot.text);
			Assert.Equal(3, Me.GetRareRatio());   // the named fish's share of a cast (State_Cast)

			// A cast's request (State_Cast) takes its energy on the server; the next point comes
			// back in the server's answer when the game's count of five minutes ends.
			int cost = Hub.spendEnergy[Hub.selectMapControl.SpendEnergyCode];
			int syncs = Host.Server.Answered.Count(c => c == 4000);
			Net.Game_Start();
			Assert.True(Host.RunUntil(() => Play.Answered(6003) && !Net.getNetworkLocks()));
			Host.RunUntil(() => false, 0.1f);
			Assert.Equal(50 - cost + "/50", bar.lb_ticketCount.text);
			Assert.Equal("04:59", bar.lb_ticketTimer.text);
			Host.RunUntil(() => false, 295f);
			Assert.Equal(syncs, Host.Server.Answered.Count(c => c == 4000));

			Assert.True(Host.RunUntil(() => Host.Server.Answered.Count(c => c == 4000) == syncs + 1, 10f));
			Host.RunUntil(() => false, 0.5f);
			Assert.Equal(51 - cost + "/50", bar.lb_ticketCount.text);
			Assert.Equal(syncs + 1, Host.Server.Answered.Count(c => c == 4000));
		}

		/// <summary>The membership tab of the shop loaded, the membership popup open, and the 30-day
		/// plan paid for at the store (the test's own call) and its receipt sent.</summary>
		static MembershipPopup BuyMembership30()
		{
			ToMapSelect();
			Assert.Equal(2, OpenShop(() => Shop.OpenRecharge(ConstValue.RECHARGE_MEMBERSHIP)).Length);
			MembershipPopup popup = Hub.popup_control.popup_Membership;
			Hub.popup_control.OpenMembershipPopup();
			Assert.True(popup.buyContents.activeSelf);

			popup.OnClickBuy30();
			Assert.Equal(6, Shop.miBuyProductID);
			SendReceipt(Host.Server.Billing.Pay(6));
			return popup;
		}

		[Fact]
		public void A_paid_membership_makes_the_player_a_member_for_30_days()
		{
			MembershipPopup popup = BuyMembership30();

			Assert.True(Me.IsVIP && Me.IsTotalVIP);
			Assert.Equal(30, Me.VipRemainDays);
			Assert.Equal(100, Me.VipEnergy);
			Assert.InRange(Me.VipEndTime - Host.Server.Clock(), 29 * 86400000L, 30 * 86400000L);   // the server's days
			Assert.True(popup.remainContents.activeSelf);
			Assert.Equal("100 x 30" + Hub.m_SourceTextData.Get_TimeName(0), popup.remainEnergyDayValue.text);
			Assert.Equal(PopupManager.Instance().GetPopupMessage(40), Hub.popup_control.Popup_General_Panel.text_Label.text);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void Membership_ends_on_the_clock_and_is_taken_again_from_the_servers_reply()
		{
			MembershipPopup popup = BuyMembership30();
			long end = Me.VipEndTime;

			Me.VipEndTime = GotchaUI.UtcNowMilliseconds - 1;
			Host.RunUntil(() => false, 0.1f);
			Assert.False(Me.IsTotalVIP);
			Assert.True(popup.buyContents.activeSelf);

			Net.SetSyncMembership();
			Assert.True(Host.RunUntil(() => Me.IsVIP));
			Assert.Equal(end, Me.VipEndTime);
		}

		/// <summary>Gear and consumables held (a new lure counts once).</summary>
		static int Held()
		{
			Equipment inv = Me.Inventory;
			int n = inv.GetRodCount() + inv.GetLineCount() + inv.GetLureCount();
			for (int i = 0; i < inv.GetItemCount(); i++) n += (int)inv.GetItemDataFromIndex(i).Quantity;
			return n;
		}

		/// <summary>The gacha opened once the free-draw times are synced (after 2070, as the map
		/// select asks), and one draw made with the button of that name.</summary>
		static GotchaUI Draw(string button, int draws = 1)
		{
			if (GotchaUI.Instance == null)
			{
				Net.CheckMessageCount();
				Answered(5016);
				GotchaUI.OpenGotchaUI();
				Host.RunUntil(() => false, 0.1f);
			}
			GotchaUI gotcha = GotchaUI.Instance;
			int before = Host.Server.Answered.Count(c => c == 5015 || c == 5019);
			gotcha.OnGotcha(new GameObject(button));
			Assert.True(Host.RunUntil(() => Host.Server.Answered.Count(c => c == 5015 || c == 5019) > before && !Net.getNetworkLocks()));
			Host.RunUntil(() => false, 0.1f);
			return gotcha;
		}

		[Fact]
		public void The_daily_free_draw_gives_a_prize_and_starts_the_wait_for_the_next()
		{
			ToMapSelect();
			Net.CheckMessageCount();
			Answered(5016);
			Host.RunUntil(() => false, 0.2f);
			Assert.True(ReddotManager.Instance.gotchaReddot.activeSelf);
			int held = Held();

			GotchaUI gotcha = Draw("NormalGotchaBtn");
			Assert.Equal(1000, (int)Me.Coins);
			Assert.False(gotcha.normalGotchaFreeBtn.activeSelf);
			Assert.True(gotcha.normalGotchaBtn.activeSelf);
			// The next free draw is a day away on the server's clock; the label counts on the device's
			// clock, which the game's time runs ahead of or behind here by seconds.
			Assert.InRange(ReddotManager.Instance.normalGotchaTime - Host.Server.Clock(), 86340000L, 86400000L);
			Assert.Contains(gotcha.normalTimer.text, new[] { string.Format(Hub.m_SourceTextData.GetGotchaTime("Hm"), 23, 59), string.Format(Hub.m_SourceTextData.GetGotchaTime("Dhm"), 1, 0, 0) });

			Assert.True(gotcha.result.gameObject.activeSelf);
			gotcha.result.SendMessage("OnClick");
			Assert.Equal(held + 1, Held());
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void Only_one_normal_draw_a_day_is_free_and_paid_draws_need_the_balance_and_fill_the_bonus_gauge()
		{
			ToMapSelect();
			Draw("NormalGotchaBtn");
			long nextFree = ReddotManager.Instance.normalGotchaTime;
			GotchaUI gotcha = Draw("NormalGotchaBtn");
			Assert.Equal(500, (int)Me.Coins);
			Assert.Equal(10, (int)Me.GaPoint);
			Draw("NormalGotchaBtn");
			Assert.Equal(0, (int)Me.Coins);

			int draws = Host.Server.Answered.Count(c => c == 5015 || c == 5019);
			gotcha.OnGotcha(new GameObject("NormalGotchaBtn"));
			gotcha.OnGotcha(new GameObject("BonusGotchaBtn"));
			Host.RunUntil(() => false, 1f);
			Assert.Equal(draws, Host.Server.Answered.Count(c => c == 5015 || c == 5019));

			Net.CheckMessageCount();
			Assert.True(Host.RunUntil(() => Host.Server.Answered.Count(c => c == 5016) == 2));
			Host.RunUntil(() => false, 1f);
			Assert.Equal(nextFree, ReddotManager.Instance.normalGotchaTime);
			Assert.False(gotcha.normalGotchaFreeBtn.activeSelf);
		}

		[Fact]
		public void The_tutorials_bucks_are_given_once_at_its_end_and_the_balance_synced()
		{
			Play.ToMapSelect();
			Play.Tutorial(() => Play.Answered(2000) && (int)Me.Bucks == 60);
			Assert.Equal(PopupManager.Instance().GetPopupMessage(46), Hub.popup_control.Popup_General_Panel.text_Label.text);
			Assert.True(Hub.popup_control.Popup_030_Queset_Panel.Root.activeSelf);

			Host.RunUntil(() => false, 5f);
			Assert.Single(Host.Server.Answered, 4006);
			Assert.Single(Host.Server.Answered, 2000);
			Assert.Equal(60, (int)Me.Bucks);
			Assert.DoesNotContain(Host.Errors, e => e.Contains("Exception"));
		}
	}
}
