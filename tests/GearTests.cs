using System.Globalization;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The fish tank and its sale, the tank upgrade, the aquarium,
	/// the gear shop and the package deals, the inventory (equip, upgrade, repair, sell), and the
	/// rules they rest on.</summary>
	public class GearTests
	{
		/// <summary>
		/// Each access calls the singleton accessor again; nothing is cached in these properties.
		/// </summary>
		static RF2UI_Control Hub { get { return RF2UI_Control.instance(); } }
		static RF2UI_Popup_Control Popups { get { return Hub.popup_control; } }
		static Player Me { get { return Player.Instance(); } }

		/// <summary>Waits until no request holds the network lock (a tap meanwhile is dropped).</summary>
		static void Idle()
		{
			// RunUntil is given no time limit here, so its default applies; the assert fails if
			// the lock never clears within it.
			Assert.True(Host.RunUntil(() => !Hub.facebook_json.getNetworkLocks()));
		}

		/// <summary>A tap on a popup button: the button sits in its group, as in the popup prefab.</summary>
		static GameObject Button(string name)
		{
			// Each call makes a fresh Btn_grp placeholder with no parent and puts the named button
			// placeholder under it; the button object is what gets passed to the popup handler.
			return PlayerLoop.Placeholder(name, PlayerLoop.Placeholder("Btn_grp", null).transform);
		}

		/// <summary>A tap on a button of the general popup, then its effect's time.</summary>
		static void Tap(string button)
		{
			Popups.OnClick_GeneralPopup(Button(button));
			// The condition is never true, so this simply runs the full 1.5 seconds of frames and
			// ignores the result.
			Host.RunUntil(() => false, 1.5f);
		}

		static int Count(int code)
		{
			// Counts how many times a code appears in the answer log; with a log of 6007, 6007,
			// 6005 and code 6007 it returns 2.
			return System.Array.FindAll(Host.Server.Answered, c => c == code).Length;
		}

		/// <summary>Does what the player does, then waits for the server's answer to that code.</summary>
		static void Answered(int code, System.Action act)
		{
			// The count is taken before the action, so an earlier answer to the same code cannot
			// satisfy the wait.
			int before = Count(code);
			act();
			Assert.True(Host.RunUntil(() => Count(code) > before), "no " + code);
			Idle();
		}

		/// <summary>The battle result's keep button for a fish of that id and size.</summary>
		static bool Keep(int fishId, float size)
		{
			// At the map select no GameData may exist; a placeholder one is added to the scene so
			// its fishData can be set.
			if (GameData.Instance() == null) Start.Placeholders.Scene(typeof(GameData));
			FishData fish = GlobalData.Instance().GetFishDataFromID(fishId);
			fish.Size = size;
			GameData.Instance().fishData = fish;
			int before = Count(6007);
			// CheckFishTank reads GameData's fishData and returns false when the tank refuses the
			// fish (full, or its grade above the limit, as the tests below show); only a kept fish
			// is waited on for a 6007 answer.
			bool kept = Hub.CheckFishTank();
			if (kept) Assert.True(Host.RunUntil(() => Count(6007) > before));
			return kept;
		}

		static void OpenShop(int tab)
		{
			Idle();
			Hub.ShowStore(tab);
			// Waits both for the shop to exist and for it to show the requested tab, then lets
			// half a second of frames settle the display.
			Assert.True(Host.RunUntil(() => FishingShop.Instance != null && FishingShop.Instance.GetCurrentTab() == tab));
			Host.RunUntil(() => false, 0.5f);
		}

		static MyInven OpenInventory(int tab)
		{
			Idle();
			ShopInvenMgr.Instance.ShowMyInven(tab);
			Assert.True(Host.RunUntil(() => MyInven.Instance != null));
			Host.RunUntil(() => false, 0.5f);
			return MyInven.Instance;
		}

		/// <summary>Package 1 (rod 101, line 201, 50 lures 301) bought in the shop; each item's window
		/// opens, a stronger one is offered to equip (yes or no), then the purchase popup's OK.</summary>
		static void BuyPackage(bool equip)
		{
			OpenShop(4);
			FishingShop.Instance.OnClickBuy();
			Assert.True(Host.RunUntil(() => GetItemUI.Instance.result.gameObject.activeSelf));
			// One round per package item (rod, line, lures): end the window's opening, answer the
			// equip offer, wait out the request, confirm the item window.
			for (int i = 0; i < 3; i++)
			{
				GetItemUI.Instance.result.OnFinishOpen();          // the window's opening animation ends
				Popups.OnClick_GeneralPopup(Button(equip ? "2_positive_btn" : "2_negative_btn"));
				Idle();
				GetItemUI.Instance.result.OnClickOK();
			}
			Tap("3_positive_btn_ok");
		}

		/// <summary>The general popup is up with that message.</summary>
		static void Shows(int message)
		{
			Assert.True(Popups.Popup_General_Panel.Root.activeSelf);
			Assert.Equal(PopupManager.Instance().GetPopupMessage(message), Popups.Popup_General_Panel.text_Label.text);
		}

		/// <summary>What the server has equipped (5003 asking only).</summary>
		static JsonNode Equipped()
		{
			// Type -1 asks for the equipped gear; the reply's data node is compared against the
			// rod indexes from the 5002 reply.
			string reply = Host.Server.Handle(5003, "{\"userIndex\":" + GlobalData.Instance().UserIndexID + ",\"type\":-1}");
			return JsonNode.Parse(reply)["data"];
		}

		[Fact]
		public void Kept_fish_go_into_the_tank_and_are_sold_for_coins()
		{
			Play.ToMapSelect();
			Idle();
			Assert.True(Keep(10, 2.5f));
			Assert.True(Keep(11, 3f));
			Assert.Equal(2, Me.FishTanks.GetFishCount());
			// Two fish worth 11 together: coins go from 1000 to 1011 after the sale.
			int price = Me.FishTanks.TotalFishCost();

			Popups.ShowSellFish(0);
			Host.RunUntil(() => Popups.Popup_SellFish_Panel.Root.activeSelf);
			Popups.OnClickSellFish(Button("3_positive_btn"));

			Assert.True(Host.RunUntil(() => Play.Answered(6005) && Me.FishTanks.GetFishCount() == 0));
			// Order matters: both keeps are answered before the single sale.
			Assert.Equal(new[] { 6007, 6007, 6005 }, System.Array.FindAll(Host.Server.Answered, c => c == 6007 || c == 6005));
			Assert.Equal(11, price);
			Assert.Equal(1000 + price, (int)Me.Coins);
		}

		[Fact]
		public void A_tank_full_at_login_is_sold_at_the_map_select_through_its_own_button_then_the_swipe_casts()
		{
			// Five fish placed on the server before login fill the starting tank, whose capacity
			// is 5.
			FishingTests.ToMapSelectVeteran(() => { for (int i = 0; i < 5; i++) Host.Server.Handle(6007, "{\"userIndex\":1,\"fishid\":10,\"fishwe\":2}"); });
			Assert.True(Host.RunUntil(() => Popups.Popup_General_Panel.Root.activeSelf, 5f));
			Shows(48);                        // sell the fish in your tank first
			Assert.Equal(Me.FishTanks.MaxFishCount, Me.FishTanks.GetFishCount());    // 5 of 5
			int price = Me.FishTanks.TotalFishCost();

			Tap("3_positive_btn_ok");
			GameObject sell = Popups.Popup_SellFish_Panel.btn_grp[1];
			Assert.True(Popups.Popup_SellFish_Panel.Root.activeSelf && sell.activeInHierarchy);
			Assert.False(Popups.Popup_SellFish_Panel.btn_grp[0].activeSelf);    // no cancel on the map select
			sell.SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => Play.Answered(6005) && !Popups.Popup_Back.activeSelf, 10f));
			Assert.Equal(0, Me.FishTanks.GetFishCount());
			Assert.Equal(1000 + price, (int)Me.Coins);

			FishingTests.GoFishing();
			Play.SwipeUp();
			// The swipe reaching state_Cast shows the emptied tank no longer blocks a cast.
			Assert.True(Host.RunUntil(() => StateManager.Instance().gameState == eState.state_Cast, 5f), StateManager.Instance().gameState.ToString());
		}

		[Fact]
		public void The_tank_upgrade_raises_capacity_and_grade_limit_for_its_shop_price()
		{
			Play.ToMapSelect();
			Idle();
			Assert.Equal(5, Me.FishTanks.MaxFishCount);

			Hub.OnClickBTN(Hub.FishTank_grp.Upgrade_btn_conis);   // the tank screen's upgrade button
			Host.RunUntil(() => Popups.Popup_Upgrade_Panel.Root.activeSelf);
			// The upgrade costs 1000, the whole starting balance, which is why coins end at 0
			// below.
			Assert.Equal("1000", Popups.Popup_Upgrade_Panel.Coins_value.text);
			Answered(5008, () => Popups.OnClickUpgradeFishTank(Button("2_positive_btn")));

			Assert.Equal(1, Me.FishTanks.Level);
			Assert.Equal(7, Me.FishTanks.MaxFishCount);
			Assert.Equal(1, Me.FishTanks.LimitGrade);
			Assert.Equal(0, (int)Me.Coins);
		}

		[Fact]
		public void A_tank_fish_grows_in_the_aquarium_and_sells_there()
		{
			Play.ToMapSelect();
			// The slot's base weight is still expected as "2.50" with a dot, although this culture
			// writes decimals with a comma.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");    // a device whose decimal separator is a comma
			Idle();
			Keep(10, 2.5f);

			Hub.OnClickBTN(Hub.FishTank_grp.ToAquaBtn);           // the tank screen's button to the aquarium
			// The GameObject's name is what the panel's handler receives to pick the grow option.
			Answered(9002, () => Hub.FishTank_grp.goToAqua.GetComponent<FishTankToAquaPanel>().OnClickBtn(new GameObject("20_NormalGrowBtn")));
			Assert.Equal(0, Me.FishTanks.GetFishCount());
			AquaSlotData slot = AquariumUI.Instance.aquaInfoData.data.aqua_list[0];
			Assert.Equal(10, slot.f_id);
			Assert.Equal(8, slot.f_grow_price);
			Assert.Equal("2.50", slot.f_base_we);

			AquariumUI.Instance.btn_message[0].SendMessage("OnClick");
			Assert.True(Host.RunUntil(() => AquariumUI.Instance.IsActive()));
			Answered(9003, () => AquariumUI.Instance.ClickQuickDone(1, slot.f_grade));
			Answered(9005, () => AquariumUI.Instance.ClickDone(1));

			// Coins end 8 above the 1000 start, equal to the slot's f_grow_price, and bucks fall
			// from 50 to 45.
			Assert.True(Host.RunUntil(() => (int)Me.Coins == 1008));
			Assert.Equal(45, (int)Me.Bucks);
			Assert.Empty(AquariumUI.Instance.aquaInfoData.data.aqua_list);
		}

		[Fact]
		public void Lures_bought_in_the_shop_join_the_stack_for_their_price()
		{
			Play.ToMapSelect();
			OpenShop(2);
			Assert.Equal(300, (int)FishingShop.Instance.goDisplay[2].GetComponent<ShopLure>().getSelectLure().id);

			FishingShop.Instance.OnClickBuy();
			Answered(5003, () => Popups.OnClick_GeneralPopup(Button("2_positive_btn")));
			Tap("3_positive_btn_ok");

			Assert.Equal(100, Me.GetRemainLureCount(300));
			Assert.Equal(300, Me.SelectedLureID);
			// The purchase costs 10 coins: 1000 to 990.
			Assert.Equal(990, (int)Me.Coins);

			// The reel tab shows every reel with its model.
			Play.Click(FishingShop.Instance.gameObject, "185_3_Reel_deActive", "OnClickSideTab");
			Assert.Equal(3, FishingShop.Instance.GetCurrentTab());
			// Five reels are expected in the reel tab's grid.
			Assert.Equal(5, FishingShop.Instance.Shop_Scroll_Grid[3].transform.childCount);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void A_package_brings_a_rod_a_line_and_lures_for_bucks()
		{
			Play.ToMapSelect();
			BuyPackage(true);

			// The package costs 30 of the 50 starting bucks.
			Assert.Equal(20, (int)Me.Bucks);
			Assert.NotNull(Me.Inventory.GetRodDataFromID(101));
			Assert.NotNull(Me.Inventory.GetLineDataFromID(201));
			Assert.Equal(50, Me.GetRemainLureCount(301));
			Assert.Equal(101, Me.SelectedRodID);
			// The server's equipped rod is the second rod in the 5002 data, the one the package
			// added.
			Assert.Equal(Hub.facebook_json.result_Json_5002.data_rod[1].rIndex.ToString(), Equipped()["rodIndex"].ToString());
		}

		[Fact]
		public void The_inventory_equips_another_rod()
		{
			Play.ToMapSelect();
			BuyPackage(false);
			// Declining every equip offer leaves the starter rod 100 equipped.
			Assert.Equal(100, Me.SelectedRodID);
			MyInven inven = OpenInventory(0);
			InvenRod rods = inven.goDisplay[0].GetComponent<InvenRod>();

			// The rod is selected by its position in the inventory, looked up from its id.
			rods.ChangeRodSelectItem(Me.Inventory.GetRodIndex(101), true);
			Answered(5003, () => inven.OnclickEquipRod());

			Assert.Equal(101, Me.SelectedRodID);
			Assert.Equal(Hub.facebook_json.result_Json_5002.data_rod[1].rIndex.ToString(), Equipped()["rodIndex"].ToString());

			// The reel tab shows the reel held.
			Play.Click(inven.gameObject, "185_3_Reel_deActive", "OnClickSideTab");
			// Only one reel is held, so the grid has a single child.
			Assert.Equal(1, inven.Inven_Scroll_Grid[3].transform.childCount);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void An_upgrade_raises_the_rod_one_level_for_coins()
		{
			Play.ToMapSelect();
			RodData rod = Me.GetSelectRodData();
			MyInven inven = OpenInventory(0);

			Answered(5001, () => inven.OnClickUpgradeRod());
			Tap("3_positive_btn_ok");

			Assert.Equal(1, rod.UpgradeLevel);
			// After one upgrade the rod's power matches the table entry at level 1; the upgrade
			// costs 10 coins.
			Assert.Equal((int)rod.powerUpgrade[1], (int)rod.power);
			Assert.Equal(990, (int)Me.Coins);
		}

		[Fact]
		public void A_repair_restores_the_worn_rod_for_coins()
		{
			Play.ToMapSelect();
			RodData rod = Me.GetSelectRodData();
			// Durability is worn both locally and on the server (user, item 100, 40) so the two
			// agree before the repair.
			rod.CurDuration = 40f;                                  // a fishing trip wore it down
			Host.Server.SetDurability(GlobalData.Instance().UserIndexID, 100, 40);
			MyInven inven = OpenInventory(0);
			// The price shown on the label is read before repairing; coins must fall by exactly
			// that amount.
			int shown = int.Parse(inven.goDisplay[0].GetComponent<InvenRod>().labRepairPriceValue.text);

			Answered(5000, () => inven.OnclickRepairRod());
			Tap("3_positive_btn_ok");

			Assert.Equal(rod.CurMaxDuration, rod.CurDuration);
			Assert.Equal(1000 - shown, (int)Me.Coins);
		}

		[Fact]
		public void Repair_all_in_battle_restores_the_worn_rod_and_line_at_once()
		{
			// Earlier trips wore them down.
			FishingTests.ToBattle(() => { Host.Server.SetDurability(1, 100, 40); Host.Server.SetDurability(1, 200, 80); });
			EquipmentWindow window = BattleUI.Instance().EquipmentWindow_grp;
			Assert.True(window.gameObject.activeInHierarchy);
			Idle();

			window.OnClickBTN_AllRepair(new GameObject("220_2_0_orange_btn"));
			RepairPanel repair = Object.FindObjectOfType(typeof(RepairPanel)) as RepairPanel;
			int shown = int.Parse(repair.labCost.text);
			// The repair-all covers rod and line in one 5009 request; both wear values were set on
			// the server before login.
			Answered(5009, () => repair.OnClickButton(new GameObject("2_positive_btn")));
			Tap("3_positive_btn_ok");

			Assert.Equal(Me.GetSelectRodData().CurMaxDuration, Me.GetSelectRodData().CurDuration);
			Assert.Equal(Me.GetSelectLineData().CurMaxDuration, Me.GetSelectLineData().CurDuration);
			Assert.Equal(1000 - shown, (int)Me.Coins);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void A_rod_sold_from_the_inventory_pays_back_a_share_of_its_price()
		{
			Play.ToMapSelect();
			BuyPackage(false);
			MyInven inven = OpenInventory(0);
			inven.goDisplay[0].GetComponent<InvenRod>().ChangeRodSelectItem(Me.Inventory.GetRodIndex(101), true);

			inven.OnClickSellRod();
			SellEquipment_Panel sell = Object.FindObjectOfType(typeof(SellEquipment_Panel)) as SellEquipment_Panel;
			Answered(5020, () => sell.OnClickSellEquipment(new GameObject("3_positive_btn")));
			sell.OnClickSellEquipment(new GameObject("3_positive_btn"));

			Assert.Null(Me.Inventory.GetRodDataFromID(101));
			// The sale pays 150 coins, and the starter rod remains as the only rod.
			Assert.Equal(1000 + 150, (int)Me.Coins);
			Assert.Equal(1, Me.Inventory.GetRodCount());
		}

		[Fact]
		public void The_tank_takes_fish_up_to_its_capacity_and_grade_limit_and_an_upgrade_needs_the_price()
		{
			Play.ToMapSelect();
			Idle();

			// Fish 20 is grade 1 and is refused by the starting tank, whose grade limit is 0; no
			// 6007 is sent.
			Assert.False(Keep(20, 3f));                             // grade 1 above the tank's limit 0
			for (int i = 0; i < 5; i++) Assert.True(Keep(10, 2f));
			Assert.False(Keep(10, 2f));                             // full at 5
			Idle();
			// Exactly five keeps reached the server; the sixth was refused locally.
			Assert.Equal(5, System.Array.FindAll(Host.Server.Answered, c => c == 6007).Length);
			// A refused keep on a full tank brings up the upgrade popup without a further call.
			Assert.True(Host.RunUntil(() => Popups.Popup_Upgrade_Panel.Root.activeSelf));

			Answered(5008, () => Popups.OnClickUpgradeFishTank(Button("2_positive_btn")));
			// After the upgrade, capacity 7 and grade limit 1 let both a sixth fish and a grade 1
			// fish in.
			Assert.True(Keep(10, 2f));                              // level 1 holds 7
			Assert.True(Keep(20, 3f));                              // and grade 1

			Popups.ShowFishTankUpgrade(0);
			Host.RunUntil(() => Popups.Popup_Upgrade_Panel.Root.activeSelf);
			// Coins are 0 after the first upgrade, so this attempt must not send a second 5008.
			Popups.OnClickUpgradeFishTank(Button("2_positive_btn"));
			Host.RunUntil(() => false, 1f);
			Shows(27);                        // 2000 coins short: the coin shop is offered
			Assert.Single(System.Array.FindAll(Host.Server.Answered, c => c == 5008));

			// At level 6 capacity is 20 and no further upgrade is offered for bucks; message 19 is
			// shown instead.
			Me.FishTanks.SetLevel(6);                               // as a login with the tank at the top
			Assert.Equal(20, Me.FishTanks.MaxFishCount);
			Assert.False(Me.FishTanks.GetIsUpgradeBucks());
			Popups.ShowFishTankUpgrade(0);
			Shows(19);
		}

		[Fact]
		public void Upgrades_stop_at_the_top_level_and_a_repair_needs_wear_and_a_purchase_the_balance()
		{
			Play.ToMapSelect();
			RodData rod = Me.GetSelectRodData();
			rod.SetUpgradeLevel(9);                                 // as the gear list gives a rod at rLv 10
			MyInven inven = OpenInventory(0);
			inven.ReflashItemInfo();

			inven.OnClickUpgradeRod();
			inven.OnclickRepairRod();
			// Three seconds give any effect or request time to appear; neither an upgrade (5001)
			// nor a repair (5000) is answered.
			Host.RunUntil(() => false, 3f);
			Assert.False(inven.VFX_rod_upgrade.activeSelf);
			Shows(29);                        // nothing to repair
			Assert.False(Play.Answered(5001) || Play.Answered(5000));
			inven.OnClickClose();

			OpenShop(3);
			ShopReel reels = FishingShop.Instance.goDisplay[3].GetComponent<ShopReel>();
			reels.ChangeReelSelectItem(4, true);                   // reel 804, 80 bucks against 50
			FishingShop.Instance.OnClickBuy();
			Shows(4);
			reels.ChangeReelSelectItem(1, true);                   // reel 801, 20 bucks
			FishingShop.Instance.OnClickBuy();
			Answered(5014, () => Popups.OnClick_GeneralPopup(Button("2_positive_btn")));
			// Reel 801 costs 20 of the 50 bucks, leaving 30, and its purchase sets the reel skin
			// type to 1.
			Assert.Equal(30, Me.GetTempBucks);
			Assert.Equal(1, SettingData.Instance().reelSkinType);
		}
	}
}
