// Stand-in for the game's server: the recharge shop (6015, 6017), real-money purchases checked
// with the stores' billing (8001, 8002), bucks packs bought in the game (5006), membership (6014),
// the gacha (5015, 5016, 5019) and the free bucks (4006, 2000).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
	/// <summary>A product of the recharge shop, with the fields the client's BucksShopData reads.
	/// Cash products (paySortID -1) are sold by the stores at store index productID - 1.</summary>
	public sealed class Product
	{
		public int productID { get; set; }
		public int tabID { get; set; }            // 1 bucks, 2 coins, 3 energy, 15 membership
		public string productName { get; set; }
		public int orderNum { get; set; }
		public int subFrameSize { get; set; }
		public int iconID { get; set; }
		public int paySortID { get; set; }        // -1 cash (the stores), 1 bucks
		public int payAmount { get; set; }        // cents for cash, bucks otherwise
		public int eventPayAmount { get; set; }
		public int getSortID { get; set; }        // 0 bucks, 1 coins, 7 energy, 15 membership
		public int getAmount { get; set; }        // membership: days
		public int bonusAmount { get; set; }
		public int eventAmount { get; set; }
		public int hit { get; set; }
		public int bonusPercent { get; set; }
		public int eventPercent { get; set; }
	}

	public sealed partial class StandInServer
	{
		/// <summary>The stores' billing, which 8001/8002 ask about a receipt.</summary>
		public readonly Billing Billing = new Billing();

		const int StoreVer = 1;
		const int EnergyBuyMax = 5;              // energy purchases a day
		const int CoinsPerBucks = 100;           // as the client's repair price (one bucks per 100 coins)
		const int TutorialBucks = 10;
		const long Day = 86400000L;

		static readonly Product[] Products =
		{
			Cash(1, 1, "50 Bucks", 0, 50, 0, 99, 1),
			Cash(2, 1, "110 Bucks", 0, 100, 10, 499, 2),
			Cash(3, 1, "230 Bucks", 0, 200, 30, 999, 3),
			Cash(4, 1, "600 Bucks", 0, 500, 100, 1999, 4),
			Cash(5, 1, "1250 Bucks", 0, 1000, 250, 4999, 5),
			Cash(6, 15, "30-Day Membership", 15, 30, 0, 999, 6),
			Cash(7, 15, "7-Day Membership", 15, 7, 0, 299, 7),
			ForBucks(8, 2, 1, 1000, 0, 10, 1),
			ForBucks(9, 2, 1, 5000, 500, 50, 2),
			ForBucks(10, 2, 1, 10000, 2000, 100, 3),
			ForBucks(11, 3, 7, 10, 0, 10, 1),
			ForBucks(12, 3, 7, 30, 5, 30, 2),
		};

		static Product Cash(int id, int tab, string name, int getSort, int amount, int bonus, int cents, int order)
		{
			return new Product { productID = id, tabID = tab, productName = name, orderNum = order, iconID = id, paySortID = -1, payAmount = cents,
				getSortID = getSort, getAmount = amount, bonusAmount = bonus, bonusPercent = amount > 0 ? bonus * 100 / amount : 0 };
		}

		static Product ForBucks(int id, int tab, int getSort, int amount, int bonus, int bucks, int order)
		{
			return new Product { productID = id, tabID = tab, productName = amount.ToString(), orderNum = order, iconID = id, paySortID = 1, payAmount = bucks,
				getSortID = getSort, getAmount = amount, bonusAmount = bonus, bonusPercent = bonus * 100 / amount };
		}

		static Product FindProduct(int productID)
		{
			return Array.Find(Products, p => p.productID == productID);
		}

		bool AnswerPurchase(int code, Request r, Account a, out Reply reply)
		{
			switch (code)
			{
				case 6015: reply = ShopList(a); return true;
				case 6017: reply = BuyWithBucks(a, r); return true;
				case 8001: case 8002: reply = BuyWithCash(a, r); return true;
				case 6014: reply = new Reply(1, D("isMember", IsMember(a) ? 1 : 0, "memberEndTime", a.vipEndTime, "memberFreeEndTime", a.vipFreeEndTime)); return true;
				case 5006: reply = BuyPack(a, r); return true;
				case 5015: reply = Gacha(a, r.Int("shopindex")); return true;
				case 5019: reply = BonusGacha(a); return true;
				case 5016: reply = new Reply(1, D("t1000_time", a.gachaNormalTime, "t1001_time", a.gachaSpecialTime)); return true;
				case 4006: reply = TutorialReward(a); return true;
				case 2000: reply = new Reply(1, D("coin", a.bucks)); return true;
			}
			reply = default(Reply);
			return false;
		}

		/// <summary>Energy purchases are counted per day.</summary>
		int EnergyBuyCount(Account a)
		{
			long today = NowMs() / Day;
			if (a.energyBuyDay != today)
			{
				a.energyBuyDay = today;
				a.energyBuyCount = 0;
			}
			return a.energyBuyCount;
		}

		bool IsMember(Account a) { return a.vipEndTime > NowMs(); }

		Reply ShopList(Account a)
		{
			return new Reply(1, D("bucksStoreList", Products, "storeVer", StoreVer, "eventFlag", 0,
				"energyBuyCount", EnergyBuyCount(a), "energyBuyCountMax", EnergyBuyMax));
		}

		/// <summary>6017: a coin or energy product for bucks. A short balance (2) or a spent day's
		/// energy purchases (3) are refused.</summary>
		Reply BuyWithBucks(Account a, Request r)
		{
			Product p = FindProduct(r.Int("productID"));
			if (p == null || p.paySortID != 1) return new Reply(0);
			int price = p.eventPayAmount > 0 ? p.eventPayAmount : p.payAmount;
			if (a.bucks < price) return new Reply(2);
			if (p.tabID == 3 && EnergyBuyCount(a) >= EnergyBuyMax) return new Reply(3);
			a.bucks -= price;
			int amount = p.getAmount + p.bonusAmount + p.eventAmount;
			if (p.tabID == 3)
			{
				Rules.Recharge(a, NowMs());
				a.energy += amount;
				a.energyBuyCount++;
			}
			else a.SC += amount;
			return new Reply(1, D("energyBuyCount", EnergyBuyCount(a), "myBucks", a.bucks, "myCoin", a.SC, "myEnergy", a.energy));
		}

		/// <summary>8001 (Android and the editor) / 8002 (iOS): the store receipt of a cash product.
		/// Only a receipt the stores' billing reports paid for that product grants anything.</summary>
		Reply BuyWithCash(Account a, Request r)
		{
			Product p = FindProduct(r.Int("productID"));
			if (p == null || p.paySortID != -1 || !Billing.Consume(r.Str("receiptdata"), p.productID)) return new Reply(0);
			long now = NowMs();
			if (p.tabID == 15)
			{
				a.vipEndTime = Math.Max(a.vipEndTime, now) + p.getAmount * Day;
				a.vipMax = p.getAmount;
			}
			else a.bucks += p.getAmount + p.bonusAmount + p.eventAmount;
			return new Reply(1, D("bucks", a.bucks, "isMember", IsMember(a) ? 1 : 0, "memberEndTime", a.vipEndTime,
				"memberFreeEndTime", a.vipFreeEndTime, "remainDay", RemainDays(a), "vipMax", a.vipMax));
		}

		/// <summary>5006: coin packs (type 0, 1000600+), energy (type 1, 1000610+) or consumables
		/// (type 2, 1000700+) at the 4008 price, bcount times.</summary>
		Reply BuyPack(Account a, Request r)
		{
			int type = r.Int("type", -1), count = Math.Max(1, r.Int("bcount", 1));
			ShopEntry e = catalog.Entry(r.Int("shopindex"));
			int[] first = { 1000600, 1000610, 1000700 }, last = { 1000605, 1000615, 1000718 };
			if (type < 0 || type > 2 || e == null || e.shopindex < first[type] || e.shopindex > last[type]) return new Reply(0);
			int price = e.price * count;
			if (a.bucks < price) return new Reply(2);
			a.bucks -= price;
			if (type == 0) a.SC += price * CoinsPerBucks;
			else if (type == 1)
			{
				Rules.Recharge(a, NowMs());
				a.energy += price;
			}
			else a.AddItem(e.itemId, e.quantity * count);
			return new Reply(1, D("SC", a.SC, "energy", a.energy, "bucks", a.bucks, "itemAmounts", a.items));
		}

		/// <summary>5015: a draw of the gacha kind (GotchaUI.GOTCHA_TYPE). The normal draw is free
		/// once a day; every other draw is paid at its 4008 price in coins, bucks or friend points.
		/// Paid draws fill the bonus gauge (gaPoint).</summary>
		Reply Gacha(Account a, int shopIndex)
		{
			ShopEntry e = catalog.Entry(shopIndex);
			int draws;
			switch (shopIndex)
			{
				case 1004000: case 1004002: case 1004004: draws = 1; break;
				case 1004001: draws = 10; break;
				case 1004003: draws = 5; break;
				default: return new Reply(0);
			}
			long now = NowMs();
			if (shopIndex == 1004000 && a.gachaNormalTime <= now) a.gachaNormalTime = now + Day;
			else
			{
				if (shopIndex == 1004004)
				{
					if (a.fPoint < e.price) return new Reply(2);
					a.fPoint -= e.price;
				}
				else if (e.bucks)
				{
					if (a.bucks < e.price) return new Reply(2);
					a.bucks -= e.price;
				}
				else
				{
					if (a.SC < e.price) return new Reply(2);
					a.SC -= e.price;
				}
				a.gaPoint += 10 * draws;
			}
			List<object> items = new List<object>();
			for (int i = 0; i < draws; i++) items.Add(Draw(a, shopIndex == 1004002 || shopIndex == 1004003));
			return new Reply(1, GachaResult(a, items));
		}

		/// <summary>5019: the bonus draw, for 50 points of the gauge; always gear.</summary>
		Reply BonusGacha(Account a)
		{
			if (a.gaPoint < 50) return new Reply(2);
			a.gaPoint -= 50;
			return new Reply(1, GachaResult(a, new List<object> { Draw(a, true) }));
		}

		Dictionary<string, object> GachaResult(Account a, List<object> items)
		{
			return D("items", items, "SC", a.SC, "bucks", a.bucks, "pPoint", a.fPoint, "t1000_time", a.gachaNormalTime,
				"t1001_time", a.gachaSpecialTime, "gaPoint", a.gaPoint);
		}

		/// <summary>One prize: gear the player does not hold yet (a rod, line or lure of the tables)
		/// or a consumable (408-416); the special draws give gear while there is some. The prize is
		/// the player's at once.</summary>
		object Draw(Account a, bool gearFirst)
		{
			List<ShopEntry> gear = new List<ShopEntry>();
			foreach (ShopEntry s in catalog.Shop.Values)
				if (s.itemId >= 100 && s.itemId < 400 && s.shopindex == 1000000 + s.itemId && !a.gear.Exists(h => h.rID == s.itemId)) gear.Add(s);
			if (gear.Count > 0 && (gearFirst || random.Next(3) == 0))
			{
				ShopEntry g = gear[random.Next(gear.Count)];
				int type = g.itemId / 100 - 1, count = type == 2 ? 10 : 0;
				Gear made = a.Add(type, g.itemId, g.durability, count);
				return D("gacha_get_id", g.itemId, "gacha_get_value", Math.Max(1, count), "gacha_get_name", g.itemId.ToString(), "gacha_get_index", made.rIndex);
			}
			int item = 408 + random.Next(9);
			a.AddItem(item, 1);
			return D("gacha_get_id", item, "gacha_get_value", 1, "gacha_get_name", item.ToString(), "gacha_get_index", 0L);
		}

		/// <summary>4006: the bucks for finishing the tutorial, once.</summary>
		Reply TutorialReward(Account a)
		{
			if (a.tutorialBucks) return new Reply(0);
			a.tutorialBucks = true;
			a.bucks += TutorialBucks;
			return new Reply(1);
		}
	}
}
