/// <summary>
/// Constants shared across the game.
/// </summary>
public static class RF2Global
{
	/// <summary>
	/// Map modes as GameData.mapMode holds them (SelectMapControl_New.eModeName: 0 normal, 1 EX).
	/// </summary>
	public static class GAME_MODE
	{
		public const int BATTLE = 1;
	}
}
