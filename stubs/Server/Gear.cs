// Stand-in for the game's server: the fish tank, the aquarium, the gear shop, the package deals
// and the player's gear (buying, equipping, upgrading, repairing, selling).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameServerStandIn
{
	/// <summary>A fish growing in an aquarium slot (9001's aqua_list rows).</summary>
	public sealed class AquaSlot
	{
		public int position { get; set; }
		public int f_id { get; set; }
		public int f_grade { get; set; }
		public string f_base_we { get; set; } = "0";
		public int f_grow_type { get; set; }
		public int f_base_price { get; set; }
		public int f_grow_price { get; set; }
		public long start_time { get; set; }
		public long end_time { get; set; }
		public int b1_type { get; set; }
		public int b1_value { get; set; }
		public long b1_time { get; set; }
		public int b2_type { get; set; }
		public int b2_value { get; set; }
		public long b2_time { get; set; }
		public int b3_type { get; set; }
		public int b3_value { get; set; }
		public long b3_time { get; set; }
		public int b_reward { get; set; }
		public int f_lock { get; set; }
	}

	public sealed partial class StandInServer
	{
		// The server's own rules for this part.
		public const int TankLevels = 7;                  // fishTank 1..7 (the client's levels 0..6)
		public const int MaxGearLevel = 10;               // rLv 1..10 (the client's upgrade levels 0..9)
		public const int AquaStartSlots = 3;
		public const int AquaMaxSlots = 12;
		public const int SellRatioPercent = 30;           // 5021: share of the price paid back for gear
		public const int PackageStoreVer = 1;
		public const int LurePack = 50;                   // lures come in packs of 50
		const long Hour = 3600000L;

		/// <summary>The package deals (6016): a rod, a line and a pack of lures for bucks.</summary>
		static readonly int[][] Packages =
		{
			//          id  rod  line lure count bucks
			new[] { 1, 101, 201, 301, 50, 30 },
			new[] { 2, 102, 202, 302, 50, 60 },
		};

		bool AnswerGear(int code, Request r, Account a, out Reply reply)
		{
			switch (code)
			{
				case 6005: reply = SellFish(a, r); return true;
				case 6007: reply = FishIntoTank(a, r); return true;
				case 5008:
					int shopIndex = r.Int("shopindex");
					if (shopIndex >= 1001000 && shopIndex < 1001000 + TankLevels - 1) { reply = UpgradeTank(a, shopIndex); return true; }
					if (shopIndex >= 1002000 && shopIndex < 1002010) { reply = TemporaryTankSlot(a, shopIndex); return true; }
					break;
				case 9001: reply = AquaInfo(a); return true;
				case 9002: reply = AquaAdd(a, r); return true;
				case 9003: reply = AquaQuickDone(a, r); return true;
				case 9004: reply = AquaReward(a, r); return true;
				case 9005: reply = AquaDone(a, r); return true;
				case 9006: reply = AquaOpenSlot(a, r); return true;
				case 9007: reply = AquaLock(a, r); return true;
				case 5004:
				case 5014: reply = BuyGear(a, r); return true;
				case 6016: reply = PackageList(r); return true;
				case 6018: reply = BuyPackage(a, r); return true;
				case 5001: reply = UpgradeGear(a, r); return true;
				case 5000: reply = RepairGear(a, r); return true;
				case 5009: reply = RepairAll(a, r); return true;
				case 5021: reply = new Reply(1, D("ratio", SellRatioPercent)); return true;
				case 5020: reply = SellGear(a, r); return true;
			}
			reply = default(Reply);
			return false;
		}

		/// <summary>Test hook: wear on a piece of gear, as the end of a fishing trip reports it (6004).</summary>
		public void SetDurability(int userIndex, int rID, int rDur)
		{
			lock (gate)
			{
				Gear g = store.ByIndex(userIndex).gear.Find(x => x.rID == rID);
				g.rDur = rDur;
			}
		}

		/// <summary>Takes a price in coins or bucks; false (nothing taken) when the balance is short.</summary>
		static bool Pay(Account a, int price, bool bucks)
		{
			if ((bucks ? a.bucks : a.SC) < price) return false;
			if (bucks) a.bucks -= price;
			else a.SC -= price;
			return true;
		}

		// ---------------------------------------------------------------- fish tank

		/// <summary>6007: the fish kept from the battle result goes into the tank.</summary>
		Reply FishIntoTank(Account a, Request r)
		{
			int id = r.Int("fishid");
			float we = r.Float("fishwe");
			a.tankFish.Add(id);
			a.tankWeight.Add(we);
			return new Reply(1, D("fishid", id.ToString(), "fishwe", we.ToString("0.00", CultureInfo.InvariantCulture)));
		}

		/// <summary>6005: every fish in the tank is sold for getSC coins; a coin booster held (item
		/// 416) is used up when the client says it doubled the price.</summary>
		Reply SellFish(Account a, Request r)
		{
			if (a.tankFish.Count == 0) return new Reply(0);
			if (r.Int("use416") == 1)
			{
				if (a.Item(416) <= 0) return new Reply(0);
				a.AddItem(416, -1);
			}
			a.SC += Math.Max(0, r.Int("getSC"));
			a.tankFish.Clear();
			a.tankWeight.Clear();
			return new Reply(1, D("SC", a.SC, "item416", a.Item(416)));
		}

		/// <summary>5008, 1001000 + level: the tank's next level, for its price in 4008. The reply
		/// names the level the tank had when bought (the client sets it, then raises it by one).</summary>
		Reply UpgradeTank(Account a, int shopIndex)
		{
			if (shopIndex != 1001000 + a.fishTank - 1) return new Reply(0);
			ShopEntry e = catalog.Entry(shopIndex);
			if (!Pay(a, e.price, e.bucks)) return new Reply(-1);
			int before = a.fishTank;
			a.fishTank++;
			return new Reply(1, D("fishTank", before, "tempUpgrade", a.tempUpgrade, "SC", a.SC, "bucks", a.bucks));
		}

		/// <summary>5008, 1002000+: a temporary slot for the fish that does not fit, for bucks.</summary>
		Reply TemporaryTankSlot(Account a, int shopIndex)
		{
			ShopEntry e = catalog.Entry(shopIndex);
			if (!Pay(a, e.price, e.bucks)) return new Reply(-1);
			a.tempUpgrade++;
			return new Reply(1, D("fishTank", a.fishTank, "tempUpgrade", a.tempUpgrade, "SC", a.SC, "bucks", a.bucks));
		}

		// ---------------------------------------------------------------- aquarium

		/// <summary>Growth by fish grade: normal growth hours, energy growth hours, the energy it
		/// costs, and the bucks price of finishing at once.</summary>
		static int[] AquaGrowth(int grade)
		{
			return new[] { 6 + 6 * grade, 3 + 3 * grade, 2 + grade, 5 + 5 * grade };
		}

		static int AquaSlotPrice(int position) { return 10 * (position - AquaStartSlots); }

		int AquaMax(Account a) { return a.aquaMax == 0 ? AquaStartSlots : a.aquaMax; }

		Reply AquaInfo(Account a)
		{
			List<object> prices = new List<object>();
			for (int p = AquaStartSlots + 1; p <= AquaMaxSlots; p++) prices.Add(D("position", p, "bucks", AquaSlotPrice(p)));
			List<object> energy = new List<object>();
			for (int g = 0; g < 7; g++)
			{
				int[] grow = AquaGrowth(g);
				energy.Add(D("f_grade", g, "g1_time", grow[0] * (int)Hour, "g2_time", grow[1] * (int)Hour, "g2_energy", grow[2], "end_bucks", grow[3]));
			}
			return new Reply(1, D("aquaMax", AquaMax(a), "aqua_extension_price_list", prices, "energy_list", energy, "aqua_list", a.aqua));
		}

		/// <summary>9002: a fish from the tank (fishtank_position 1..) or from the battle result (0)
		/// goes into the first free slot; it grows by time, or faster for energy.</summary>
		Reply AquaAdd(Account a, Request r)
		{
			int position = 1;
			while (a.aqua.Exists(s => s.position == position)) position++;
			if (position > AquaMax(a)) return new Reply(0);
			int grade = r.Int("f_grade");
			int type = r.Int("f_grow_type");
			int[] grow = AquaGrowth(grade);
			if (type == 1)
			{
				Rules.Recharge(a, NowMs());
				if (a.energy < grow[2]) return new Reply(0);
				a.energy -= grow[2];
			}
			int fish = r.Int("f_id");
			string we = r.Str("f_base_we", "0");
			if (r.Int("fishtank_position") > 0)
			{
				int i = 0;
				while (i < a.tankFish.Count && (a.tankFish[i] != fish || a.tankWeight[i].ToString("0.00", CultureInfo.InvariantCulture) != we)) i++;
				if (i == a.tankFish.Count) return new Reply(0);
				a.tankFish.RemoveAt(i);
				a.tankWeight.RemoveAt(i);
			}
			long now = NowMs();
			long grows = (type == 1 ? grow[1] : grow[0]) * Hour;
			int basePrice = r.Int("f_base_price");
			AquaSlot slot = new AquaSlot
			{
				position = position, f_id = fish, f_grade = grade, f_base_we = we, f_grow_type = type, f_base_price = basePrice,
				f_grow_price = (int)Math.Round(basePrice * (type == 1 ? 2.0 : 1.5)), start_time = now, end_time = now + grows,
				b1_type = 900, b1_value = Math.Max(1, basePrice / 10), b1_time = now + grows / 4,
				b2_type = 900, b2_value = Math.Max(1, basePrice / 5), b2_time = now + grows / 2,
				b3_type = 901, b3_value = 1 + grade, b3_time = now + grows * 3 / 4,
			};
			a.aqua.Add(slot);
			return new Reply(1, D("energy", a.energy, "aqua_list", new List<object> { slot }));
		}

		AquaSlot Slot(Account a, Request r) { int p = r.Int("position"); return a.aqua.Find(s => s.position == p); }

		/// <summary>9003: the fish is grown at once, for bucks.</summary>
		Reply AquaQuickDone(Account a, Request r)
		{
			AquaSlot s = Slot(a, r);
			if (s == null || NowMs() >= s.end_time) return new Reply(0);
			if (!Pay(a, AquaGrowth(s.f_grade)[3], true)) return new Reply(0);
			s.end_time = s.start_time;
			s.b1_time = s.b2_time = s.b3_time = s.start_time;
			return new Reply(1, D("bucks", a.bucks));
		}

		/// <summary>9004: the gifts whose time has come and that were not taken yet.</summary>
		Reply AquaReward(Account a, Request r)
		{
			AquaSlot s = Slot(a, r);
			if (s == null) return new Reply(0);
			long now = NowMs();
			long[] times = { s.b1_time, s.b2_time, s.b3_time };
			int[] types = { s.b1_type, s.b2_type, s.b3_type };
			int[] values = { s.b1_value, s.b2_value, s.b3_value };
			int reached = 0;
			while (reached < 3 && now >= times[reached]) reached++;
			if (reached <= s.b_reward) return new Reply(0);
			for (int i = s.b_reward; i < reached; i++)
			{
				if (types[i] == 901) a.bucks += values[i];
				else a.SC += values[i];
			}
			s.b_reward = reached;
			return new Reply(1, D("b_reward", reached, "bucks", a.bucks, "SC", a.SC));
		}

		/// <summary>9005: a grown fish that is not locked is sold for its grown price.</summary>
		Reply AquaDone(Account a, Request r)
		{
			AquaSlot s = Slot(a, r);
			if (s == null || s.f_lock == 1 || NowMs() < s.end_time) return new Reply(0);
			a.SC += s.f_grow_price;
			a.aqua.Remove(s);
			return new Reply(1, D("SC", a.SC));
		}

		/// <summary>9006: the next slot opens, for its bucks price.</summary>
		Reply AquaOpenSlot(Account a, Request r)
		{
			int position = r.Int("position");
			if (position != AquaMax(a) + 1 || position > AquaMaxSlots) return new Reply(0);
			if (!Pay(a, AquaSlotPrice(position), true)) return new Reply(0);
			a.aquaMax = position;
			return new Reply(1, D("bucks", a.bucks));
		}

		/// <summary>9007: a locked fish is not sold when it is grown.</summary>
		Reply AquaLock(Account a, Request r)
		{
			AquaSlot s = Slot(a, r);
			if (s == null) return new Reply(0);
			s.f_lock = r.Int("f_lock") == 1 ? 1 : 0;
			return new Reply(1, D("f_lock", s.f_lock));
		}

		// ---------------------------------------------------------------- shop

		/// <summary>5014 (5004): a rod, line, lures (bcount packs) or reel for its 4008 price; the
		/// reply carries the new balances, the item's index and the count held.</summary>
		Reply BuyGear(Account a, Request r)
		{
			int type = r.Int("type");
			int id = r.Int("rID");
			int count = Math.Max(1, r.Int("bcount", 1));
			ShopEntry e = catalog.Entry(r.Int("shopindex"));
			if (e == null || e.itemId != id || type < 0 || type > 3) return new Reply(0);
			if (!Pay(a, e.price * (type == 2 ? count : 1), e.bucks)) return new Reply(0);
			Gear g = type == 2 ? a.gear.Find(x => x.rType == 2 && x.rID == id) : null;
			if (g == null) g = a.Add(type, id, e.durability, 0);
			if (type == 2) g.rCount += count * LurePack;
			return new Reply(1, D("rIndex", g.rIndex, "rCount", g.rCount, "SC", a.SC, "bucks", a.bucks));
		}

		/// <summary>6016: the package deals; -1 (no list) when the client holds this version.</summary>
		Reply PackageList(Request r)
		{
			if (r.Int("storeVer") == PackageStoreVer) return new Reply(-1, D("storeVer", PackageStoreVer, "eventFlag", 0));
			List<object> list = new List<object>();
			foreach (int[] p in Packages)
				list.Add(D("packageID", p[0], "packageName", "Package " + p[0], "rodID", p[1], "lineID", p[2], "lureID", p[3], "lureCount", p[4],
					"bucks", p[5], "eventBucks", 0, "sale", 0));
			return new Reply(1, D("packageStoreList", list, "storeVer", PackageStoreVer, "eventFlag", 0));
		}

		/// <summary>6018: a package for bucks. A rod or line already held is upgraded, or paid out as a
		/// quarter of its coin price once it is at the top level; the lures join the stack.</summary>
		Reply BuyPackage(Account a, Request r)
		{
			int[] p = Array.Find(Packages, x => x[0] == r.Int("packageID"));
			if (p == null || r.Int("storeVer") != PackageStoreVer) return new Reply(-1);
			if (!Pay(a, p[5], true)) return new Reply(2);
			int rodCoin, lineCoin;
			Gear rod = PackageGear(a, 0, p[1], out rodCoin);
			Gear line = PackageGear(a, 1, p[2], out lineCoin);
			Gear lure = a.gear.Find(x => x.rType == 2 && x.rID == p[3]) ?? a.Add(2, p[3], 0, 0);
			lure.rCount += p[4];
			return new Reply(1, D("myBucks", a.bucks, "myCoin", a.SC, "rod_id", p[1], "rod_index", rod.rIndex, "line_id", p[2], "line_index", line.rIndex,
				"lure_id", p[3], "lure_index", lure.rIndex, "lure_count", p[4], "plus_rod_coin", rodCoin, "plus_line_coin", lineCoin));
		}

		Gear PackageGear(Account a, int type, int id, out int coins)
		{
			coins = 0;
			Gear g = a.gear.Find(x => x.rType == type && x.rID == id);
			ShopEntry e = catalog.Item(id);
			if (g == null) return a.Add(type, id, e.durability, 0);
			if (g.rLv < MaxGearLevel) g.rLv++;
			else
			{
				coins = (e.bucks ? 0 : e.price) / 4;
				a.SC += coins;
			}
			return g;
		}

		// ---------------------------------------------------------------- gear held

		Gear Held(Account a, int type, int id) { return a.gear.Find(x => x.rType == type && x.rID == id); }

		/// <summary>What an upgrade from level (0-based) costs in coins: a tenth of the price per level,
		/// and half the price more from the fifth level.</summary>
		static int UpgradeCost(int price, int level)
		{
			double cost = price * (level + 1) * 0.1;
			if (level + 1 >= 5) cost += price / 2;
			return (int)Math.Ceiling(cost);
		}

		/// <summary>What a repair costs in coins: the missing durability's share of the repair price,
		/// in single precision as the client shows and checks it (MyInven.GetRepairPrice).</summary>
		static int RepairCost(ShopEntry e, Gear g)
		{
			if (e.durability <= 0) return 0;
			return (int)Math.Ceiling((float)e.repairMaxPrice * ((float)(e.durability - g.rDur) / e.durability));
		}

		/// <summary>Coins become bucks at one per hundred coins, rounded up.</summary>
		static int InBucks(int coins) { return (coins + 99) / 100; }

		/// <summary>5001: a rod or line goes up one level, up to the top level.</summary>
		Reply UpgradeGear(Account a, Request r)
		{
			int type = r.Int("type");
			Gear g = type == 0 || type == 1 ? Held(a, type, r.Int("id")) : null;
			if (g == null || g.rLv >= MaxGearLevel) return new Reply(0);
			ShopEntry e = catalog.Item(g.rID);
			int cost = UpgradeCost(e.bucks ? 0 : e.price, g.rLv - 1);
			bool bucks = r.Int("utype") == 1;
			if (!Pay(a, bucks ? InBucks(cost) : cost, bucks)) return new Reply(0);
			g.rLv++;
			return new Reply(1, D("SC", a.SC, "coin", a.bucks, "rLv", g.rLv));
		}

		/// <summary>5000: a rod or line back to full durability.</summary>
		Reply RepairGear(Account a, Request r)
		{
			int type = r.Int("type");
			Gear g = type == 0 || type == 1 ? Held(a, type, r.Int("id")) : null;
			if (g == null) return new Reply(0);
			ShopEntry e = catalog.Item(g.rID);
			int cost = RepairCost(e, g);
			bool bucks = r.Int("rtype") == 1;
			if (cost <= 0 || !Pay(a, bucks ? InBucks(cost) : cost, bucks)) return new Reply(0);
			g.rDur = e.durability;
			return new Reply(1, D("SC", a.SC, "coin", a.bucks, "rDur", g.rDur));
		}

		/// <summary>5009: the rod rid and line lid (-1 for none) back to full durability at once.</summary>
		Reply RepairAll(Account a, Request r)
		{
			List<Gear> worn = new List<Gear>();
			int coins = 0, bucks = 0;
			for (int type = 0; type < 2; type++)
			{
				int id = r.Int(type == 0 ? "rid" : "lid", -1);
				if (id < 0) continue;
				Gear g = Held(a, type, id);
				if (g == null) return new Reply(0);
				int cost = RepairCost(catalog.Item(id), g);
				if (cost <= 0) continue;
				worn.Add(g);
				coins += cost;
				bucks += InBucks(cost);
			}
			bool inBucks = r.Int("rtype") == 1;
			if (worn.Count == 0 || !Pay(a, inBucks ? bucks : coins, inBucks)) return new Reply(0);
			foreach (Gear g in worn) g.rDur = catalog.Item(g.rID).durability;
			return new Reply(1, D("SC", a.SC, "coin", a.bucks));
		}

		/// <summary>5020: a rod or line (with what its upgrades cost) or scount lures sold back for
		/// the 5021 share of the coin price (lures by the pack); an equipped rod or line is not sold.</summary>
		Reply SellGear(Account a, Request r)
		{
			int type = r.Int("type");
			Gear g = type >= 0 && type <= 2 ? Held(a, type, r.Int("rID")) : null;
			if (g == null || Array.IndexOf(a.equipped, g.rIndex) >= 0 && type != 2) return new Reply(0);
			ShopEntry e = catalog.Item(g.rID);
			int price = e.bucks ? 0 : e.price;
			int count = r.Int("scount", 1);
			if (type == 2)
			{
				if (count < LurePack || count > g.rCount) return new Reply(0);
				g.rCount -= count;
				a.SC += (int)Math.Ceiling(price * SellRatioPercent / 100.0) * (count / LurePack);
				if (g.rCount == 0) a.gear.Remove(g);
				return new Reply(1, D("SC", a.SC, "rCount", g.rCount));
			}
			int paid = price;
			for (int level = 0; level < g.rLv - 1; level++) paid += UpgradeCost(price, level);
			a.SC += (int)Math.Ceiling(paid * SellRatioPercent / 100.0);
			a.gear.Remove(g);
			return new Reply(1, D("SC", a.SC, "rCount", 0));
		}
	}
}
