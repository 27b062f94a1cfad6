// Stand-in for the app stores' billing (Google Play, the App Store) as the game's server meets it:
// the server asks it whether the receipt a client sends (8001/8002) stands for a paid purchase of
// that product. Nothing is paid here: every receipt is unpaid, unless a test itself records a
// payment (Pay). A paid receipt is consumed by the first grant.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
	public sealed class Billing
	{
		readonly Dictionary<string, int> paid = new Dictionary<string, int>();

		/// <summary>For a test's own call only: the store took the money for the product; returns
		/// the receipt the store hands the client.</summary>
		public string Pay(int productID)
		{
			lock (paid)
			{
				string receipt = "receipt-" + Guid.NewGuid().ToString("N");
				paid[receipt] = productID;
				return receipt;
			}
		}

		/// <summary>True once for a receipt paid for that product; false for any other.</summary>
		public bool Consume(string receipt, int productID)
		{
			lock (paid)
			{
				int product;
				if (string.IsNullOrEmpty(receipt) || !paid.TryGetValue(receipt, out product) || product != productID) return false;
				paid.Remove(receipt);
				return true;
			}
		}
	}
}
