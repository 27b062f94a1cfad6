/// <summary>
/// Mode passed to RF2UI_Control.OnClickGoFishing. 0 (normal) and 1 (expert) are passed as plain
/// numbers by the map screen, so only the tournament value is named.
/// </summary>
public enum GoFishMode
{
	isTournament = 2,
}
