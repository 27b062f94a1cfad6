// Stand-in for the game's server: its shop, built from the game's own item tables, and the few
// prices that are the server's alone (packs, tank upgrades).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServerStandIn
{
	public sealed class ShopEntry
	{
		public int shopindex;
		public int sales;
		public int price;
		public int rangeIndex;
		public bool bucks;       // paid in bucks rather than coins
		public int itemId;
		public int durability;
		public int quantity = 1;
		public int repairMaxPrice;
	}

	sealed class Catalog
	{
		public readonly SortedDictionary<int, ShopEntry> Shop = new SortedDictionary<int, ShopEntry>();
		public readonly List<int> FishIds = new List<int>();
		/// <summary>The ordinary fish (ids under 500) each map holds, by the game's FishLocation table.</summary>
		public readonly SortedDictionary<int, List<int>> MapFish = new SortedDictionary<int, List<int>>();
		/// <summary>Every fish of the table, with its daily album reward (type, value).</summary>
		public readonly SortedDictionary<int, int[]> FishDaily = new SortedDictionary<int, int[]>();

		public Catalog(string folder)
		{
			string fish = Path.Combine(folder, "Fish.txt");
			if (File.Exists(fish))
				using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(fish)))
					foreach (JsonProperty p in doc.RootElement.EnumerateObject())
					{
						if (int.Parse(p.Name) < 700) FishIds.Add(int.Parse(p.Name));
						FishDaily[int.Parse(p.Name)] = new[] { p.Value[27].GetInt32(), p.Value[28].GetInt32() };
					}
			string location = Path.Combine(folder, "..", "FishLocation.txt");
			if (File.Exists(location))
				foreach (string line in File.ReadAllLines(location))
				{
					int[] f = System.Array.ConvertAll(line.Split(','), int.Parse);   // a fish, then the maps it lives on
					if (f[0] >= 500) continue;
					for (int i = 1; i < f.Length; i++)
					{
						if (!MapFish.ContainsKey(f[i])) MapFish[f[i]] = new List<int>();
						MapFish[f[i]].Add(f[0]);
					}
				}
			Table(folder, "Rod", r => Gear(r, 5, 18));
			Table(folder, "Line", r => Gear(r, 5, 22));
			Table(folder, "Lure", r => Gear(r, -1, -1));
			Table(folder, "Item", r => new ShopEntry { price = Pick(Num(r[2]), Num(r[3])), bucks = Num(r[3]) > 0, quantity = Num(r[4]) });
			for (int i = 1; i <= 4; i++) Add(1000400 + i, 800 + i, 20 * i, true);        // reels
			for (int i = 0; i < 8; i++) Add(1000500 + i, 0, 10 + 5 * i, true);           // tackle boxes
			for (int i = 0; i < 6; i++) Add(1000600 + i, 0, 10 * (i + 1), true);         // coin packs
			for (int i = 0; i < 6; i++) Add(1000610 + i, 0, 5 * (i + 1), true);          // energy
			// consumables, slot s of the client's list (1000706 skipped): two packs of each of 408-416, shown
			// where the client looks for them (ItemWindow: item 408 + k at 2k), the second after the first
			for (int s = 0; s < 18; s++) Add(s < 6 ? 1000700 + s : 1000701 + s, 408 + s % 9, 5 + s, true).rangeIndex = 2 * (s % 9) + s / 9;
			for (int i = 0; i < 6; i++) Add(1001000 + i, 0, i < 2 ? 1000 * (i + 1) : 10 * i, i >= 2);   // tank upgrades (bucks from the third, as FishTank)
			for (int i = 0; i < 10; i++) Add(1002000 + i, 0, 3 + i, true);               // instant tank slots
			Add(1003000, 417, 5, true);
			Add(1003001, 418, 5, true);
			Add(1004000, 0, 500, false);                                                   // gacha: normal, normal x10,
			Add(1004001, 0, 4500, false);
			Add(1004002, 0, 30, true);                                                     // special, special x5
			Add(1004003, 0, 135, true);
			Add(1004004, 0, 100, false);                                                   // friend-point draw
			Add(1000799, 0, 5, true);                                                      // one trip to a map not yet open
			for (int i = 0; i < 8; i++) Add(1000800 + i, 0, 20 * (i + 1), true);         // opening a normal map
			for (int i = 0; i < 8; i++) Add(1000900 + i, 0, 30 * (i + 1), true);         // opening an expert map
			Add(1000903, 0, 10, true);                                                     // a revive in a fight (the expert map 3's index too)
			Add(1000914, 0, 10, true);                                                     // a power-up in a fight
		}

		ShopEntry Add(int shopIndex, int itemId, int price, bool bucks)
		{
			return Shop[shopIndex] = new ShopEntry { shopindex = shopIndex, itemId = itemId, price = price, bucks = bucks };
		}

		static int Pick(int coins, int bucks) { return bucks > 0 ? bucks : coins; }

		static ShopEntry Gear(JsonElement[] r, int durCol, int repairCol)
		{
			return new ShopEntry
			{
				price = Pick(Num(r[3]), Num(r[4])),
				bucks = Num(r[4]) > 0,
				durability = durCol >= 0 ? Num(r[durCol]) : 0,
				repairMaxPrice = repairCol >= 0 && repairCol < r.Length ? Num(r[repairCol]) : 0,
			};
		}

		void Table(string folder, string name, System.Func<JsonElement[], ShopEntry> row)
		{
			string file = Path.Combine(folder, name + ".txt");
			if (!File.Exists(file)) return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				{
					ShopEntry e = row(new List<JsonElement>(p.Value.EnumerateArray()).ToArray());
					e.itemId = int.Parse(p.Name);
					e.shopindex = 1000000 + e.itemId;
					Shop[e.shopindex] = e;
				}
			}
		}

		static int Num(JsonElement e)
		{
			return e.ValueKind == JsonValueKind.Number ? (int)e.GetDouble() : int.TryParse(e.ToString(), out int v) ? v : 0;
		}

		public ShopEntry Entry(int shopIndex)
		{
			ShopEntry e;
			return Shop.TryGetValue(shopIndex, out e) ? e : null;
		}

		public ShopEntry Item(int itemId) { return Entry(1000000 + itemId); }
	}
}
