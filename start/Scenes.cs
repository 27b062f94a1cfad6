// The host's part: what the game's scenes and the prefabs of its asset bundle hold. The scene
// files and prefabs are engine assets that are not in the tree; Unity would load them, the host
// creates their objects with their scripts. A prefab the host does not build is a blank
// placeholder (missing art).
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Start
{
	public static partial class Scenes
	{
		/// <summary>The prefabs the host builds, by name. Each part of the game adds its own in a file
		/// of its own (Scenes.<Part>.cs), from a static field's initializer: static readonly bool x = Add(...).</summary>
		static Dictionary<string, Func<string, GameObject>> builders;

		static bool Add(string prefab, Func<string, GameObject> build)
		{
			if (builders == null) builders = new Dictionary<string, Func<string, GameObject>>();
			builders[prefab] = build;
			return true;
		}

		/// <summary>The levels loaded so far, in order, for the summary.</summary>
		public static readonly List<string> Loaded = new List<string>();

		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>Hands the engine stand-in the host's part: levels and prefabs.</summary>
		public static void Install()
		{
			Loaded.Clear();
			prefabs.Clear();
			PlayerLoop.LevelLoaded = Load;
			PlayerLoop.Assets = Asset;
			PlayerLoop.WireScript = Placeholders.Wire;
		}

		public static void Load(int index, string name, bool additive)
		{
			string level = index >= 0 ? index.ToString() : name;
			Loaded.Add(level + (additive ? " (additive)" : ""));
			Debug.Log("[host] level " + level + " loaded" + (additive ? " additively" : ""));
			switch (level)
			{
				case "0":
					Placeholders.Scene(typeof(csLogo), typeof(StartUp));
					break;
				case "1":
					Placeholders.Scene(typeof(GameMain));
					break;
				case "logo":
					Placeholders.Scene(typeof(LogoUI));
					break;
				case "maintitle":
					Dictionary<Type, Component> title = Placeholders.Scene(typeof(Title), typeof(TermPolicy));
					GameObject terms = title[typeof(TermPolicy)].gameObject;
					terms.SetActive(false);
					((Title)title[typeof(Title)]).termPolicy = terms;
					break;
			}
		}

		static Object Asset(string name, Type type)
		{
			if (!typeof(GameObject).IsAssignableFrom(type) && type != typeof(Object)) return null;
			GameObject prefab;
			if (!prefabs.TryGetValue(name, out prefab))
			{
				prefab = BuildPrefab(name);
				prefabs[name] = prefab;
			}
			return prefab;
		}

		static GameObject BuildPrefab(string name)
		{
			switch (name)
			{
				case "SceneMain":
					// The game's managers and its UI hub.
					GameObject main = Placeholders.Prefab(name, typeof(GlobalData), typeof(FileIO), typeof(SettingData), typeof(Player),
						typeof(SoundManager), typeof(PopupManager), typeof(HelpMgr), typeof(NoticeMgr), typeof(DailyAlbum),
						typeof(ShopInvenMgr), typeof(ReddotManager), typeof(RF2UI_Control), typeof(RF2UI_Popup_Control),
						typeof(RF2Facebook_Json), typeof(FriendEvent), typeof(UI_SystemFont), typeof(SourceTextData),
						typeof(MemberShipMgr), typeof(SpotAlbumQuestMgr), typeof(RankUpManager),
						typeof(ResultFPandPT), typeof(Friend_Panel), typeof(Popup_Message), typeof(Quest_Quest), typeof(Ready_Prepare),
						typeof(RechargePurchase), typeof(RetriveTension), typeof(Popup_LureRecoverFont), typeof(SelectMap_UnlockRank),
						typeof(TournamentMgr), typeof(Store_Equip), typeof(FishingStore), typeof(DailyBonusEvent), typeof(AquariumUI), typeof(AquaDetail),
						typeof(GetItemUI), typeof(GetItemResult), typeof(BoxCollider), typeof(VFX_Spend), typeof(VFX_GetReward));
					Reels(main.GetComponentsInChildren<RF2UI_Control>(true)[0]);
					Social(main);
					Quests(main);
					Purchases(main);
					main.GetComponentsInChildren<RF2UI_Control>(true)[0].gameObject.name = "NGUI_UI";
					main.GetComponentsInChildren<RF2UI_Control>(true)[0].UI_Root_prefab_Popup.SetActive(true);    // the root the popup prefabs join
					Sized(main.GetComponentsInChildren<GetItemResult>(true)[0], 5, "starSprites");
					main.GetComponentsInChildren<AquaDetail>(true)[0].gameObject.SetActive(false);    // shown by AquariumUI.ClickDetail
					Sized(main.GetComponentsInChildren<AquariumUI>(true)[0], 1, "btn_message");        // the aquarium's button
					FishingScreens(main.GetComponentsInChildren<RF2UI_Control>(true)[0]);
					return main;
				case "UI Root_prefab_Title":
					return Placeholders.Prefab(name, typeof(FaceBookID_Login_NGUI), typeof(AudioSource));
				default:
					Func<string, GameObject> build;
					if (builders != null && builders.TryGetValue(name, out build)) return build(name);
					GameObject blank = PlayerLoop.Prefab(name);
					PlayerLoop.MakePlaceholder(blank);
					return blank;
			}
		}

		/// <summary>The reels under RF2UI_Control.mReelData, one ReelData per reel type (0-4; the
		/// reel items are 800-804), in their plainest form: no bonuses; and the reel models the shop
		/// and the inventory show (reel_pref_org), one per reel type.</summary>
		static void Reels(RF2UI_Control hub)
		{
			hub.reel_pref_org = new Object[5];
			for (int i = 0; i < 5; i++)
			{
				GameObject reel = new GameObject("Reel" + i);
				reel.transform.parent = hub.mReelData.transform;
				reel.AddComponent<ReelData>().id = i;
				hub.reel_pref_org[i] = PlayerLoop.Prefab("ReelModel" + i);
				PlayerLoop.MakePlaceholder((GameObject)hub.reel_pref_org[i]);
			}
		}
	}
}
