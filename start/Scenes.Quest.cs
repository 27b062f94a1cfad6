// The host's part for quests, missions, attendance and albums: what the main prefab
// holds for them in the Inspector (the quest line, the daily mission rows, the attendance days,
// the rank table, the fish locations) and the popup prefabs they load.
using System;
using GameServerStandIn;
using UnityEngine;

namespace Start
{
	public static partial class Scenes
	{
		static readonly bool questPrefabs = Add("RankUp", name => Popup(Placeholders.Prefab(name, typeof(RankUp_Panel))))
			&& Add("Popup2/NewMap", name => Popup(Placeholders.Prefab(name, typeof(NewMap_Panel))))
			&& Add("Popup2/NewItem", name => Popup(Placeholders.Prefab(name, typeof(NewItem_Panel))))
			&& Add("Popup2/NewQuest", name => Popup(Placeholders.Prefab(name, typeof(NewQuest_Panel))))
			&& Add("Popup2/QuestClear", name => Popup(Placeholders.Prefab(name, typeof(QuestClear_Panel))))
			&& Add("Popup2/EXmission", name => Popup(Placeholders.Prefab(name, typeof(EXmission_Panel))))
			&& Add("Popup2/EXmissionClear", name => Popup(Placeholders.Prefab(name, typeof(EXmissionClear_Panel))))
			&& Add("Popup2/SubMission", name => Popup(Placeholders.Prefab(name, typeof(SubMission_Panel))))
			&& Add("Popup2/SubMissionClear", name => Popup(Placeholders.Prefab(name, typeof(SubMissionClear_Panel))))
			&& Add("Present", name => Popup(Placeholders.Prefab(name, typeof(Present_Panel))))
			&& Add("DailyGift", name => Popup(Placeholders.Prefab(name, typeof(DailyGift_Panel))))
			&& Add("MapFishInfo", name => Root<MapFishInfo>(name).gameObject)
			&& Add("SpecialDailyPopup", SpecialDailyPopup);

		/// <summary>The special bonus week: one item per day and the reward popup.</summary>
		static GameObject SpecialDailyPopup(string name)
		{
			GameObject root = Placeholders.Prefab(name, typeof(SpecialDaily), typeof(SpecialDailyItem));
			SpecialDaily popup = root.GetComponentsInChildren<SpecialDaily>(true)[0];
			popup.items = new SpecialDailyItem[7];
			for (int i = 0; i < popup.items.Length; i++)
			{
				popup.items[i] = Child<SpecialDailyItem>(popup.transform, "day" + (i + 1));
				popup.items[i].days = i + 1;
			}
			return root;
		}

		/// <summary>The quest and reward tables of the main prefab, as the server keeps them.</summary>
		static void Quests(GameObject main)
		{
			RF2UI_Control hub = main.GetComponentsInChildren<RF2UI_Control>(true)[0];
			FishAlbum_Panel album = Root<FishAlbum_Panel>("FishAlbum");
			album.mScrollView.TemplatePrefab = Root<AlbumItem>("AlbumItem").gameObject;
			hub.FishAlbum_prefab = album.gameObject;
			hub.rankQuest_Mamanger.rankQuest = Array.ConvertAll(StandInServer.MainQuests, q => new Class_RankQuest_grp
			{
				QuestNo = q.id, QuestLv = q.level, Quest_Type = q.type, parameter1 = q.parameter1, parameter2 = q.parameter2,
				parameter3 = q.goal, reward_ID = q.rewardID, reward_count = q.reward,
			});

			DailyMissionEvent missions = hub.mDailyMissionEvent;
			missions.missionGoal = StandInServer.MissionGoal;
			missions.rewardKind = StandInServer.MissionRewardKind;
			missions.rewardValue = StandInServer.MissionReward;
			missions.missionItem = new DailyMissionItem[missions.missionGoal.Length];
			for (int i = 0; i < missions.missionItem.Length; i++)
			{
				DailyMissionItem row = Child<DailyMissionItem>(hub.transform, "DailyMission" + (i + 1));
				UIButtonMessage receive = row.go_btn_receive_grp.AddComponent<UIButtonMessage>();
				receive.target = hub.gameObject;
				receive.functionName = "OnClickBTN";
				missions.missionItem[i] = row;
			}

			Transform bonus = main.GetComponentsInChildren<DailyBonusEvent>(true)[0].transform;
			for (int i = 0; i < 25; i++)
			{
				AttendItem day = Child<AttendItem>(bonus, "day" + (i + 1));
				day.rewardMgr = day.gameObject.AddComponent<RewardIconMgr>();
				Placeholders.Wire(day.rewardMgr);
			}
			bonus.gameObject.SetActive(false);    // shown by DailyBonusEvent.ShowDailyBonus

			// The rank label fonts, one per trophy tier font (0-3).
			hub.Rank_Font = new UIFont[4];
			for (int i = 0; i < hub.Rank_Font.Length; i++) hub.Rank_Font[i] = Child<UIFont>(hub.transform, "Rank_Font_" + i);

			RankUpManager ranks = main.GetComponentsInChildren<RankUpManager>(true)[0];
			ranks.rankUpData = new RankUpData[32];
			for (int i = 0; i < ranks.rankUpData.Length; i++)
			{
				RankUpData rank = Child<RankUpData>(ranks.transform, "Rank" + (i + 1));
				rank.rankName = "Rank " + (i + 1);
				rank.nNextRankPoint = Rules.NextExp(i + 1);
				rank.nRewardID = -1;
				rank.newItem = new int[0];
				ranks.rankUpData[i] = rank;
			}

			HelpMgr help = main.GetComponentsInChildren<HelpMgr>(true)[0];
			help.goBg = new GameObject[12];
			for (int i = 0; i < help.goBg.Length; i++)
			{
				help.goBg[i] = PlayerLoop.Placeholder("goBg_" + i, help.transform);
				help.goBg[i].SetActive(false);
			}
			// The talk's own energy bar (as its go, release and buy buttons are its own copies), shown
			// over its background while talk 3 tells of energy.
			help.energyBar = Part<InfoEnergyBar>(help.transform, "energyBar");
			help.energyBar.gameObject.SetActive(false);

			main.GetComponentsInChildren<GlobalData>(true)[0].fishLocation = (TextAsset)Resources.Load("Data/FishLocation", typeof(TextAsset));
		}

		/// <summary>A prefab whose root holds the script (the game asks it of the instance's root).</summary>
		static T Root<T>(string name) where T : Component
		{
			T script = PlayerLoop.Prefab(name, typeof(T)).GetComponent<T>();
			Placeholders.Wire(script);
			return script;
		}

		static T Child<T>(Transform parent, string name) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			T script = go.AddComponent<T>();
			Placeholders.Wire(script);
			return script;
		}
	}
}
