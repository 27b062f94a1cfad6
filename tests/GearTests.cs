using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
	public class GearTests
	{
		readonly ITestOutputHelper output;
		public GearTests(ITestOutputHelper output) { this.output = output; }

		static RF2UI_Popup_Control Popups { get { return RF2UI_Control.instance().popup_control; } }

		/// <summary>A tap on a button of the general popup.</summary>
		static void Tap(string button)
		{
			Popups.OnClick_GeneralPopup(new GameObject(button));
		}

		void Dump()
		{
			output.WriteLine("answered " + string.Join(" ", Host.Server.Answered));
			output.WriteLine("errors: " + string.Join("\n", Host.Errors.Take(8)));
		}

		[Fact]
		public void Explore_J16()
		{
			Play.ToMapSelect();
			Host.Errors.Clear();
			Player player = Player.Instance();
			RF2UI_Control.instance().ShowStore(2);
			bool shop = Host.RunUntil(() => FishingShop.Instance != null && FishingShop.Instance.GetCurrentTab() == 2, 5f);
			Dump();
			Assert.True(shop);
			FishingShop.Instance.OnClickBuy();
			output.WriteLine("popup kind text " + Popups.Popup_General_Panel.text_Label2.text + " root " + Popups.Popup_General_Panel.Root.activeSelf);
			Tap("2_positive_btn");
			Host.RunUntil(() => Play.Answered(5014), 5f);
			Host.RunUntil(() => false, 2f);
			Dump();
			output.WriteLine("lures " + player.GetRemainLureCount(300) + " coins " + (int)player.Coins + " temp " + player.GetTempCoins);
			try { Popups.SetPopup_KeyPressEvent("3_positive_btn_ok"); } catch (System.Exception e) { output.WriteLine(e.ToString()); }
			Host.RunUntil(() => false, 2f);
			output.WriteLine("lures " + player.GetRemainLureCount(300) + " coins " + (int)player.Coins + " temp " + player.GetTempCoins);
			Dump();
		}
	}
}
namespace Tests
{
	public class GearExplore2
	{
		readonly Xunit.Abstractions.ITestOutputHelper output;
		public GearExplore2(Xunit.Abstractions.ITestOutputHelper output) { this.output = output; }
		void Dump()
		{
			output.WriteLine("answered " + string.Join(" ", Host.Server.Answered));
			output.WriteLine("errors: " + string.Join("\n", System.Linq.Enumerable.Take(Host.Errors, 8)));
		}

		[Xunit.Fact]
		public void Explore_J17()
		{
			Play.ToMapSelect();
			Host.Errors.Clear();
			Player player = Player.Instance();
			RF2UI_Control.instance().ShowStore(4);
			bool shop = Host.RunUntil(() => FishingShop.Instance != null && FishingShop.Instance.GetCurrentTab() == 4, 5f);
			Dump();
			Xunit.Assert.True(shop);
			FishingShop.Instance.OnClickBuy();
			Host.RunUntil(() => Play.Answered(6018), 5f);
			Host.RunUntil(() => false, 1f);
			Dump();
			GetItemResult result = GetItemUI.Instance.result;
			for (int i = 0; i < 3; i++)
			{
				output.WriteLine("result active " + result.gameObject.activeSelf);
				result.OnFinishOpen();
				output.WriteLine("popup root " + RF2UI_Control.instance().popup_control.Popup_General_Panel.Root.activeSelf + " " + RF2UI_Control.instance().popup_control.Popup_General_Panel.text_Label.text);
				result.OnClickOK();
				Host.RunUntil(() => false, 0.5f);
			}
			Host.RunUntil(() => false, 1f);
			output.WriteLine("rods " + player.Inventory.GetRodCount() + " lines " + player.Inventory.GetLineCount() + " lure301 " + player.GetRemainLureCount(301) + " bucks " + (int)player.Bucks + " temp " + player.GetTempBucks);
			Dump();
		}
	}
}
namespace Tests
{
	public class GearExplore3
	{
		readonly Xunit.Abstractions.ITestOutputHelper output;
		public GearExplore3(Xunit.Abstractions.ITestOutputHelper output) { this.output = output; }
		void Dump()
		{
			output.WriteLine("answered " + string.Join(" ", Host.Server.Answered));
			output.WriteLine("errors: " + string.Join("\n", System.Linq.Enumerable.Take(System.Linq.Enumerable.Where(Host.Errors, e => !e.Contains("TempAni")), 8)));
		}

		[Xunit.Fact]
		public void Explore_J19()
		{
			Play.ToMapSelect();
			Host.Errors.Clear();
			Player player = Player.Instance();
			Host.RunUntil(() => !RF2UI_Control.instance().facebook_json.getNetworkLocks());
			ShopInvenMgr.Instance.ShowMyInven(0);
			bool inven = Host.RunUntil(() => MyInven.Instance != null, 5f);
			Host.RunUntil(() => false, 1f);
			Dump();
			Xunit.Assert.True(inven);
			RodData rod = player.GetSelectRodData();
			output.WriteLine("rod lvl " + rod.UpgradeLevel + " power " + (int)rod.power + " coins " + (int)player.Coins);
			MyInven.Instance.OnClickUpgradeRod();
			Host.RunUntil(() => Play.Answered(5001), 5f);
			Host.RunUntil(() => false, 1f);
			Dump();
			output.WriteLine("rod lvl " + rod.UpgradeLevel + " power " + (int)rod.power + " coins " + (int)player.Coins + " temp " + player.GetTempCoins + " popup " + RF2UI_Control.instance().popup_control.Popup_General_Panel.text_Label.text);
			RF2UI_Control.instance().popup_control.OnClick_GeneralPopup(new UnityEngine.GameObject("3_positive_btn_ok"));
			Host.RunUntil(() => false, 1f);
			output.WriteLine("coins " + (int)player.Coins);
			// repair
			rod.CurDuration = 40;
			Host.Server.SetDurability(GlobalData.Instance().UserIndexID, 100, 40);
			MyInven.Instance.ReflashItemInfo();
			MyInven.Instance.OnclickRepairRod();
			Host.RunUntil(() => Play.Answered(5000), 5f);
			Host.RunUntil(() => false, 1f);
			output.WriteLine("dur " + rod.CurDuration + " coins " + (int)player.Coins + " temp " + player.GetTempCoins + " popup " + RF2UI_Control.instance().popup_control.Popup_General_Panel.text_Label.text);
			RF2UI_Control.instance().popup_control.OnClick_GeneralPopup(new UnityEngine.GameObject("3_positive_btn_ok"));
			Host.RunUntil(() => false, 1f);
			output.WriteLine("coins " + (int)player.Coins);
			Dump();
		}
	}
}
namespace Tests
{
	public class GearExplore4
	{
		readonly Xunit.Abstractions.ITestOutputHelper output;
		public GearExplore4(Xunit.Abstractions.ITestOutputHelper output) { this.output = output; }
		void Dump()
		{
			output.WriteLine("answered " + string.Join(" ", Host.Server.Answered));
			output.WriteLine("errors: " + string.Join("\n", System.Linq.Enumerable.Take(System.Linq.Enumerable.Where(Host.Errors, e => !e.Contains("TempAni") && !e.Contains("audioclip")), 8)));
		}
		static void Keep(int fishId, float size)
		{
			if (GameData.Instance() == null) Start.Placeholders.Scene(typeof(GameData));
			FishData fish = GlobalData.Instance().GetFishDataFromID(fishId);
			fish.Size = size;
			GameData.Instance().fishData = fish;
			RF2UI_Control.instance().CheckFishTank();
		}
		static UnityEngine.GameObject Button(string name)
		{
			UnityEngine.GameObject group = UnityEngine.PlayerLoop.Placeholder("Btn_grp", null);
			return UnityEngine.PlayerLoop.Placeholder(name, group.transform);
		}

		[Xunit.Fact]
		public void Explore_J13_15()
		{
			Play.ToMapSelect();
			Host.Errors.Clear();
			Player player = Player.Instance();
			RF2UI_Popup_Control popups = RF2UI_Control.instance().popup_control;
			Host.RunUntil(() => !RF2UI_Control.instance().facebook_json.getNetworkLocks());
			Keep(10, 2.5f);
			Host.RunUntil(() => Play.Answered(6007), 3f);
			Keep(11, 3.0f);
			Host.RunUntil(() => !RF2UI_Control.instance().facebook_json.getNetworkLocks());
			Host.RunUntil(() => false, 0.5f);
			output.WriteLine("tank " + player.FishTanks.GetFishCount() + " cost " + player.FishTanks.TotalFishCost());
			Dump();
			// J15
			RF2UI_Control.instance().OpenFishTankToAqua(true);
			FishTankToAquaPanel panel = RF2UI_Control.instance().FishTank_grp.goToAqua.GetComponent<FishTankToAquaPanel>();
			panel.OnClickBtn(new UnityEngine.GameObject("20_NormalGrowBtn"));
			Host.RunUntil(() => Play.Answered(9002), 3f);
			Host.RunUntil(() => false, 0.5f);
			output.WriteLine("tank " + player.FishTanks.GetFishCount() + " aqua " + AquariumUI.Instance.aquaInfoData.data.aqua_list.Count);
			Dump();
			// J14
			popups.ShowFishTankUpgrade(0);
			Host.RunUntil(() => false, 0.5f);
			popups.OnClickUpgradeFishTank(Button("2_positive_btn"));
			Host.RunUntil(() => Play.Answered(5008), 3f);
			Host.RunUntil(() => false, 0.5f);
			output.WriteLine("level " + player.FishTanks.Level + " max " + player.FishTanks.MaxFishCount + " coins " + (int)player.Coins + " temp " + player.GetTempCoins + " popup " + popups.Popup_General_Panel.text_Label.text);
			Dump();
			// J13
			popups.ShowSellFish(0);
			Host.RunUntil(() => false, 0.5f);
			popups.OnClickSellFish(Button("3_positive_btn"));
			Host.RunUntil(() => Play.Answered(6005), 3f);
			Host.RunUntil(() => false, 3f);
			output.WriteLine("tank " + player.FishTanks.GetFishCount() + " coins " + (int)player.Coins);
			Dump();
			// aquarium
			AquariumUI.Instance.OpenAquarium(0);
			Host.RunUntil(() => false, 1f);
			AquariumUI.Instance.ClickQuickDone(1, 0);
			Host.RunUntil(() => Play.Answered(9003), 3f);
			Host.RunUntil(() => false, 0.5f);
			output.WriteLine("bucks " + (int)player.Bucks);
			AquariumUI.Instance.ClickDone(1);
			Host.RunUntil(() => Play.Answered(9005), 3f);
			Host.RunUntil(() => false, 0.5f);
			output.WriteLine("coins " + (int)player.Coins + " temp " + player.GetTempCoins + " aqua " + AquariumUI.Instance.aquaInfoData.data.aqua_list.Count);
			Dump();
		}
	}
}
