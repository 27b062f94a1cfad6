// Stand-in for the game's server: what it keeps per player, saved to a file between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServerStandIn
{
	public sealed class Gear
	{
		public long rIndex { get; set; }
		public int rType { get; set; }      // 0 rod, 1 line, 2 lure, 3 reel
		public int rID { get; set; }
		public int rLv { get; set; } = 1;   // upgrade level, 1-based
		public int rDur { get; set; }
		public int rCount { get; set; }     // lures
	}

	public sealed class QuestState
	{
		public int questID { get; set; }
		public int questCnt { get; set; }
		public int rewardID { get; set; }
		public int rewardCnt { get; set; }
	}

	public sealed class Account
	{
		public int userIndex { get; set; }
		public string socialKey { get; set; } = "";
		public int socialType { get; set; } = -1;
		public string socialID { get; set; } = "-1";
		public string nickName { get; set; } = "0";
		public int userLv { get; set; } = 1;
		public int userExp { get; set; }
		public int totalExp { get; set; }
		public int SC { get; set; } = 1000;
		public int bucks { get; set; } = 50;
		public int energy { get; set; } = Rules.MaxEnergy;
		public long energyTime { get; set; }
		public int gauge { get; set; }
		public int[] items { get; set; } = new int[11];   // 408..418
		public int fishTank { get; set; } = 1;
		public int tempUpgrade { get; set; }
		public int fPoint { get; set; }
		public int gaPoint { get; set; }
		public List<int> tankFish { get; set; } = new List<int>();
		public List<float> tankWeight { get; set; } = new List<float>();
		public int aquaMax { get; set; }                  // aquarium slots open (0: the first ones)
		public List<AquaSlot> aqua { get; set; } = new List<AquaSlot>();
		public long vipEndTime { get; set; }
		public long vipFreeEndTime { get; set; }
		public int vipMax { get; set; }                    // days of the last membership bought
		public int energyBuyCount { get; set; }
		public long energyBuyDay { get; set; }
		public long gachaNormalTime { get; set; }          // the next free normal draw (ms)
		public long gachaSpecialTime { get; set; }
		public bool tutorialBucks { get; set; }
		public int message { get; set; }
		public long lostLure { get; set; }      // rIndex of the lure the last fight used up, until bought back
		public int lostLureID { get; set; }
		public int tripMap { get; set; }        // the map of the fight under way, as its battle log names it (the mode in the hundreds)
		public List<Gear> gear { get; set; } = new List<Gear>();
		public long[] equipped { get; set; } = new long[4];
		public long nextRIndex { get; set; } = 1;
		public List<int> openMaps { get; set; } = new List<int> { 0, 100 };
		public int[] help { get; set; } = new int[Rules.HelpCount];
		public List<QuestState> quests { get; set; } = new List<QuestState>();
		public Dictionary<string, float> records { get; set; } = new Dictionary<string, float>();
		public List<int> albumFish { get; set; } = new List<int>();
		public int[] albumCount { get; set; } = new int[3];
		public long albumReset { get; set; }
		public int albumEndCount { get; set; }
		public int[] missionProgress { get; set; } = new int[7];
		public int[] missionReward { get; set; } = new int[7];
		public Dictionary<string, float> tournamentScores { get; set; } = new Dictionary<string, float>();
		public List<int> prizesMailed { get; set; } = new List<int>();
		public int nowPlayQuest { get; set; } = 1;
		public int nowPlayCount { get; set; }
		public List<int> friends { get; set; } = new List<int>();
		public List<int> friendRequests { get; set; } = new List<int>();
		public Dictionary<string, int> giftSent { get; set; } = new Dictionary<string, int>();
		public List<Gift> gifts { get; set; } = new List<Gift>();
		public int giftDay { get; set; }
		public int giftsTaken { get; set; }
		public List<Mail> mails { get; set; } = new List<Mail>();
		public int missionDay { get; set; }
		public int albumDay { get; set; }
		public int attendDay { get; set; }
		public int attendCount { get; set; }
		public Dictionary<string, int> catches { get; set; } = new Dictionary<string, int>();
		public Dictionary<string, int> albumRewards { get; set; } = new Dictionary<string, int>();
		public Dictionary<string, List<int>> spotFish { get; set; } = new Dictionary<string, List<int>>();
		public int[] spotStep { get; set; } = new int[8];

		public int Item(int id) { return items[id - 408]; }
		public void AddItem(int id, int n) { items[id - 408] = Math.Max(0, items[id - 408] + n); }

		public Gear Find(long rIndex) { return gear.Find(g => g.rIndex == rIndex); }

		public Gear Add(int type, int id, int dur, int count)
		{
			Gear g = new Gear { rIndex = nextRIndex++, rType = type, rID = id, rDur = dur, rCount = count };
			gear.Add(g);
			return g;
		}
	}

	/// <summary>The accounts, kept in a JSON file when the server is given one.</summary>
	sealed class Store
	{
		readonly string path;
		readonly List<Account> accounts;

		public Store(string path)
		{
			this.path = path;
			accounts = path != null && File.Exists(path)
				? JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(path))
				: new List<Account>();
		}

		public Account ByIndex(int index) { return accounts.Find(a => a.userIndex == index); }

		public Account BySocial(string key) { return accounts.Find(a => a.socialKey == key); }

		public bool NickTaken(string nick, Account except)
		{
			return accounts.Exists(a => a != except && a.nickName == nick);
		}

		public Account Create(string key)
		{
			Account a = new Account { userIndex = accounts.Count + 1, socialKey = key };
			accounts.Add(a);
			return a;
		}

		public IEnumerable<Account> All { get { return accounts; } }

		public void Clear() { accounts.Clear(); }

		public void Save()
		{
			if (path == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, JsonSerializer.Serialize(accounts));
		}
	}
}
