// Stand-in for the game's server: quests, daily missions, attendance and the albums.
// The quest lines and reward tables are the server's own; the client holds the same quest lines
// in its scene (the host copies them from here). Catches (6004) reach these rules through Caught.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
	public sealed partial class StandInServer
	{
		/// <summary>One quest of the main (rank) line. Types 1 (rank parameter1), 6 (buy item
		/// parameter1) and 7 (power parameter2) are checked by the client and count 1 once reached;
		/// the other types count catches on map parameter1 (-1 any map) up to goal.</summary>
		public sealed class MainQuest
		{
			public int id, level, type, parameter1, goal, rewardID, reward;
			public float parameter2;
		}

		/// <summary>Reward ids of the quest rewards, as the reward popup's icons: 0 coins, 1 bucks, 2 exp.</summary>
		public static readonly MainQuest[] MainQuests =
		{
			new MainQuest { id = 101, level = 0, type = 1, parameter1 = 0, goal = 1, rewardID = 2, reward = 100 },
			new MainQuest { id = 102, level = 1, type = 3, parameter1 = 0, goal = 3, rewardID = 0, reward = 300 },
			new MainQuest { id = 103, level = 1, type = 1, parameter1 = 3, goal = 1, rewardID = 1, reward = 5 },
		};

		public const int MapCount = 8;
		/// <summary>Map quests: one per map and mode (slot mode*8 + map), id 10000 + mode*1000 + map*100 + step.
		/// The count sent with it is the fish it asks for; its reward is coins.</summary>
		public const int MapQuestFish = 5, MapQuestCoins = 200, MapQuestSteps = 9;

		/// <summary>Daily missions 1-7 (1 repair, 2 catches on normal maps, 3 on EX maps, 4 flick
		/// actions, 7 missions cleared) and the all-clear (8): goal, reward kind (0 coins, 1 bucks), value.</summary>
		public static readonly int[] MissionGoal = { 1, 5, 3, 3, 1, 1, 3, 7 };
		public static readonly int[] MissionRewardKind = { 0, 0, 0, 0, 0, 0, 1, 1 };
		public static readonly int[] MissionReward = { 100, 300, 300, 200, 100, 100, 3, 10 };

		/// <summary>The attendance calendar (item ids: 900 coins, 901 bucks, 408-410 boosters), one
		/// reward per login day, sent by mail; it starts over after the last day.</summary>
		public static readonly int[,] Calendar = { { 900, 300 }, { 408, 1 }, { 900, 500 }, { 409, 1 }, { 900, 800 }, { 410, 1 }, { 901, 5 } };

		/// <summary>Fish album quests: every AlbumGoal catches of a fish pay AlbumReward coins.</summary>
		public const int AlbumGoal = 10, AlbumReward = 100;

		/// <summary>Spot album quests per map: distinct fish to have caught there, reward kind (0 coins, 1 bucks) and value; past the last step the map is done (goal 0).</summary>
		public static readonly int[,] SpotSteps = { { 3, 0, 300 }, { 6, 1, 5 } };

		/// <summary>Daily album: completions a day, the renewal period and the bucks that renew early.</summary>
		public const int AlbumCompletions = 3, AlbumRenewBucks = 10;
		public const long AlbumPeriodMs = 3600000L, AlbumFreeRenewMs = 3000000L;

		/// <summary>Days the server's calendar runs ahead of the clock (a test's next day).</summary>
		public int DayShift;

		int Today() { return int.Parse(DateTime.UtcNow.AddDays(DayShift).ToString("yyyyMMdd")); }

		bool AnswerQuest(int code, Request r, Account a, out Reply reply)
		{
			switch (code)
			{
				case 6019: Quests(a); reply = QuestList(a); return true;
				case 6020: reply = QuestProgress(a, r); return true;
				case 6012: MissionDay(a); reply = DailyMissions(a); return true;
				case 4012: reply = Attendance(a); return true;
				case 4015: reply = AlbumQuests(a); return true;
				case 4016: reply = AlbumQuestDone(a, r.Int("fid")); return true;
				case 6006: reply = FishRanking(r.Int("fishid")); return true;
				case 4017: reply = SpotQuests(a); return true;
				case 4019: reply = new Reply(1, D("fish_list", Spot(a, r.Int("mapIndex")).ConvertAll(f => (object)D("f_id", f)))); return true;
				case 4018: reply = SpotQuestDone(a, r.Int("qIndex")); return true;
				case 6022: reply = DailyAlbum(a); return true;
				case 6021: reply = DailyAlbumMake(a, r); return true;
			}
			reply = default(Reply);
			return false;
		}

		/// <summary>A fish the player caught on a map, the mode in the hundreds (the catch report's part
		/// in these rules): the album counts, the spot album of the map in either mode, the daily album
		/// and a catch quest of the main line on that map and mode.</summary>
		void Caught(Account a, int fishId, int mapIndex)
		{
			string key = fishId.ToString();
			a.catches[key] = (a.catches.TryGetValue(key, out int n) ? n : 0) + 1;
			if (!Spot(a, mapIndex % 100).Contains(fishId)) Spot(a, mapIndex % 100).Add(fishId);
			for (int i = 0; i < a.albumFish.Count; i++)
				if (a.albumFish[i] == fishId) a.albumCount[i]++;
			Quests(a);
			QuestState main = a.quests.Find(q => q.questID < 10000);
			MainQuest mq = main == null ? null : Array.Find(MainQuests, q => q.id == main.questID);
			if (mq != null && mq.type != 1 && mq.type != 6 && mq.type != 7 && (mq.parameter1 < 0 || mq.parameter1 == mapIndex))
				main.questCnt = Math.Min(mq.goal, main.questCnt + 1);
		}

		// ---- main and map quests, daily missions (6019, 6020, 6012) ----

		/// <summary>A new player starts on the first main quest and step 1 of every map quest.</summary>
		void Quests(Account a)
		{
			if (a.quests.Count > 0) return;
			a.quests.Add(MainState(MainQuests[0]));
			for (int slot = 0; slot < MapCount * 2; slot++)
				a.quests.Add(new QuestState { questID = 10000 + (slot / MapCount) * 1000 + (slot % MapCount) * 100 + 1, questCnt = MapQuestFish, rewardID = 0, rewardCnt = MapQuestCoins });
		}

		static QuestState MainState(MainQuest q)
		{
			return new QuestState { questID = q.id, questCnt = 0, rewardID = q.rewardID, rewardCnt = q.reward };
		}

		/// <summary>6020: progress (qEnd 0) or claim (qEnd 1) of a daily mission (qID 1-8), the
		/// main quest (qID below 10000) or a map quest. A claim pays once the goal is reached.</summary>
		Reply QuestProgress(Account a, Request r)
		{
			int id = r.Int("qID"), count = r.Int("qCount");
			bool claim = r.Int("qEnd") == 1;
			Quests(a);
			if (id >= 1 && id <= MissionGoal.Length)
			{
				MissionDay(a);
				int i = id - 1;
				if (i < 7) a.missionProgress[i] = Math.Min(MissionGoal[i], Math.Max(a.missionProgress[i], count));
				int progress = i < 7 ? a.missionProgress[i] : Array.FindAll(a.missionReward, g => g == 1).Length;
				if (claim)
				{
					if (progress < MissionGoal[i] || (i < 7 && a.missionReward[i] == 1)) return new Reply(0);
					if (i < 7) a.missionReward[i] = 1;
					Pay(a, MissionRewardKind[i], MissionReward[i]);
				}
				return BalanceReply(a);
			}
			QuestState q = a.quests.Find(s => s.questID == id);
			if (q == null) return new Reply(0);
			if (id < 10000)
			{
				int index = Array.FindIndex(MainQuests, m => m.id == id);
				MainQuest mq = MainQuests[index];
				bool checkedByClient = mq.type == 1 || mq.type == 6 || mq.type == 7;
				if (checkedByClient) q.questCnt = Math.Min(1, Math.Max(q.questCnt, count));
				if (claim)
				{
					if (q.questCnt < (checkedByClient ? 1 : mq.goal)) return new Reply(0);
					Pay(a, mq.rewardID, mq.reward);
					a.quests.Remove(q);
					if (index + 1 < MainQuests.Length) a.quests.Insert(0, MainState(MainQuests[index + 1]));
				}
				return BalanceReply(a);
			}
			if (claim)
			{
				if (q.questCnt == 0 || count < q.questCnt) return new Reply(0);
				Pay(a, q.rewardID, q.rewardCnt);
				if (q.questID % 100 < MapQuestSteps) q.questID++;
				else q.questCnt = 0;    // the map's last step: its quest line is done
			}
			return BalanceReply(a);
		}

		/// <summary>Reward kinds of quests and missions: 0 coins, 1 bucks, 2 exp.</summary>
		static void Pay(Account a, int kind, int value)
		{
			if (kind == 0) a.SC += value;
			else if (kind == 1) a.bucks += value;
			else if (kind == 2) Rules.AddExp(a, value);
		}

		Reply BalanceReply(Account a)
		{
			Rules.Recharge(a, NowMs());
			return new Reply(1, D("SC", a.SC, "bucks", a.bucks, "myLv", a.userLv, "uExp", a.userExp, "nextExp", Rules.NextExp(a.userLv),
				"totalExp", a.totalExp, "item408", a.Item(408), "item409", a.Item(409), "item410", a.Item(410), "fPoint", a.fPoint,
				"myEnergy", a.energy, "myEnergyTime", a.energyTime));
		}

		/// <summary>The daily missions start again each day.</summary>
		void MissionDay(Account a)
		{
			if (a.missionDay == Today()) return;
			a.missionDay = Today();
			a.missionProgress = new int[7];
			a.missionReward = new int[7];
		}

		// ---- attendance (4012) ----

		/// <summary>4012: the first check of a day counts one more login day, whose reward of the
		/// calendar goes to the mailbox (one more mail); a later check the same day has nothing to
		/// show. The first seven days are the special bonus week.</summary>
		Reply Attendance(Account a)
		{
			if (a.attendDay == Today()) return new Reply(0);
			a.attendDay = Today();
			a.attendCount++;
			int day = (a.attendCount - 1) % Calendar.GetLength(0);
			a.message++;
			Dictionary<string, object> rewards = new Dictionary<string, object>();
			for (int i = 0; i < Calendar.GetLength(0); i++) rewards[(i + 1).ToString()] = D("rewardId", Calendar[i, 0], "rewardAmount", Calendar[i, 1]);
			return new Reply(1, D("newMail", 1, "month", DateTime.UtcNow.AddDays(DayShift).Month, "conCount", day + 1,
				"fw_day", a.attendCount, "fw_flag", a.attendCount <= 7 ? 1 : 0, "Data", rewards));
		}

		// ---- fish album (4015, 4016, 6006) ----

		int Catches(Account a, int fish) { return a.catches.TryGetValue(fish.ToString(), out int n) ? n : 0; }

		int AlbumTaken(Account a, int fish) { return a.albumRewards.TryGetValue(fish.ToString(), out int n) ? n : 0; }

		/// <summary>4015: a quest for every fish of the table: its catches against AlbumGoal for
		/// each reward already taken plus one.</summary>
		Reply AlbumQuests(Account a)
		{
			List<object> list = new List<object>();
			foreach (int fish in catalog.FishDaily.Keys)
				list.Add(D("fId", fish, "fName", "", "fGoal", AlbumGoal, "f_count", Catches(a, fish), "rewardId", 0, "rewardValue", AlbumReward, "get_reward", AlbumTaken(a, fish)));
			return new Reply(1, D("f_list", list));
		}

		/// <summary>4016: the fish's quest pays AlbumReward coins once its catches reach it; get_count is what it paid.</summary>
		Reply AlbumQuestDone(Account a, int fish)
		{
			int taken = AlbumTaken(a, fish);
			if (!catalog.FishDaily.ContainsKey(fish) || Catches(a, fish) < AlbumGoal * (taken + 1)) return new Reply(0);
			a.albumRewards[fish.ToString()] = taken + 1;
			a.SC += AlbumReward;
			return new Reply(1, D("get_count", AlbumReward));
		}

		/// <summary>6006: the players' best sizes of a fish, biggest first.</summary>
		Reply FishRanking(int fish)
		{
			List<Account> ranked = new List<Account>(store.All).FindAll(o => o.records.ContainsKey(fish.ToString()));
			ranked.Sort((x, y) => y.records[fish.ToString()].CompareTo(x.records[fish.ToString()]));
			return new Reply(1, Rows(ranked.ConvertAll(o => D("userid", o.userIndex, "nickName", o.nickName,
				"fishrecord", o.records[fish.ToString()], "so_userid", o.socialID, "soType", o.socialType))));
		}

		// ---- spot album (4017, 4019, 4018; the counts in 2070) ----

		List<int> Spot(Account a, int map)
		{
			if (!a.spotFish.TryGetValue(map.ToString(), out List<int> fish)) a.spotFish[map.ToString()] = fish = new List<int>();
			return fish;
		}

		int[] SpotCounts(Account a)
		{
			int[] counts = new int[MapCount];
			for (int m = 0; m < MapCount; m++) counts[m] = Spot(a, m).Count;
			return counts;
		}

		/// <summary>The current spot quest of a map: qIndex 1000 + map*100 + step; goal 0 once its steps are done.</summary>
		object SpotQuest(Account a, int map)
		{
			int step = a.spotStep[map];
			bool done = step >= SpotSteps.GetLength(0);
			return D("qIndex", 1000 + map * 100 + step + 1, "qGoal", done ? 0 : SpotSteps[step, 0],
				"rewardID", done ? 0 : SpotSteps[step, 1], "rewardValue", done ? 0 : SpotSteps[step, 2]);
		}

		Reply SpotQuests(Account a)
		{
			List<object> list = new List<object>();
			for (int m = 0; m < MapCount; m++) list.Add(SpotQuest(a, m));
			return new Reply(1, D("q_list", list));
		}

		/// <summary>4018: the map's current step is done once enough of its fish were caught; it pays and the next step follows.</summary>
		Reply SpotQuestDone(Account a, int qIndex)
		{
			int map = (qIndex - 1000) / 100, step = (qIndex - 1000) % 100 - 1;
			if (map < 0 || map >= MapCount || step != a.spotStep[map] || step >= SpotSteps.GetLength(0) || Spot(a, map).Count < SpotSteps[step, 0])
				return new Reply(0);
			Pay(a, SpotSteps[step, 1], SpotSteps[step, 2]);
			a.spotStep[map]++;
			return new Reply(1, SpotQuest(a, map));
		}

		// ---- daily album (6022, 6021) ----

		/// <summary>The completions left start again each day.</summary>
		void AlbumDay(Account a)
		{
			if (a.albumDay == Today()) return;
			a.albumDay = Today();
			a.albumEndCount = AlbumCompletions;
		}

		/// <summary>6022: the three fish of the album with the rewards of the fish table and the
		/// catches since it was made; the first one is drawn here.</summary>
		Reply DailyAlbum(Account a)
		{
			AlbumDay(a);
			if (a.albumFish.Count < 3)
			{
				List<int> fish = new List<int>(catalog.FishIds);
				for (int i = 0; i < 3; i++)
				{
					int k = random.Next(fish.Count);
					a.albumFish.Add(fish[k]);
					fish.RemoveAt(k);
				}
				a.albumCount = new int[3];
				a.albumReset = NowMs() + AlbumPeriodMs;
			}
			Dictionary<string, object> row = D("resetTimer", a.albumReset, "endDay", a.albumDay, "endCount", a.albumEndCount);
			for (int i = 0; i < 3; i++)
			{
				int[] reward = catalog.FishDaily.TryGetValue(a.albumFish[i], out int[] r) ? r : new int[2];
				row["f_id" + (i + 1)] = a.albumFish[i];
				row["f" + (i + 1) + "_reType"] = reward[0];
				row["f" + (i + 1) + "_reValue"] = reward[1];
				row["f_count" + (i + 1)] = a.albumCount[i];
			}
			return new Reply(1, D("album_list", new List<object> { row }));
		}

		/// <summary>6021: a new album of the three fish sent. With getReward 1 the one completed
		/// (all three caught, completions left today) pays its coin rewards; otherwise it is a
		/// renewal, free in the last AlbumFreeRenewMs of the period and AlbumRenewBucks before.</summary>
		Reply DailyAlbumMake(Account a, Request r)
		{
			AlbumDay(a);
			long now = NowMs();
			if (r.Int("getReward") == 1)
			{
				if (a.albumFish.Count < 3 || Array.IndexOf(a.albumCount, 0) >= 0 || a.albumEndCount <= 0) return new Reply(0);
				foreach (int fish in a.albumFish)
					if (catalog.FishDaily.TryGetValue(fish, out int[] reward) && reward[0] == 900) a.SC += reward[1];
				a.albumEndCount--;
			}
			else if (a.albumFish.Count == 3 && now < a.albumReset - AlbumFreeRenewMs)
			{
				if (a.bucks < AlbumRenewBucks) return new Reply(2);
				a.bucks -= AlbumRenewBucks;
			}
			a.albumFish = new List<int> { r.Int("f_id1"), r.Int("f_id2"), r.Int("f_id3") };
			a.albumCount = new int[3];
			a.albumReset = now + AlbumPeriodMs;
			return new Reply(1, D("bucks", a.bucks, "SC", a.SC, "resetTime", a.albumReset, "remainComCount", a.albumEndCount));
		}
	}
}
