/// <summary>
/// Values of GlobalData.DeviceModel: 0 iPhone (and the default), 1 other iOS devices, 2 Android,
/// 3 iPad.
/// </summary>
public static class DEVICE_MODEL
{
	public const int DEVICE_5X = 2;
}
