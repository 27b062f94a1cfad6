// The host's part for tournaments, notices, the settings and the profile: the bundle prefabs that
// hold their scripts. Each script sits on the prefab's root (the game asks the root for it), and the
// root answers for the rest of the missing art.
using System;
using UnityEngine;

namespace Start
{
	public static partial class Scenes
	{
		static readonly bool socialPrefabs =
			Add("Tournament_Item", name => Panel(name, typeof(TournamentItem))) &&
			Add("Tournament_Result_Item", name => Panel(name, typeof(TournamentResultItem))) &&
			Add("notice_item", name => Panel(name, typeof(NoticeItem))) &&
			Add("Setting_Phone_New", Settings);

		/// <summary>The settings popup: its sliders and toggles call the panel's handlers; the coupon
		/// field has its label; the language list marks each language.</summary>
		static GameObject Settings(string name)
		{
			GameObject root = Panel(name, typeof(Setting_Phone_Panel));
			Setting_Phone_Panel panel = root.GetComponent<Setting_Phone_Panel>();
			Class_Popup_Setting_Phone_Panel ui = panel.Popup_Setting_Phone_Panel;
			ui.SoundControl[0].onChange.Add(new EventDelegate(panel, "SettingOnValueChange_Music"));
			ui.SoundControl[1].onChange.Add(new EventDelegate(panel, "SettingOnValueChange_SFX"));
			ui.vibrationToggle.onChange.Add(new EventDelegate(panel, "SettingOnValueChange_Vibration"));
			ui.notiToggle.onChange.Add(new EventDelegate(panel, "SettingOnValueChange_Notification"));
			ui.replayToggle.onChange.Add(new EventDelegate(panel, "SettingOnValueChange_Replay"));
			panel.couponInput.label = panel.couponInput.GetComponent<UILabel>();
			panel.LangActive = new GameObject[GlobalData.langStrPath.Length];
			for (int i = 0; i < panel.LangActive.Length; i++) panel.LangActive[i] = PlayerLoop.Placeholder("LangActive_" + i, root.transform);
			return root;
		}

		/// <summary>A prefab with the scripts on its root, wired as the host wires a scene.</summary>
		static GameObject Panel(string name, params Type[] scripts)
		{
			GameObject root = PlayerLoop.Prefab(name);
			PlayerLoop.MakePlaceholder(root);
			foreach (Type t in scripts) Placeholders.Wire(root.AddComponent(t));
			return root;
		}

		/// <summary>What SceneMain holds for these parts: the popups' localized atlases, one per
		/// language (GlobalData.langStrPath), the friend and mail rows, the
		/// header and the profile card it opens, the tournament window and its ranking's row.</summary>
		static void Social(GameObject main)
		{
			RF2UI_Popup_Control popups = main.GetComponentsInChildren<RF2UI_Popup_Control>(true)[0];
			popups.Localize_01_grp = Atlases("Localize_01_grp", popups.transform);
			popups.Localize_02_grp = Atlases("Localize_02_grp", popups.transform);
			// The list rows: a friend (a label; its buttons by name) and a mail or gift (MailItem).
			main.GetComponentsInChildren<Friend_Panel>(true)[0].FriendItem_prefab = Placeholders.Prefab("FriendItem", typeof(UILabel));
			GameObject mail = Panel("MailItem", typeof(MailItem));
			GameObject icons = Panel("RewardIconMgr", typeof(RewardIconMgr));
			icons.transform.parent = mail.transform;
			mail.GetComponent<MailItem>().rewardMgr = icons.GetComponent<RewardIconMgr>();
			main.GetComponentsInChildren<FriendEvent>(true)[0].MailItem_prefab = mail;
			RF2UI_Control hub = main.GetComponentsInChildren<RF2UI_Control>(true)[0];
			hub.PlayerInfo_prefab = PlayerInfo();
			// The header (coins, bucks, energy, level) with its eight trophy groups and info button.
			GameObject header = Panel("PlayerInfoUI", typeof(PlayerInfoUI));
			header.GetComponent<PlayerInfoUI>().Trophy_grp = Trophies(header.transform);
			header.GetComponent<PlayerInfoUI>().mUIControl = hub;
			header.transform.parent = main.transform;
			// The tournament window (Root_grp[13]) is the object TournamentMgr is on: it shows the
			// one and hides the other (TournamentMgr.QuitTournamentMgr).
			hub.Root_grp[13] = hub.tournamentMgr.gameObject;
			hub.tournamentMgr.gameObject.SetActive(false);
			// The ranking popup's list copies its row for each ranked player.
			TournamentRankingPopup ranking = popups.Popup_TournementRanking_Panel.Root.GetComponent<TournamentRankingPopup>();
			ranking.mScrollView.TemplatePrefab = Root<TournamentRakingItem>("TournamentRakingItem").gameObject;
		}

		static UIAtlas[] Atlases(string name, Transform parent)
		{
			UIAtlas[] atlases = new UIAtlas[GlobalData.langStrPath.Length];
			for (int i = 0; i < atlases.Length; i++)
				atlases[i] = PlayerLoop.Placeholder(name + "_" + i, parent).AddComponent<UIAtlas>();
			return atlases;
		}

		/// <summary>The profile card (RF2UI_Control.PlayerInfo_prefab) with its eight trophy groups.</summary>
		static GameObject PlayerInfo()
		{
			GameObject root = Panel("PlayerInfo", typeof(PlyaerInfo_Panel2));
			root.GetComponent<PlyaerInfo_Panel2>().Trophy_grp = Trophies(root.transform);
			return root;
		}

		/// <summary>The eight trophy groups of a profile or header, one per five levels.</summary>
		static GameObject[] Trophies(Transform parent)
		{
			GameObject[] groups = new GameObject[8];
			for (int i = 0; i < 8; i++) groups[i] = PlayerLoop.Placeholder("Trophy_grp_" + i, parent);
			return groups;
		}
	}
}
