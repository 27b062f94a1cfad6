// Stand-in for the game's server: what the client asks for after login and on the map select.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
	/// <summary>A hot time the operator sets (2070): until its end (Unix ms), the energy it shows
	/// beside the usual one and the rare fish ratio it adds.</summary>
	public sealed class HotTime
	{
		public long endTime;
		public int hotEnergy;
		public int originalEnergy;
		public int rareRatio;
	}

	public sealed partial class StandInServer
	{
		/// <summary>The hot time the operator has set for every player, if any.</summary>
		public HotTime HotTime;

		static Dictionary<string, object> D(params object[] kv)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			for (int i = 0; i < kv.Length; i += 2) d[(string)kv[i]] = kv[i + 1];
			return d;
		}

		Reply MapList(Account a)
		{
			List<object> maps = new List<object>();
			foreach (int m in a.openMaps) maps.Add(D("mapIndex", m, "opened", 1));
			return new Reply(1, D("map_list", maps));
		}

		Reply HelpList(Account a) { return new Reply(1, D("helpList", a.help)); }

		/// <summary>4014: the tutorial talk helpNum is done.</summary>
		Reply HelpDone(Account a, Request r)
		{
			int n = r.Int("helpNum") - 1;
			if (n < 0 || n >= a.help.Length) return new Reply(0);
			a.help[n] = 1;
			return new Reply(1);
		}

		Reply QuestList(Account a)
		{
			return new Reply(1, D("questList", a.quests));
		}

		Reply FishRecords(Account a)
		{
			List<object> rows = new List<object>();
			foreach (KeyValuePair<string, float> rec in a.records) rows.Add(D("fishid", int.Parse(rec.Key), "fishrecord", rec.Value));
			return new Reply(1, Rows(rows));
		}

		Reply GearList(Account a)
		{
			List<object> rows = new List<object>();
			foreach (Gear g in a.gear)
			{
				if (g.rType == 2) rows.Add(D("rType", 2, "rIndex", g.rIndex, "rID", g.rID, "rCount", g.rCount));
				else if (g.rType == 3) rows.Add(D("rType", 3, "rIndex", g.rIndex, "rID", g.rID));
				else rows.Add(D("rType", g.rType, "rIndex", g.rIndex, "rID", g.rID, "rLv", g.rLv, "rDur", g.rDur));
			}
			return new Reply(1, Rows(rows));
		}

		/// <summary>5003: equips rIndex for its type (type -1 only asks), then reports what is equipped.</summary>
		Reply Equip(Account a, Request r)
		{
			int type = r.Int("type", -1);
			if (type >= 0 && type < 4)
			{
				Gear g = a.Find(r.Long("rIndex"));
				if (g == null || g.rType != type) return new Reply(0);
				a.equipped[type] = g.rIndex;
			}
			return new Reply(1, D("rodIndex", a.equipped[0], "lineIndex", a.equipped[1], "lureIndex", a.equipped[2], "reelIndex", a.equipped[3]));
		}

		Reply ShopVersion() { return new Reply(1, D("ver", 1)); }

		Reply ShopPrices()
		{
			List<object> rows = new List<object>();
			foreach (ShopEntry e in catalog.Shop.Values)
				rows.Add(D("shopindex", e.shopindex, "sales", e.sales, "price", e.price, "rangeIndex", e.rangeIndex));
			return new Reply(1, Rows(rows));
		}

		/// <summary>4000: e_charge_time in milliseconds, like the other times.</summary>
		Reply EnergySync(Account a)
		{
			long now = NowMs();
			Rules.Recharge(a, now);
			List<object> costs = new List<object>();
			for (int i = 0; i < Rules.CastEnergy.Length; i++) costs.Add(D("code", i, "minusEnergy", Rules.CastEnergy[i]));
			return new Reply(1, D("energy", a.energy, "energytime", a.energyTime, "curTime", now, "e_charge_time", Rules.EnergyChargeSeconds * 1000, "energy_list", costs));
		}

		Reply DailyMissions(Account a)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			for (int i = 0; i < 7; i++)
			{
				d["mProgress" + (i + 1)] = a.missionProgress[i];
				d["getReward" + (i + 1)] = a.missionReward[i];
			}
			int done = 0;
			foreach (int g in a.missionReward) done += g;
			d["allChallengeProgress"] = done;
			d["getRewardAll"] = 0;
			return new Reply(1, d);
		}

		Reply ChampionTop()
		{
			List<object> list = new List<object>();
			foreach (Account o in store.All)
			{
				float best = 0f;
				foreach (float w in o.records.Values) best = Math.Max(best, w);
				if (o.nickName != "0") list.Add(D("score", (int)(best * 100), "userLv", o.userLv, "nickName", o.nickName, "country", "", "userid", o.userIndex, "soType", 0, "so_userid", ""));
			}
			return new Reply(1, D("list", list));
		}

		Reply NowPlayMission(Account a)
		{
			return new Reply(1, D("questID", a.nowPlayQuest, "questCnt", a.nowPlayCount, "qRID", MissionRewardCoins, "qRValue", MissionRewardValue));
		}

		/// <summary>2070: the counts, and the hot time while it lasts (zeros when there is none).</summary>
		Reply MessageCount(Account a)
		{
			HotTime h = HotTime != null && HotTime.endTime > NowMs() ? HotTime : new HotTime();
			return new Reply(1, D("mailCount", a.mails.Count, "fInviteCount", a.friendRequests.Count, "fMessageCount", 0, "end_hot_time", h.endTime, "hot_time_energy", h.hotEnergy,
				"original_energy", h.originalEnergy, "rare_fish_ratio", h.rareRatio, "spot_fish", SpotCounts(a)));
		}
	}
}
