// Stand-in for the game's server: the server check and login chain (2050 ... 4022).
using System.Collections.Generic;

namespace GameServerStandIn
{
	public sealed partial class StandInServer
	{
		/// <summary>Before login the player is known by the social id sent, or by the device for a guest.</summary>
		static string SocialKey(string facebookid, string idfa)
		{
			return facebookid == "-1" || facebookid == "" ? "guest:" + idfa : "social:" + facebookid;
		}

		Reply ServerCheck(int code, Request r)
		{
			switch (code)
			{
				case 2050: return new Reply(1, new Dictionary<string, object> { { "serverIP", Address } });
				case 2010: return new Reply(1, new Dictionary<string, object> { { "adStatus", 0 }, { "access", 1 }, { "fbStatus", 0 }, { "curServerVer", Rules.GameVersion } });
				case 2020: return new Reply(1, new Dictionary<string, object> { { "adStatus", 0 }, { "freeBucks", 0 } });
				default: return new Reply(0);
			}
		}

		/// <summary>4023: does the saved social login still name an account here?</summary>
		Reply CheckSocialAccount(Request r)
		{
			int type = r.Int("socialType", -2);
			string key = type == -1 ? SocialKey("-1", r.Str("idfa")) : SocialKey(r.Str("socialID"), "");
			Account a = store.BySocial(key);
			if (a == null) return new Reply(0);
			return new Reply(1, new Dictionary<string, object> { { "socialType", a.socialType }, { "socialID", a.socialID }, { "userid", a.userIndex.ToString() } });
		}

		/// <summary>4021: finds or opens the account; a new one has no nickname yet ("0").</summary>
		Reply CheckAccount(Request r)
		{
			string fb = r.Str("facebookid", "-1");
			string key = SocialKey(fb, r.Str("idfa"));
			Account a = store.BySocial(key);
			if (a == null)
			{
				a = store.Create(key);
				a.socialType = fb == "-1" ? -1 : 1;
				a.socialID = fb;
				a.energyTime = NowMs();
			}
			return new Reply(1, new Dictionary<string, object>
			{
				{ "userindex", a.userIndex }, { "nickName", a.nickName }, { "userLv", a.userLv },
				{ "bucks", a.bucks }, { "SC", a.SC }, { "lastCon", "" },
			});
		}

		/// <summary>4022: the game login; stores the nickname a new account picks (ret 2 when taken).</summary>
		Reply GameLogin(Request r)
		{
			Account a = store.BySocial(SocialKey(r.Str("facebookid", "-1"), r.Str("idfa")));
			if (a == null) return new Reply(0);
			string nick = r.Str("nickName", "");
			if (a.nickName == "0")
			{
				if (nick == "" || nick == "0") return new Reply(0);
				if (store.NickTaken(nick, a)) return new Reply(2);
				a.nickName = nick;
				if (a.gear.Count == 0) StarterGear(a);
			}
			Rules.Recharge(a, NowMs());
			Dictionary<string, object> d = new Dictionary<string, object>
			{
				{ "userindex", a.userIndex }, { "nickName", a.nickName }, { "userLv", a.userLv }, { "userExp", a.userExp },
				{ "nextExp", Rules.NextExp(a.userLv) }, { "totalExp", a.totalExp }, { "message", a.message },
				{ "SC", a.SC }, { "coin", a.bucks }, { "energy", a.energy }, { "energyTime", a.energyTime }, { "gauge", a.gauge },
				{ "fishTank", a.fishTank }, { "tempUpgrade", a.tempUpgrade }, { "fPoint", a.fPoint }, { "gaPoint", a.gaPoint },
				{ "fishid", string.Join(",", a.tankFish) },
				{ "fishwe", string.Join(",", a.tankWeight.ConvertAll(w => w.ToString(System.Globalization.CultureInfo.InvariantCulture))) },
				{ "tEnd", 0 }, { "syncData", Rules.SyncData },
				{ "vipUse", a.vipEndTime > NowMs() || a.vipFreeEndTime > NowMs() ? 1 : 0 }, { "vipEndTime", a.vipEndTime },
				{ "vipFreeEndTime", a.vipFreeEndTime }, { "remainDay", RemainDays(a) }, { "vipMax", a.vipMax },
			};
			for (int id = 408; id <= 418; id++) d["item" + id] = a.Item(id);
			return new Reply(1, d);
		}

		int RemainDays(Account a)
		{
			long end = System.Math.Max(a.vipEndTime, a.vipFreeEndTime);
			long left = end - NowMs();
			return left <= 0 ? 0 : (int)((left + 86399999L) / 86400000L);
		}

		/// <summary>What a new player holds: the first rod, line, lure and reel of the tables, equipped.</summary>
		void StarterGear(Account a)
		{
			ShopEntry rod = First(100), line = First(200), lure = First(300);
			if (rod != null) a.equipped[0] = a.Add(0, rod.itemId, rod.durability, 0).rIndex;
			if (line != null) a.equipped[1] = a.Add(1, line.itemId, line.durability, 0).rIndex;
			if (lure != null) a.equipped[2] = a.Add(2, lure.itemId, 0, 50).rIndex;
			a.equipped[3] = a.Add(3, 800, 0, 0).rIndex;
		}

		ShopEntry First(int from)
		{
			foreach (ShopEntry e in catalog.Shop.Values)
				if (e.itemId >= from && e.itemId < from + 100 && e.shopindex == 1000000 + e.itemId) return e;
			return null;
		}

		/// <summary>review_flag_check.php: "0" while the player has not been rewarded for a review.</summary>
		string ReviewCheck(string userIndex)
		{
			int index;
			lock (gate)
				return int.TryParse(userIndex, out index) && store.ByIndex(index) != null ? "0" : "1";
		}
	}
}
