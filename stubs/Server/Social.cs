// Stand-in for the game's server: tournaments, notices, NowPlay missions, friends, friend gifts and
// the mailbox. The tournament schedule, the prizes, the gift and the notices are the
// server's own; rankings, friends, gifts, mails and missions follow from what the players sent.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameServerStandIn
{
	public sealed class Mail
	{
		public long mailIndex { get; set; }
		public int messageType { get; set; }
		public int rewardItemType { get; set; }
		public int rewardItemAmount { get; set; }
		public long expTime { get; set; }
	}

	public sealed class Gift
	{
		public long pIndex { get; set; }
		public int from { get; set; }
		public long endTime { get; set; }
	}

	/// <summary>A notice the operator posts (2040): its image, what a tap does, and its days.</summary>
	public sealed class Notice
	{
		public int nIndex;
		public string bodyURL;
		public int action;
		public string redirectURL = "";
		public long stTime;
		public long endTime;
	}

	public sealed partial class StandInServer
	{
		/// <summary>A tournament lasts two hours of the server's day: slot k is hours 2k and 2k+1.</summary>
		const int SlotHours = 2;
		/// <summary>The tournament prizes by rank (the last row: every other entrant), in bucks.</summary>
		static readonly int[][] Prizes = { new[] { 1, 30 }, new[] { 3, 20 }, new[] { 10, 10 }, new[] { 0, 2 } };
		const int BucksReward = 901;
		const int EnergyReward = 902;
		const int FriendPointReward = 903;
		const int PrizeMailType = 6;
		const int MailDays = 7;
		/// <summary>A friend gift: coins to the receiver, friendship points to the sender, once a day per friend.</summary>
		const int GiftCoins = 100;
		const int GiftItemCoins = 1;
		const int GiftFriendPoints = 10;
		const int GiftDays = 7;
		const int MaxFriends = 50;
		/// <summary>The NowPlay missions' target counts (as the client's NowPlay.maxCount) and rewards.</summary>
		static readonly int[] MissionCount = { 1, 10, 5, 10, 3, 3, 1, 1, 1, 3 };
		const int MissionRewardCoins = 900;
		const int MissionRewardValue = 100;

		/// <summary>The notices the operator has posted, shown to every player.</summary>
		public readonly List<Notice> Notices = new List<Notice>();

		long lastIndex = -1;

		/// <summary>A mail's or gift's index: past every one kept, also from an earlier run.</summary>
		long NextIndex()
		{
			if (lastIndex < 0)
			{
				lastIndex = 0;
				foreach (Account o in store.All)
				{
					foreach (Mail m in o.mails) lastIndex = Math.Max(lastIndex, m.mailIndex);
					foreach (Gift g in o.gifts) lastIndex = Math.Max(lastIndex, g.pIndex);
				}
			}
			return ++lastIndex;
		}

		/// <summary>The operator's mail (a compensation, an event reward ...) to one player.</summary>
		public void SendMail(int userIndex, int messageType, int rewardItemType, int amount)
		{
			lock (gate)
			{
				Account a = store.ByIndex(userIndex);
				if (a == null) return;
				SendMail(a, messageType, rewardItemType, amount);
				store.Save();
			}
		}

		void SendMail(Account a, int messageType, int rewardItemType, int amount)
		{
			a.mails.Add(new Mail { mailIndex = NextIndex(), messageType = messageType, rewardItemType = rewardItemType, rewardItemAmount = amount, expTime = NowMs() + MailDays * 86400000L });
		}

		bool AnswerSocial(int code, Request r, Account a, out Reply reply)
		{
			reply = default(Reply);
			if (a == null) return false;
			switch (code)
			{
				case 7200: reply = TournamentList(); return true;
				case 7105: reply = MyTournamentRanks(a, r.Int("type")); return true;
				case 7106: reply = ClosedTournaments(a); return true;
				case 7101: reply = new Reply(Current().tMap == r.Int("mapNum") ? 1 : 2); return true;
				case 7102: reply = TournamentCatch(a, r); return true;
				case 7103: case 7107: reply = TournamentPrizes(); return true;
				case 7104: reply = TournamentRanking(a, r.Int("mapNum"), r.Int("type")); return true;
				case 2091: reply = NowPlayProgress(a, r); return true;
				case 3001: reply = new Reply(1, new Dictionary<string, object>()); return true;   // no Facebook friends: nobody is signed in
				case 3002: reply = PlayerList(a, a.friends, "fuserid"); return true;
				case 3007: reply = Recommend(a, r.Str("nickname")); return true;
				case 3008: reply = RequestFriend(a, r.Int("fuserIndex")); return true;
				case 3011: reply = PlayerList(a, a.friendRequests, "friendid"); return true;
				case 3009: reply = ReplyToRequest(a, r.Int("fuserIndex"), r.Int("type") == 1); return true;
				case 3010: reply = DeleteFriend(a, r.Int("fuserIndex")); return true;
				case 3003: reply = SendGift(a, r.Int("fuserIndex")); return true;
				case 3005: reply = GiftList(a); return true;
				case 3006: reply = TakeGifts(a, g => g.pIndex == r.Long("pIndex"), 3006); return true;
				case 3014: reply = TakeGifts(a, g => true, 3014); return true;
				case 4007: a.message = r.Int("msg"); reply = new Reply(1); return true;
				case 4010: reply = MailList(a); return true;
				case 4011: reply = TakeMail(a, r.Long("mailIndex")); return true;
				case 6008: a.AddItem(408, -1); reply = new Reply(1, D("item408", a.Item(408))); return true;
				case 6013: reply = UseItem(a, r.Int("useItem")); return true;
			}
			return false;
		}

		// ---- tournaments ----

		sealed class Tournament
		{
			public int tIndex, tMap, tFish, tType, start, end;   // start/end: local HHMM
		}

		/// <summary>The tournament of slot k of day (days since 1970 by the local clock), on map 0 for one of its fish.</summary>
		Tournament Slot(int day, int k)
		{
			int n = day * (24 / SlotHours) + k;
			return new Tournament
			{
				tIndex = n, tMap = 0, tType = k % 2,
				tFish = catalog.MapFish.TryGetValue(0, out List<int> fish) ? fish[n % fish.Count] : 0,
				start = k * SlotHours * 100, end = (k * SlotHours + SlotHours - 1) * 100 + 59,
			};
		}

		int DayNumber() { return (int)(DateTime.Now.Date.AddDays(DayShift) - new DateTime(1970, 1, 1)).TotalDays; }

		Tournament Current() { return Slot(DayNumber(), DateTime.Now.Hour / SlotHours); }

		/// <summary>The two tournaments before the current one, latest first.</summary>
		List<Tournament> Closed()
		{
			List<Tournament> list = new List<Tournament>();
			int day = DayNumber(), k = DateTime.Now.Hour / SlotHours;
			for (int i = 0; i < 2; i++)
			{
				if (--k < 0) { k = 24 / SlotHours - 1; day--; }
				list.Add(Slot(day, k));
			}
			return list;
		}

		/// <summary>The client takes the times as Korean time (UTC+9), HHMMSS, and turns them into its own.</summary>
		static int Kst(int localHHMM)
		{
			int offset = (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours;
			int h = ((localHHMM / 100 - offset + 9) % 24 + 24) % 24;
			return (h * 100 + localHHMM % 100) * 100;
		}

		static object Row(Tournament t)
		{
			return D("tIndex", t.tIndex, "tMap", t.tMap, "tFish", t.tFish, "tType", t.tType, "tStTime", Kst(t.start), "tEndTime", Kst(t.end));
		}

		/// <summary>7100 (startup) and 7200 (the tournament window): the tournament open now.</summary>
		Reply TournamentList()
		{
			return new Reply(1, D("list", new List<object> { Row(Current()) }));
		}

		Reply ClosedTournaments(Account a)
		{
			List<object> rows = new List<object>();
			foreach (Tournament t in Closed())
			{
				rows.Add(Row(t));
				MailPrize(a, t);
			}
			return new Reply(1, D("list", rows));
		}

		/// <summary>A closed tournament's prize goes to the mailbox once, by the rank reached.</summary>
		void MailPrize(Account a, Tournament t)
		{
			string key = t.tIndex.ToString(CultureInfo.InvariantCulture);
			if (!a.tournamentScores.ContainsKey(key) || a.prizesMailed.Contains(t.tIndex)) return;
			a.prizesMailed.Add(t.tIndex);
			int rank = Rank(a, t.tIndex);
			foreach (int[] p in Prizes)
				if (p[0] == 0 || rank <= p[0]) { SendMail(a, PrizeMailType, BucksReward, p[1]); break; }
		}

		Reply MyTournamentRanks(Account a, int type)
		{
			List<Tournament> list = type == 0 ? new List<Tournament> { Current() } : Closed();
			Dictionary<string, object> d = new Dictionary<string, object>();
			for (int i = 0; i < list.Count; i++)
			{
				d["myRank" + i] = Rank(a, list[i].tIndex);
				d["myScore" + i] = Score(a, list[i].tIndex);
			}
			return new Reply(1, d);
		}

		static float Score(Account a, int tIndex)
		{
			float s;
			return a.tournamentScores.TryGetValue(tIndex.ToString(CultureInfo.InvariantCulture), out s) ? s : 0f;
		}

		/// <summary>The entrants of a tournament, best first.</summary>
		List<Account> Entrants(int tIndex)
		{
			string key = tIndex.ToString(CultureInfo.InvariantCulture);
			List<Account> list = new List<Account>();
			foreach (Account o in store.All)
				if (o.tournamentScores.ContainsKey(key)) list.Add(o);
			list.Sort((x, y) => Score(y, tIndex).CompareTo(Score(x, tIndex)));
			return list;
		}

		/// <summary>1 for the best score; 0 when the player has not entered.</summary>
		int Rank(Account a, int tIndex)
		{
			if (!a.tournamentScores.ContainsKey(tIndex.ToString(CultureInfo.InvariantCulture))) return 0;
			int better = 0;
			foreach (Account o in Entrants(tIndex))
				if (Score(o, tIndex) > Score(a, tIndex)) better++;
			return better + 1;
		}

		/// <summary>7102: a catch in the tournament of that map. The catch's coins, bucks, experience
		/// and items count as in any trip; the score, of the tournament's fish only, is the number
		/// of them (type 0) or the biggest weight (type 1). ret 2: no tournament is open on that map any more.</summary>
		Reply TournamentCatch(Account a, Request r)
		{
			Tournament t = Current();
			bool open = t.tMap == r.Int("mapNum");
			a.SC += r.Int("getSC");
			a.bucks += r.Int("getBucks");
			Rules.AddExp(a, r.Int("gExp"));
			int[] got = r.Ints("getItems");
			for (int i = 0; i < got.Length && i < a.items.Length; i++) a.AddItem(408 + i, got[i]);
			float weight = r.Float("fishwe");
			if (open && r.Int("fishid") == t.tFish)
			{
				string key = t.tIndex.ToString(CultureInfo.InvariantCulture);
				float before = Score(a, t.tIndex);
				a.tournamentScores[key] = t.tType == 0 ? before + 1 : Math.Max(before, weight);
			}
			Rules.Recharge(a, NowMs());
			float best = 0f;
			foreach (float w in a.records.Values) best = Math.Max(best, w);
			int world = 1;
			foreach (Account o in store.All)
				foreach (float w in o.records.Values)
					if (w > best) { world++; break; }
			return new Reply(open ? 1 : 2, D("myLv", a.userLv, "uExp", a.userExp, "nExp", Rules.NextExp(a.userLv), "tExp", a.totalExp,
				"SC", a.SC, "bucks", a.bucks, "album", 0, "myScore", Score(a, t.tIndex), "myRank", open ? Rank(a, t.tIndex) : 0,
				"worldRank", world, "itemAmounts", a.items, "myEnergy", a.energy, "myEnergyTime", a.energyTime));
		}

		Reply TournamentPrizes()
		{
			List<object> rows = new List<object>();
			foreach (int[] p in Prizes) rows.Add(D("rRank", p[0], "rewardId", BucksReward, "rReward", p[1]));
			return new Reply(1, D("list", rows));
		}

		/// <summary>7104: the ranking of the open (type 0) or last closed (type 1) tournament of that map.</summary>
		Reply TournamentRanking(Account a, int map, int type)
		{
			Tournament t = type == 0 ? Current() : Closed()[0];
			if (t.tMap != map) return new Reply(2, D("myRank", 0, "myScore", 0, "list", new object[0]));
			List<object> rows = new List<object>();
			foreach (Account o in Entrants(t.tIndex))
				rows.Add(D("userName", o.nickName, "userLv", o.userLv, "score", Score(o, t.tIndex), "country", ""));
			return new Reply(1, D("myRank", Rank(a, t.tIndex), "myScore", Score(a, t.tIndex), "list", rows));
		}

		// ---- notices ----

		Reply NoticeList()
		{
			List<object> rows = new List<object>();
			foreach (Notice n in Notices)
				rows.Add(D("nIndex", n.nIndex, "bodyURL", n.bodyURL, "action", n.action, "redirectURL", n.redirectURL, "stTime", n.stTime, "endTime", n.endTime));
			return new Reply(1, D("notice", rows));
		}

		// ---- NowPlay missions ----

		/// <summary>2091: the mission's count; a finished mission (qEnd 1) pays its reward and the next one starts.</summary>
		Reply NowPlayProgress(Account a, Request r)
		{
			if (r.Int("qID") != a.nowPlayQuest) return new Reply(0);
			a.nowPlayCount = Math.Min(r.Int("qCount"), MissionCount[a.nowPlayQuest - 1]);
			if (r.Int("qEnd") == 1 && a.nowPlayCount >= MissionCount[a.nowPlayQuest - 1])
			{
				a.SC += MissionRewardValue;
				a.nowPlayQuest = a.nowPlayQuest % MissionCount.Length + 1;
				a.nowPlayCount = 0;
			}
			return new Reply(1, D("SC", a.SC, "bucks", a.bucks, "item409", a.Item(409), "item417", a.Item(417), "item418", a.Item(418)));
		}

		// ---- friends ----

		Dictionary<string, object> FriendRow(Account me, Account o, string idKey)
		{
			return D("nickName", o.nickName, "userLv", o.userLv, "totalExp", o.totalExp, "message", o.message, idKey, o.userIndex,
				"fuserIndex", o.userIndex, "sendtime", me.giftSent.ContainsKey(o.userIndex.ToString()) && me.giftSent[o.userIndex.ToString()] == TodayInt() ? 1 : 0,
				"requestFriend", o.friendRequests.Contains(me.userIndex) ? 1 : 0, "lastPacketTime", 0L, "so_userid", "", "soType", 0);
		}

		static int TodayInt() { return int.Parse(DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture)); }

		/// <summary>3002 and 3011: the rows of the players listed (friends, or who asked to be).</summary>
		Reply PlayerList(Account a, IEnumerable<int> players, string idKey)
		{
			List<object> rows = new List<object>();
			foreach (int f in players)
			{
				Account o = store.ByIndex(f);
				if (o != null) rows.Add(FriendRow(a, o, idKey));
			}
			return new Reply(1, Rows(rows));
		}

		/// <summary>3007: the players of that nickname, or with none given, players who are not friends yet.</summary>
		Reply Recommend(Account a, string nickname)
		{
			List<object> rows = new List<object>();
			foreach (Account o in store.All)
			{
				if (o == a || o.nickName == "0" || a.friends.Contains(o.userIndex)) continue;
				if (!string.IsNullOrEmpty(nickname) ? o.nickName == nickname : rows.Count < 10) rows.Add(FriendRow(a, o, "fuserid"));
			}
			return new Reply(1, Rows(rows));
		}

		/// <summary>3008: -4 oneself, -2 already friends, -3 already asked, -1 too many friends.</summary>
		Reply RequestFriend(Account a, int to)
		{
			Account o = store.ByIndex(to);
			if (o == null) return new Reply(0);
			if (o == a) return new Reply(-4);
			if (a.friends.Contains(to)) return new Reply(-2);
			if (o.friendRequests.Contains(a.userIndex)) return new Reply(-3);
			if (a.friends.Count >= MaxFriends) return new Reply(-1);
			o.friendRequests.Add(a.userIndex);
			return new Reply(1);
		}

		/// <summary>3009: accepts (both become friends) or declines a request; -1 when there is none.</summary>
		Reply ReplyToRequest(Account a, int from, bool accept)
		{
			Account o = store.ByIndex(from);
			if (o == null || !a.friendRequests.Remove(from)) return new Reply(-1);
			if (accept && !a.friends.Contains(from))
			{
				a.friends.Add(from);
				o.friends.Add(a.userIndex);
			}
			return new Reply(1, D("gamefriendCount", a.friends.Count + a.friendRequests.Count));
		}

		Reply DeleteFriend(Account a, int other)
		{
			Account o = store.ByIndex(other);
			if (o == null || !a.friends.Remove(other)) return new Reply(0);
			o.friends.Remove(a.userIndex);
			return new Reply(1);
		}

		// ---- friend gifts ----

		/// <summary>3003: -1 not a friend, 2 already sent to that friend today; the sender earns friendship points.</summary>
		Reply SendGift(Account a, int to)
		{
			Account o = store.ByIndex(to);
			if (o == null || !a.friends.Contains(to)) return new Reply(-1);
			string key = to.ToString(CultureInfo.InvariantCulture);
			if (a.giftSent.ContainsKey(key) && a.giftSent[key] == TodayInt()) return new Reply(2);
			a.giftSent[key] = TodayInt();
			o.gifts.Add(new Gift { pIndex = NextIndex(), from = a.userIndex, endTime = NowMs() + GiftDays * 86400000L });
			a.fPoint += GiftFriendPoints;
			int sent = 0;
			foreach (int day in a.giftSent.Values) if (day == TodayInt()) sent++;
			return new Reply(1, D("fPoint", a.fPoint, "sendCount", sent));
		}

		Reply GiftList(Account a)
		{
			a.gifts.RemoveAll(g => g.endTime < NowMs());
			Dictionary<string, object> d = new Dictionary<string, object>();
			foreach (Gift g in a.gifts)
			{
				Account o = store.ByIndex(g.from);
				d[d.Count.ToString()] = D("pIndex", g.pIndex, "sender", o == null ? "" : o.nickName, "socialID", 0L, "endTime", g.endTime, "socialID2", "", "socialType", 0);
			}
			d["getCount"] = a.giftDay == TodayInt() ? a.giftsTaken : 0;
			return new Reply(1, d);
		}

		/// <summary>3006 (one gift) and 3014 (all): each gift is GiftCoins; -2 when there is none to take.</summary>
		Reply TakeGifts(Account a, Predicate<Gift> which, int code)
		{
			int n = a.gifts.RemoveAll(g => which(g) && g.endTime >= NowMs());
			if (n == 0) return new Reply(-2);
			if (a.giftDay != TodayInt()) { a.giftDay = TodayInt(); a.giftsTaken = 0; }
			a.giftsTaken += n;
			a.SC += n * GiftCoins;
			Rules.Recharge(a, NowMs());
			if (code == 3014) return new Reply(1, D("coin", a.bucks, "SC", a.SC, "energy", a.energy));
			return new Reply(1, D("getItem", GiftItemCoins, "getCount", a.giftsTaken, "SC", a.SC, "energy", a.energy, "coin", a.bucks));
		}

		// ---- mailbox ----

		Reply MailList(Account a)
		{
			a.mails.RemoveAll(m => m.expTime < NowMs());
			if (a.mails.Count == 0) return new Reply(1);
			List<object> rows = new List<object>();
			foreach (Mail m in a.mails)
				rows.Add(D("mailIndex", m.mailIndex, "messageType", m.messageType, "rewardItemType", m.rewardItemType, "rewardItemAmount", m.rewardItemAmount, "expTime", m.expTime));
			return new Reply(1, Rows(rows));
		}

		/// <summary>4011: grants the mail's reward (coins 900, bucks 901, energy 902, friendship
		/// points 903, an item 408-418, or gear, answering the new gear's index); 2 when it is gone,
		/// 3 when it has expired.</summary>
		Reply TakeMail(Account a, long mailIndex)
		{
			Mail m = a.mails.Find(x => x.mailIndex == mailIndex);
			if (m == null) return new Reply(2);
			a.mails.Remove(m);
			if (m.expTime < NowMs()) return new Reply(3);
			int id = m.rewardItemType, n = m.rewardItemAmount;
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (id >= 100 && id < 400)
			{
				ShopEntry e;
				catalog.Shop.TryGetValue(1000000 + id, out e);
				d["rIndex"] = a.Add(id / 100 - 1, id, e == null ? 0 : e.durability, id >= 300 ? n : 0).rIndex;
			}
			else if (id >= 408 && id <= 418) a.AddItem(id, n);
			else if (id == MissionRewardCoins) a.SC += n;
			else if (id == BucksReward) a.bucks += n;
			else if (id == EnergyReward) a.energy += n;
			else if (id == FriendPointReward) a.fPoint += n;
			d["SC"] = a.SC;
			d["coin"] = a.bucks;
			return new Reply(1, d);
		}

		/// <summary>6013: one of the item used (408-418), answering the amounts held.</summary>
		Reply UseItem(Account a, int id)
		{
			if (id < 408 || id > 418 || a.Item(id) <= 0) return new Reply(0);
			a.AddItem(id, -1);
			return new Reply(1, D("itemIndex", id, "itemAmounts", a.items));
		}
	}
}
