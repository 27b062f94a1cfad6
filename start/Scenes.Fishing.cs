// The host's part for the map select and the fishing screens: what the bundle prefabs "MapSelect",
// "SceneRoot_Battle" and "Map{n}_{mode}" hold, and the screens of these parts that live on the UI
// hub (RF2UI_Control's Inspector references: the map control, the prepare window, the battle
// gauge and the result panel). Art, models and animation curves are not in the tree: every object
// here is a placeholder, so the engine components the scripts ask for are there, blank; the
// animation clips the scripts play by name are there with a length and nothing in them.
using System;
using UnityEngine;

namespace Start
{
	public static partial class Scenes
	{
		static readonly bool fishingPrefabs = Add("MapSelect", MapSelect) && Add("SceneRoot_Battle", Battle);

		/// <summary>The map prefabs Map0_0 ... Map7_1.</summary>
		static readonly bool mapPrefabs = Maps();

		static bool Maps()
		{
			for (int map = 0; map < 8; map++)
				for (int mode = 0; mode < 2; mode++)
					Add("Map" + map + "_" + mode, Map);
			return true;
		}

		/// <summary>The rod, lure and fish models of the item tables (Rod_prefab/, Lure_prefab/,
		/// Fish_prefab/).</summary>
		static readonly bool modelPrefabs = Gear("Rod", 17, Rod) && Gear("Lure", 13, Lure) && Gear("Fish", 11, Fish);

		static bool Gear(string table, int prefabColumn, Func<string, GameObject> build)
		{
			string file = System.IO.Path.Combine(Resources.RootPath, "Data", "ItemData", table + ".txt");
			if (!System.IO.File.Exists(file)) return true;
			using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(file)))
				foreach (System.Text.Json.JsonProperty row in doc.RootElement.EnumerateObject())
					Add(row.Value[prefabColumn].GetString(), build);
			return true;
		}

		/// <summary>A rod model: its bones (found by path) and the imported take the scripts clip
		/// their motions from.</summary>
		static GameObject Rod(string name)
		{
			GameObject rod = PlayerLoop.Prefab(name);
			PlayerLoop.MakePlaceholder(rod);
			Clip(rod, "Take 001", 2f);
			return rod;
		}

		/// <summary>A fish model: its body (the first child) with its swimming take, named as the
		/// takes are ("Fish_Fish000_Swim"), and its material sets.</summary>
		static GameObject Fish(string name)
		{
			GameObject fish = PlayerLoop.Prefab(name);
			PlayerLoop.MakePlaceholder(fish);
			Clip(fish.transform.GetChild(0).gameObject, "Fish_" + name + "_Swim", 1f);
			FishMaterials(fish.transform);
			return fish;
		}

		/// <summary>A fish model's FishMaterial with a body and a fin material for each type the
		/// game sets (0 its own, 1 a hooked fish or one not caught on the spot album, 2 one not
		/// caught in the fish album).</summary>
		static void FishMaterials(Component model)
		{
			FishMaterial materials = Also<FishMaterial>(model);
			materials.matBody = new[] { new Material(), new Material(), new Material() };
			materials.matFin = new[] { new Material(), new Material(), new Material() };
		}

		/// <summary>A lure model, named as the lure models are, after the lure's index
		/// ("3_Lure03"), which places it in the equipment window.</summary>
		static GameObject Lure(string name)
		{
			int index = 0;
			foreach (RawLureData lure in GlobalData.Instance().lureObjectList2)
				if (lure.abPrefabPath == name) index = (int)lure.index;
			GameObject model = PlayerLoop.Prefab(index + "_" + name);
			PlayerLoop.MakePlaceholder(model);
			return model;
		}

		/// <summary>The map select screen: its controller (with the music), the screen's script and
		/// the page panel with a page per map.</summary>
		static GameObject MapSelect(string name)
		{
			GameObject root = Placeholders.Prefab(name, typeof(SelectMapControl), typeof(AudioSource), typeof(SelectMapUI), typeof(AudioSource), typeof(SelectMapPanel));
			root.tag = "SceneRoot";
			SelectMapControl control = root.GetComponentsInChildren<SelectMapControl>(true)[0];
			SelectMapPanel panel = root.GetComponentsInChildren<SelectMapPanel>(true)[0];
			control.uiObject = root.GetComponentsInChildren<SelectMapUI>(true)[0].gameObject;
			// The old map select controller, which answers the tutorial's bucks (4006): the hub holds
			// the map select prefab's controller.
			RF2UI_Control hub = RF2UI_Control.instance();
			hub.selectMapControl_old = control;

			panel.map = new SelectMapSetting[8];
			for (int i = 0; i < panel.map.Length; i++)
			{
				SelectMapSetting page = Part<SelectMapSetting>(panel.transform, "Map" + i);
				page.NormalQuest = Part<SelectMapQuest>(page.transform, "NormalQuest");
				page.ExpertQuest = Part<SelectMapQuest>(page.transform, "ExpertQuest");
				page.NormalLock = Part<SelectMapLock>(page.transform, "NormalLock");
				page.ExpertLock = Part<SelectMapLock>(page.transform, "ExpertLock");
				// A lock, showing the map's price, is the map's buy button.
				Button(page.NormalLock.gameObject, page.transform, hub.gameObject, "OnClickBTN");
				Button(page.ExpertLock.gameObject, page.transform, hub.gameObject, "OnClickBTN");
				panel.map[i] = page;
			}
			return root;
		}

		/// <summary>The fishing screen: the state machine and the battle's managers, the reel and
		/// the battle UI; the lure, camera and rod objects with the clips their scripts play.</summary>
		static GameObject Battle(string name)
		{
			GameObject root = Placeholders.Prefab(name, typeof(StateManager), typeof(GameData), typeof(BattleUI), typeof(ReelControl), typeof(ReelSkin),
				typeof(FlickAction), typeof(RodManager), typeof(LureManager), typeof(FishManager), typeof(CameraManager), typeof(ParticleManager),
				typeof(FlickActionManager), typeof(SetTheHookMgr), typeof(FishLineManager), typeof(FishLineRender), typeof(FishStateManager),
				typeof(MissionManager), typeof(RewardControl), typeof(LiftAniManager), typeof(Fish_Preview), typeof(QuestPreView), typeof(EquipmentWindow), typeof(ItemWindow), typeof(InfoEnergyBar));
			root.tag = "SceneRoot";
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) PlayerLoop.MakePlaceholder(t.gameObject);

			// Scripts that share an object with the manager that asks for them.
			root.GetComponentsInChildren<FishManager>(true)[0].fishObject = null;
			RodManager rod = root.GetComponentsInChildren<RodManager>(true)[0];
			rod.rodObject = null;
			Also<RodControl>(rod);
			lureControl lure = Also<lureControl>(root.GetComponentsInChildren<LureManager>(true)[0]);
			lure.rodEdge = rod.rodEdge;
			// The lure hangs from the rod's tip by its hinge.
			lure.hingeJoint.connectedBody = rod.rodEdge.GetComponent<Rigidbody>();
			Clip(lure.gameObject, "LureShot", 1f);
			CameraManager camera = root.GetComponentsInChildren<CameraManager>(true)[0];
			Also<FollowCamera>(camera);
			Clip(camera.gameObject, "Tracking", 1.5f);

			ParticleManager particles = root.GetComponentsInChildren<ParticleManager>(true)[0];
			particles.basic = Part<ParticleControl>(particles.transform, "basic");
			particles.lureFalll = Part<ParticleControl>(particles.transform, "lureFalll");
			particles.fishBite = Part<ParticleControl>(particles.transform, "fishBite");
			particles.catchFish = Part<ParticleControl>(particles.transform, "catchFish");

			FlickAction flick = root.GetComponentsInChildren<FlickAction>(true)[0];
			flick.prf_fickchange = Part<VFX_FlickChance>(flick.transform, "prf_fickchange");
			flick.prf_ficksuccess = Part<VFX_FlickSuccess>(flick.transform, "prf_ficksuccess");

			FishLineRender line = root.GetComponentsInChildren<FishLineRender>(true)[0];
			line.lineSpot = Blanks<Transform>(line.transform, "lineSpot", 4);

			// The reel's UI root, found by name: the reel panel's flick effect and the set-the-hook
			// slider.
			Transform reelRoot = PlayerLoop.Placeholder("UI Root_prefab_Reel", root.transform).transform;
			VFX_ReelFlickAction reelPanel = Part<VFX_ReelFlickAction>(reelRoot, "Reel_Panel");
			reelPanel._Reel_Panel = Also<VFX_Shake>(reelPanel);
			Part<BattleSliderEvent>(reelRoot, "SetTheHook_Slider").gameObject.SetActive(false);

			// The fish's state patterns, values of the scene that are not in the tree, in their
			// plainest form: every period 30 frames long, no pattern moving the state, and the whole
			// range (0-100) open to every fish grade.
			FishStateManager fishState = root.GetComponentsInChildren<FishStateManager>(true)[0];
			fishState.timePattern = new Vector3[4];
			for (int i = 0; i < fishState.timePattern.Length; i++) fishState.timePattern[i] = new Vector3(30f, 30f, 30f);
			fishState.statePattern = new Vector3[5];
			fishState.stateRange = new Vector2[Enum.GetNames(typeof(MasterDataTable.fishLevel)).Length];
			for (int i = 0; i < fishState.stateRange.Length; i++) fishState.stateRange[i] = new Vector2(0f, 100f);

			// The lift of a caught fish: its big and small displays (four parts each), their lines,
			// and the lift's camera take.
			LiftAniManager lift = root.GetComponentsInChildren<LiftAniManager>(true)[0];
			lift.Go_Big = Hiddens(lift.transform, "Go_Big", 4);
			lift.Go_Small = Hiddens(lift.transform, "Go_Small", 4);
			lift.Line_Big = Part<FishLineRender>(lift.transform, "Line_Big");
			lift.Line_Big.lineSpot = Blanks<Transform>(lift.Line_Big.transform, "lineSpot", 3);
			lift.Line_Small = Part<FishLineRender>(lift.transform, "Line_Small");
			lift.Line_Small.lineSpot = Blanks<Transform>(lift.Line_Small.transform, "lineSpot", 3);
			Clip(lift.RootAni.gameObject, "F_Lift_Ani_CamAndSpawnPoint", 2f);
			// The lifted models, named by fish id: in their plainest form one big model, which
			// stands for every fish not named.
			PlayerLoop.Placeholder("Lift_00", lift.FishLift_big_group);

			// The sub-missions of each map, values of the scene that are not in the tree, in their
			// plainest form: one mission per map, to catch a number of fish.
			MissionManager missions = root.GetComponentsInChildren<MissionManager>(true)[0];
			missions.missionDataList = new GameObject[8];
			for (int i = 0; i < missions.missionDataList.Length; i++)
			{
				missions.missionDataList[i] = PlayerLoop.Placeholder("Missions" + i, missions.transform);
				MissionData mission = Part<MissionData>(missions.missionDataList[i].transform, "Mission0");
				mission.missionType = 8;
				mission.questDescEng = mission.questDescKor = new TextAsset("Catch # fish\non this trip");
				mission.target = new[] { 3f };
				mission.condition = new[] { 3, 3, 3, 3 };
				mission.rewardRatio = new[] { 1f };
			}

			// The item window's nine slots (items 408-416).
			ItemWindow items = root.GetComponentsInChildren<ItemWindow>(true)[0];
			items.Sprite_ItemColor = Blanks<UISprite>(items.transform, "Sprite_ItemColor", 9);
			items.Label_ItemCount = Blanks<UILabel>(items.transform, "Label_ItemCount", 9);
			return root;
		}

		/// <summary>A fishing map: its manager and settings, and the map camera (tagged MapCamera,
		/// which the battle's camera takes over).</summary>
		static GameObject Map(string name)
		{
			GameObject root = Placeholders.Prefab(name, typeof(MapManager), typeof(MapSetting), typeof(CameraControl));
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) PlayerLoop.MakePlaceholder(t.gameObject);
			root.GetComponentsInChildren<CameraControl>(true)[0].gameObject.tag = "MapCamera";
			return root;
		}

		/// <summary>The screens of the map select and the battle that hang on the UI hub (its
		/// Inspector references), each under the hub's screen root it shows with.</summary>
		static void FishingScreens(RF2UI_Control hub)
		{
			hub.selectMapControl = Part<SelectMapControl_New>(hub.transform, "SelectMapControl_New");

			// The rank each map opens at, a value of the scene that is not in the tree: in its
			// plainest form a map every second rank, the expert map one rank after the normal one.
			hub.aRequireRank = new int[8];
			hub.aRequireRankEx = new int[8];
			for (int i = 0; i < 8; i++)
			{
				hub.aRequireRank[i] = 2 * i;
				hub.aRequireRankEx[i] = 2 * i + 1;
			}

			PrepareWindow prepare = Part<PrepareWindow>(hub.Root_grp[8].transform, "PrepareWindow");
			prepare.ItemSlot = new PrepareItem[3];
			for (int i = 0; i < prepare.ItemSlot.Length; i++)
			{
				prepare.ItemSlot[i] = Part<PrepareItem>(prepare.transform, "ItemSlot" + i);
				prepare.ItemSlot[i].prepareWindow = prepare;
			}
			hub.Prepare_grp.m_PrepareWindow = prepare;
			Button(hub.Prepare_grp.go_btn_gofishing, prepare.transform, hub.gameObject, "OnClickBTN");

			Transform gauge = hub.Root_grp[1].transform;
			hub.TensionGague_grp.crazyIndicator = Part<CrazyIndicate>(gauge, "crazyIndicator");
			hub.TensionGague_grp.QuickItemSlot = Part<BattleQuickItem>(gauge, "QuickItemSlot");
			hub.MeterFlickAction = Part<VFX_MeterFlickAction>(gauge, "MeterFlickAction");
			hub.BuffIconView_Grp = new ItemBuffIcon[3];
			for (int i = 0; i < hub.BuffIconView_Grp.Length; i++)
			{
				hub.BuffIconView_Grp[i] = Part<ItemBuffIcon>(hub.BattleButton_grp.transform, "BuffIcon" + i);
				hub.BuffIconView_Grp[i].index = i;
			}

			Transform result = hub.Root_grp[12].transform;
			hub.BattleResult_grp.iTween_Result_fish = Part<iTween_Result_Fish>(result, "iTween_Result_fish");
			hub.BattleResult_grp.iTween_Result_item = Part<iTween_Result>(result, "iTween_Result_item");
			// The result panels' animated parts (as many as their animations name).
			foreach (Component panel in new Component[] { hub.BattleResult_grp.iTween_Result_fish, hub.BattleResult_grp.iTween_Result_item })
				Targets(panel, "_CoinBucksTransformTarget", 4, "_CoinBucksAlphaTarget", 4, "_NewFishTransformTarget", 2, "_NewFishAlphaTarget", 3,
					"_AlphaTarget", 12, "_TransformTarget", 21);
			Targets(hub, "BattleResult_grp.HighScore_grp", 7);
			Button(hub.BattleResult_grp.TrReleaseBtn.gameObject, result, hub.gameObject, "OnClickBTN");
			// The fish panel's keep button and the item panel's OK button.
			Button(PlayerLoop.Placeholder("Keep_btn", null), hub.BattleResult_grp.Result_Panel_grp[0].transform, hub.gameObject, "OnClickBTN");
			Button(PlayerLoop.Placeholder("OK_btn", null), hub.BattleResult_grp.Result_Panel_grp[1].transform, hub.gameObject, "OnClickBTN");

			hub.VFX_GetReward_Coin = Part<VFX_GetReward>(hub.transform, "VFX_GetReward_Coin");
			hub.VFX_GetReward_Bucks = Part<VFX_GetReward>(hub.transform, "VFX_GetReward_Bucks");
			hub.VFX_GetReward_Energy = Part<VFX_GetReward>(hub.transform, "VFX_GetReward_Energy");
			hub.VFX_GetReward_Exp = Part<VFX_GetReward>(hub.transform, "VFX_GetReward_Exp");

			// The prepare window's item purchase popup, opened on demand.
			hub.popup_control.popup_ItemPurchase = Part<ItemPurchasePopup>(hub.popup_control.transform, "ItemPurchasePopup");
			hub.popup_control.popup_ItemPurchase.gameObject.SetActive(false);

			// The popup of a map bought, opened on demand: its window shows once it has scaled in.
			OpenMapPopup mapOpened = Part<OpenMapPopup>(hub.popup_control.transform, "OpenMapPopup");
			mapOpened.TS_start.onFinished.Add(new EventDelegate(mapOpened, "FinishScale"));
			mapOpened.TA_start.onFinished.Add(new EventDelegate(mapOpened, "FinishAlpha"));
			mapOpened.gameObject.SetActive(false);
			hub.popup_control.popup_openMap_Panel = mapOpened;

			// The effect sounds, one short clip per SoundManager.eSoundIndex.
			string[] sounds = Enum.GetNames(typeof(SoundManager.eSoundIndex));
			SoundManager sound = hub.transform.parent.GetComponentsInChildren<SoundManager>(true)[0];
			sound.sndClips = new AudioClip[sounds.Length];
			for (int i = 0; i < sounds.Length; i++) sound.sndClips[i] = new AudioClip(sounds[i], 0.5f);

			// The fish model the battle copies for a hooked fish, with its material sets.
			hub.FishPrf = Part<FishPrf>(hub.transform, "FishPrf");
			FishMaterials(hub.FishPrf);
		}

		/// <summary>A popup prefab the popup control opens: its root answers for its panel (whose depth
		/// the control reads) as a blank does.</summary>
		static GameObject Popup(GameObject prefab)
		{
			PlayerLoop.MakePlaceholder(prefab);
			return prefab;
		}

		/// <summary>An object of the prefab holding a script, its Inspector references wired as the
		/// host wires any script.</summary>
		static T Part<T>(Transform parent, string name) where T : Component
		{
			GameObject go = PlayerLoop.Placeholder(name, parent);
			T script = go.AddComponent<T>();
			Placeholders.Wire(script);
			return script;
		}

		/// <summary>A button of a window, shown with it, whose tap sends functionName to target.</summary>
		static void Button(GameObject button, Transform window, GameObject target, string functionName)
		{
			button.transform.parent = window;
			button.SetActive(true);
			UIButtonMessage message = button.GetComponent<UIButtonMessage>();
			message.target = target;
			message.functionName = functionName;
		}

		/// <summary>A script on the same object as another.</summary>
		static T Also<T>(Component on) where T : Component
		{
			T script = on.gameObject.AddComponent<T>();
			Placeholders.Wire(script);
			return script;
		}

		/// <summary>An Inspector list of n blank engine or UI components.</summary>
		static T[] Blanks<T>(Transform parent, string name, int n) where T : Component
		{
			T[] list = new T[n];
			for (int i = 0; i < n; i++) list[i] = PlayerLoop.Placeholder(name + i, parent).GetComponent<T>();
			return list;
		}

		/// <summary>An Inspector list of n hidden parts.</summary>
		static GameObject[] Hiddens(Transform parent, string name, int n)
		{
			GameObject[] list = new GameObject[n];
			for (int i = 0; i < n; i++)
			{
				list[i] = PlayerLoop.Placeholder(name + i, parent);
				list[i].SetActive(false);
			}
			return list;
		}

		/// <summary>Inspector lists of a script (field path, length): parts of the screen.</summary>
		static void Targets(object script, params object[] fields)
		{
			for (int i = 0; i < fields.Length; i += 2)
			{
				object owner = script;
				string[] path = ((string)fields[i]).Split('.');
				for (int p = 0; p < path.Length - 1; p++) owner = owner.GetType().GetField(path[p]).GetValue(owner);
				System.Reflection.FieldInfo f = owner.GetType().GetField(path[path.Length - 1]);
				int n = (int)fields[i + 1];
				Transform parent = ((Component)script).transform;
				Array list = Array.CreateInstance(f.FieldType.GetElementType(), n);
				for (int k = 0; k < n; k++)
					list.SetValue(PlayerLoop.Placeholder(f.Name + k, parent), k);
				f.SetValue(owner, list);
			}
		}

		/// <summary>The animation clip a script plays by name, as the default clip of the object's
		/// Animation.</summary>
		static void Clip(GameObject go, string clip, float seconds)
		{
			Animation animation = go.GetComponent<Animation>();
			animation.playAutomatically = false;
			animation.clip = new AnimationClip(clip, seconds);
		}
	}
}
