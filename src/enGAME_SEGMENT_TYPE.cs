/// <summary>
/// Segment values handed straight to RF2UI_Popup_Control.ShowSellFish(int state); the harbour
/// segment is its first (create) phase.
/// </summary>
public static class enGAME_SEGMENT_TYPE
{
	public const int GST_HARBOR = 0;
}
