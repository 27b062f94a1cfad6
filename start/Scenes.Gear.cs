// The host's part for the fish tank, aquarium, shop and inventory screens: the bundle prefabs whose
// scripts are not reached by GetComponent (a placeholder makes those itself), and the Inspector
// lists their scripts walk with a loop (for i < n) rather than with fixed indices.
using System;
using UnityEngine;

namespace Start
{
	public static partial class Scenes
	{
		static readonly bool gearPrefabs =
			Add("SellFish", name =>
			{
				SellFish_Panel panel = OnRoot<SellFish_Panel>(PlayerLoop.Prefab(name));
				Sized(panel, 6, "UI_FontText");
				// Its two buttons, which Awake points at OnClickSellFish: the cancel (hidden on the map
				// select) and the confirm, shown until a sale starts.
				Transform group = panel.transform;
				foreach (string part in new[] { "Tween_panel", "Anchor_Center", "Btn_grp" }) group = PlayerLoop.Placeholder(part, group).transform;
				panel.Popup_SellFish_Panel.btn_grp = new[] { PlayerLoop.Placeholder("2_X_btn", group), PlayerLoop.Placeholder("3_positive_btn", group) };
				panel.btn_message = Array.ConvertAll(panel.Popup_SellFish_Panel.btn_grp, b => b.GetComponent<UIButtonMessage>());
				return panel.gameObject;
			})
			&& Add("Upgrade", name =>
			{
				// The tank's grade effect shows one of seven tanks and grade icons (E to SS).
				GameObject prefab = Sized(Placeholders.Prefab(name, typeof(iTween_FishTankUpgrade)), typeof(iTween_FishTankUpgrade), 7, "_GradeIcon", "_FishTank");
				OnRoot<Upgrade_Panel>(prefab).Popup_Upgrade_Panel.m_iTween_FishTankUpgrade = prefab.GetComponentsInChildren<iTween_FishTankUpgrade>(true)[0];
				return prefab;
			})
			&& Add("Fishing_Shop", name =>
			{
				FishingShop shop = OnRoot<FishingShop>(PlayerLoop.Prefab(name));
				Sized(shop, 5, "sideMenuIcon", "sideMenuFocus", "sideMenuNoFocus", "goDisplay", "Shop_Scroll_Grid", "Panel_Scroll_View");
				// The tabs' panels: rods, lines, lures, reels, packages.
				Sized(shop.goDisplay[0].GetComponent<ShopRod>(), 5, "sprStar");
				Sized(shop.goDisplay[1].GetComponent<ShopLine>(), 5, "sprStar");
				Sized(shop.goDisplay[2].GetComponent<ShopLure>(), 5, "sprStar");
				shop.goDisplay[3].GetComponent<ShopReel>();
				shop.goDisplay[4].GetComponent<ShopPackage>();
				return shop.gameObject;
			})
			&& Add("VFX_GetCoinEff", name =>
			{
				// The coins an aquarium fish sold for fly to the counter; its sound's end applies them.
				return OnRoot<VFX_GetCoin>(PlayerLoop.Prefab(name)).gameObject;
			})
			&& Add("PackageInner_Item_Rod", PackageInnerItem)
			&& Add("PackageInner_Item_Line", PackageInnerItem)
			&& Add("PackageInner_Item_Lure", PackageInnerItem)
			&& Add("My_Inven", name =>
			{
				GameObject prefab = Placeholders.Prefab(name, typeof(VFX_Upgrade), typeof(VFX_Repair));
				MyInven inven = OnRoot<MyInven>(prefab);
				Sized(inven, 4, "sideMenuIcon", "sideMenuFocus", "sideMenuNoFocus", "goDisplay", "Inven_Scroll_Grid", "Panel_Scroll_View");
				// One upgrade and one repair effect, played for the rod and for the line alike.
				inven.VFX_rod_upgrade = inven.VFX_line_upgrade = prefab.GetComponentsInChildren<VFX_Upgrade>(true)[0].gameObject;
				inven.VFX_rod_repair = inven.VFX_line_repair = prefab.GetComponentsInChildren<VFX_Repair>(true)[0].gameObject;
				// The tabs' panels: rods, lines, lures, reels.
				Sized(inven.goDisplay[0].GetComponent<InvenRod>(), 5, "sprStar");
				Sized(inven.goDisplay[1].GetComponent<InvenLine>(), 5, "sprStar");
				Sized(inven.goDisplay[2].GetComponent<InvenLure>(), 5, "sprStar");
				inven.goDisplay[3].GetComponent<InvenReel>();
				return prefab;
			});

		/// <summary>A cell of a package's contents in the shop (a rod, line or lure).</summary>
		static GameObject PackageInnerItem(string name)
		{
			PackageInnerItem item = OnRoot<PackageInnerItem>(PlayerLoop.Prefab(name));
			Sized(item, 5, "Rod_grp.sprGradeStar", "Line_grp.sprGradeStar", "Lure_grp.sprGradeStar");
			return item.gameObject;
		}

		/// <summary>The script on the prefab's root, where the game asks for it; the root answers
		/// for the rest of the prefab as a blank does.</summary>
		static T OnRoot<T>(GameObject prefab) where T : Component
		{
			PlayerLoop.MakePlaceholder(prefab);
			return prefab.GetComponent<T>();
		}

		static GameObject Sized(GameObject prefab, Type script, int n, params string[] lists)
		{
			Sized(prefab.GetComponentsInChildren(script, true)[0], n, lists);
			return prefab;
		}

		/// <summary>Gives the script's lists n entries, each a blank of its own (a hidden object, or
		/// the component asked of a blank). A list of an Inspector group is named group.list.</summary>
		static void Sized(Component script, int n, params string[] lists)
		{
			foreach (string list in lists)
			{
				object owner = script;
				string[] path = list.Split('.');
				for (int k = 0; k < path.Length - 1; k++) owner = owner.GetType().GetField(path[k]).GetValue(owner);
				System.Reflection.FieldInfo field = owner.GetType().GetField(path[path.Length - 1]);
				Type element = field.FieldType.GetElementType();
				Array entries = Array.CreateInstance(element, n);
				for (int i = 0; i < n; i++)
				{
					GameObject blank = PlayerLoop.Placeholder(field.Name + "_" + i, script.transform);
					if (element == typeof(GameObject)) blank.SetActive(false);
					entries.SetValue(element == typeof(GameObject) ? (object)blank : blank.GetComponent(element), i);
				}
				field.SetValue(owner, entries);
			}
		}
	}
}
