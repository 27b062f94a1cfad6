// Stand-in for the game's server: which answer each request code gets.
namespace GameServerStandIn
{
	public sealed partial class StandInServer
	{
		/// <summary>The answers of one part of the game (fishing, shop, ...): true when it knows the code.</summary>
		delegate bool Area(int code, Request r, Account a, out Reply reply);

		/// <summary>The parts' answers: every method named Answer<Part> (one file per part).</summary>
		readonly System.Collections.Generic.List<Area> areas = new System.Collections.Generic.List<Area>();

		Reply Dispatch(int code, Request r, Account a)
		{
			switch (code)
			{
				case 2050: case 2010: case 2020: return ServerCheck(code, r);
				case 7100: return TournamentList();
				case 4023: return CheckSocialAccount(r);
				case 4021: return CheckAccount(r);
				case 4022: return GameLogin(r);
				case 2001: return new Reply(1, D("version", 1, "WordList", new object[0]));
			}
			if (a == null) return new Reply(0);
			switch (code)
			{
				case 5017: return MapList(a);
				case 4013: return HelpList(a);
				case 4014: return HelpDone(a, r);
				case 2040: return NoticeList();
				case 6002: return FishRecords(a);
				case 5002: return GearList(a);
				case 5003: return Equip(a, r);
				case 4009: return ShopVersion();
				case 4008: return ShopPrices();
				case 4000: return EnergySync(a);
				case 7303: return ChampionTop();
				case 2090: return NowPlayMission(a);
				case 2070: return MessageCount(a);
			}
			Reply reply;
			foreach (Area area in areas)
				if (area(code, r, a, out reply)) return reply;
			System.Console.Error.WriteLine("[stand-in server] no answer for code " + code);
			return new Reply(0);
		}
	}
}
