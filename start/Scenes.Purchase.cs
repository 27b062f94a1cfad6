// The host's part for purchases, energy, membership and the gacha: what their prefabs hold.
using UnityEngine;

namespace Start
{
	public static partial class Scenes
	{
		/// <summary>The gacha screen (GotchaUI.OpenGotchaUI) with its result screen (touched through its
		/// collider; the item icon sits in a frame widget; five grade stars), its effects and the
		/// box's sounds.</summary>
		static readonly bool purchasePrefabs = Add("UI Root_prefab_Gotcha", name =>
		{
			GameObject prefab = Placeholders.Prefab(name, typeof(GotchaUI), typeof(GotchaResultUI), typeof(BoxCollider), typeof(EffectPlayer), typeof(GotchaSound));
			GotchaResultUI result = prefab.GetComponentsInChildren<GotchaResultUI>(true)[0];
			result.itemIcon.transform.parent.gameObject.AddComponent<UISprite>();
			result.starSprites = new UISprite[5];
			for (int i = 0; i < 5; i++) result.starSprites[i] = PlayerLoop.Placeholder("Star" + i, result.starSpot.transform).AddComponent<UISprite>();
			return prefab;
		});

		/// <summary>What SceneMain holds for these parts: the membership popup (opened on demand) and
		/// the recharge window's row, whose cash and bucks buttons tap the row.</summary>
		static void Purchases(GameObject main)
		{
			RF2UI_Popup_Control popups = main.GetComponentsInChildren<RF2UI_Popup_Control>(true)[0];
			popups.popup_Membership = Part<MembershipPopup>(popups.transform, "MembershipPopup");
			popups.popup_Membership.gameObject.SetActive(false);
			BucksShopItem item = Root<BucksShopItem>("BucksShopItem");
			item.goButtonCash.name = "220_btn_cash";
			item.goButtonBucks.name = "220_btn_bucks";
			Button(item.goButtonCash, item.transform, item.gameObject, "OnClickBuy");
			Button(item.goButtonBucks, item.transform, item.gameObject, "OnClickBuy");
			main.GetComponentsInChildren<RechargePurchase>(true)[0].BucksShopItem_prefab = item.gameObject;
		}
	}
}
