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
