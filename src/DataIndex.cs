/// <summary>
/// High-score slots of Support.GetHighScore/UpdateHighScore: slot 0 is the player's total, map
/// slots are mapIndex + 1.
/// </summary>
public enum DataIndex
{
	PLAYER_HIGH_SCORE = 0,
}
