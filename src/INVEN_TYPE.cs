/// <summary>
/// Tabs of the inventory (MyInven.ChangeInvenTab), in the order of its grids and of the shop tabs.
/// </summary>
public enum INVEN_TYPE
{
	ROD = 0,
	LINE = 1,
	LURE = 2,
	REEL = 3
}
