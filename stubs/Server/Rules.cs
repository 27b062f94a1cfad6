// Stand-in for the game's server: its own rules (energy, experience), which the client does not hold.
using System;

namespace GameServerStandIn
{
	public static class Rules
	{
		public const int MaxEnergy = 50;
		public const int EnergyChargeSeconds = 300;
		public const int HelpCount = 30;
		public const int SyncData = 6;
		public const int GameVersion = 112;

		/// <summary>Energy a cast costs, by the client's fishing type (4000's energy_list).</summary>
		public static readonly int[] CastEnergy = { 1, 2, 2, 3 };

		public static int NextExp(int level) { return 100 * level; }

		/// <summary>The fight's paid items (5008): a revive and a power-up.</summary>
		public const int Revive = 1000903;
		public const int PowerUp = 1000914;

		/// <summary>A lost lure is bought back for this share of its bucks price.</summary>
		public const int LureRecoverPercent = 50;

		/// <summary>Friendship points a brag about a catch earns.</summary>
		public const int BragPoints = 10;

		/// <summary>Energy regained since energyTime, one point per charge period, up to the maximum.</summary>
		public static void Recharge(Account a, long now)
		{
			if (a.energyTime == 0 || a.energy >= MaxEnergy) { a.energyTime = now; return; }
			long periods = (now - a.energyTime) / (EnergyChargeSeconds * 1000L);
			if (periods <= 0) return;
			a.energy = (int)Math.Min(MaxEnergy, a.energy + periods);
			a.energyTime = a.energy >= MaxEnergy ? now : a.energyTime + periods * EnergyChargeSeconds * 1000L;
		}

		/// <summary>Adds experience, raising the level while it passes the next level's need.</summary>
		public static void AddExp(Account a, int exp)
		{
			a.userExp += exp;
			a.totalExp += exp;
			while (a.userExp >= NextExp(a.userLv))
			{
				a.userExp -= NextExp(a.userLv);
				a.userLv++;
			}
		}
	}
}
