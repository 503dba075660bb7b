/// <summary>
/// The wingman picker; openSelectFromType is where it was opened from.
/// </summary>
public class PopupSelectWingman : SelectDeviceHandler
{
    public static OpenSelectFromType openSelectFromType;
}
