/// <summary>
/// Which tournament list a ranking request (7105) is for: the open ones or the closed ones.
/// </summary>
public enum TournamentStateType
{
	OPENED,
	CLOSED,
}
