// Stand-in for the game's server: fishing (the cast, the catch and its log, a lost lure and its
// recovery, abandoning or reviving a fight, boosters bought for a trip, opening a map, bragging).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
	public sealed partial class StandInServer
	{
		bool AnswerFishing(int code, Request r, Account a, out Reply reply)
		{
			reply = default(Reply);
			if (a == null) return false;
			switch (code)
			{
				case 6003: reply = Cast(a, r); return true;
				case 2060: a.tripMap = r.Int("mapIndex"); reply = new Reply(1); return true;   // the battle log (the log server's) names the fight's map
				case 6004: reply = Catch(a, r); return true;
				case 6009: reply = LureUsed(a, r); return true;
				case 5010: reply = RecoverLure(a, r); return true;
				case 5011: reply = AbandonFight(a, r); return true;
				case 5018: reply = OpenMap(a, r); return true;
				case 6010: reply = Brag(a); return true;
				case 5008:
					int play = r.Int("shopindex");
					if (play != Rules.Revive && play != Rules.PowerUp) return false;   // tank upgrades and slots: the fish tank's part
					reply = PlayItem(a, play);
					return true;
				case 5006:
					if (r.Int("type") != 2) return false;              // coin packs and energy: the recharge's part
					reply = BuyConsumables(a, r);
					return true;
			}
			return false;
		}

		/// <summary>6003: a cast takes the energy of its fishing type and one pheromone when one is used.</summary>
		Reply Cast(Account a, Request r)
		{
			Rules.Recharge(a, NowMs());
			int type = r.Int("fishing_type");
			if (type < 0 || type >= Rules.CastEnergy.Length || a.energy < Rules.CastEnergy[type]) return new Reply(0);
			if (a.energy >= Rules.MaxEnergy) a.energyTime = NowMs();
			a.energy -= Rules.CastEnergy[type];
			if (r.Int("item1") == 1) a.AddItem(409, -1);
			return new Reply(1, D("energy", a.energy, "energyTime", a.energyTime, "item408", a.Item(408), "item409", a.Item(409), "item410", a.Item(410)));
		}

		/// <summary>Coins a treasure chest (catch 902) holds.</summary>
		public const int TreasureCoins = 100;

		/// <summary>6004: a catch pays what the client reports (a treasure chest its coins too), raises
		/// the level with the exp, adds the items won, keeps the gear's wear and the best weight of
		/// the fish, and counts the fish as caught on the fight's map (its battle log, 2060, came first).</summary>
		Reply Catch(Account a, Request r)
		{
			a.SC += Math.Max(0, r.Int("getSC"));
			if (r.Int("fishid") == 902) a.SC += TreasureCoins;
			a.bucks += Math.Max(0, r.Int("getBucks"));
			Rules.AddExp(a, Math.Max(0, r.Int("gExp")));
			int[] got = r.Ints("getItems");
			for (int i = 0; i < got.Length && i < a.items.Length; i++) a.AddItem(408 + i, Math.Max(0, got[i]));
			Wear(a, r);
			string fish = r.Int("fishid").ToString();
			float weight = r.Float("fishwe");
			float best;
			if (r.Int("fishid") < 900 && (!a.records.TryGetValue(fish, out best) || weight > best)) a.records[fish] = weight;
			if (r.Int("fishid") < 900) Caught(a, r.Int("fishid"), a.tripMap);
			Rules.Recharge(a, NowMs());
			int rank = 1 + store.All.Count(o => o != a && o.totalExp > a.totalExp);
			return new Reply(1, D("myLv", a.userLv, "uExp", a.userExp, "nExp", Rules.NextExp(a.userLv), "tExp", a.totalExp,
				"SC", a.SC, "bucks", a.bucks, "album", a.records.Count, "worldRank", rank, "itemAmounts", a.items,
				"myEnergy", a.energy, "myEnergyTime", a.energyTime));
		}

		/// <summary>The rod's and line's durability as the client reports them after a fight.</summary>
		static void Wear(Account a, Request r)
		{
			Gear rod = a.Find(r.Long("rodIndex"));
			if (rod != null && rod.rType == 0) rod.rDur = Math.Max(0, Math.Min(rod.rDur, r.Int("rodDur")));
			Gear line = a.Find(r.Long("lineIndex"));
			if (line != null && line.rType == 1) line.rDur = Math.Max(0, Math.Min(line.rDur, r.Int("lineDur")));
		}

		/// <summary>6009: the fight used up one lure of rIndex (it is remembered for a recovery).</summary>
		Reply LureUsed(Account a, Request r)
		{
			Wear(a, r);
			Gear lure = a.Find(r.Long("rIndex"));
			if (lure == null || lure.rType != 2) return new Reply(0);
			lure.rCount = Math.Max(0, lure.rCount - 1);
			a.lostLure = lure.rIndex;
			a.lostLureID = lure.rID;
			return new Reply(1, D("rCount", lure.rCount));
		}

		/// <summary>5010: buys the last lost lure back for its share of the lure's bucks price.</summary>
		Reply RecoverLure(Account a, Request r)
		{
			long index = r.Long("lureIndex");
			if (a.lostLure == 0 || index != a.lostLure) return new Reply(0);
			ShopEntry entry = catalog.Item(a.lostLureID);
			int price = entry != null && entry.bucks ? entry.price * Rules.LureRecoverPercent / 100 : 0;
			if (a.bucks < price) return new Reply(0);
			a.bucks -= price;
			Gear lure = a.Find(index);
			if (lure == null) a.gear.Add(lure = new Gear { rIndex = index, rType = 2, rID = a.lostLureID });
			lure.rCount++;
			a.lostLure = 0;
			return new Reply(1, D("coin", a.bucks));
		}

		/// <summary>5011: a fight given up from the pause.</summary>
		Reply AbandonFight(Account a, Request r)
		{
			return new Reply(1);
		}

		/// <summary>5008 for the fight's paid items: a revive or a power-up at its shop price.</summary>
		Reply PlayItem(Account a, int shopIndex)
		{
			ShopEntry entry = catalog.Entry(shopIndex);
			if (entry == null) return new Reply(0);
			if (a.bucks < entry.price) return new Reply(-1);
			a.bucks -= entry.price;
			return new Reply(1, D("fishTank", a.fishTank, "tempUpgrade", a.tempUpgrade, "SC", a.SC, "bucks", a.bucks));
		}

		/// <summary>5006 type 2: consumables (1000700 on) for bucks, bcount times the pack.</summary>
		Reply BuyConsumables(Account a, Request r)
		{
			ShopEntry entry = catalog.Entry(r.Int("shopindex"));
			int count = Math.Max(1, r.Int("bcount", 1));
			if (entry == null || entry.itemId < 408 || entry.itemId > 418) return new Reply(0);
			int cost = entry.price * count;
			if (a.bucks < cost) return new Reply(0);
			a.bucks -= cost;
			a.AddItem(entry.itemId, entry.quantity * count);
			return new Reply(1, D("SC", a.SC, "energy", a.energy, "bucks", a.bucks, "itemAmounts", a.items));
		}

		/// <summary>5018: opens a map (mapIndex, expert maps 100 on) for its price in bucks.</summary>
		Reply OpenMap(Account a, Request r)
		{
			int map = r.Int("mapIndex");
			ShopEntry entry = catalog.Entry(1000800 + map);
			if (entry == null || a.openMaps.Contains(map)) return new Reply(0);
			if (a.bucks < entry.price) return new Reply(0);
			a.bucks -= entry.price;
			a.openMaps.Add(map);
			List<object> maps = new List<object>();
			foreach (int m in a.openMaps) maps.Add(D("mapIndex", m, "opened", 1));
			return new Reply(1, D("map_list", maps, "bucks", a.bucks));
		}

		/// <summary>6010: a brag about a catch earns friendship points.</summary>
		Reply Brag(Account a)
		{
			a.fPoint += Rules.BragPoints;
			return new Reply(1, D("fPoint", a.fPoint));
		}
	}
}
