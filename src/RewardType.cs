/// <summary>
/// Boundaries of the mail reward ids: rods 100-199, lines 200-299, lures 300-399, then the other
/// items; GOTCHA_1/GOTCHA_2 are the mailed normal and special draws (GotchaUI.OpenResultByMail).
/// </summary>
public enum RewardType
{
	ITEM = 100,
	LINE = 200,
	LURE = 300,
	RODSKIN = 400,
	GOTCHA_1 = 1000,
	GOTCHA_2 = 1001
}
