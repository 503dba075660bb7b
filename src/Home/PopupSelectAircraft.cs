/// <summary>
/// The aircraft picker; openSelectFromType is where it was opened from.
/// </summary>
public class PopupSelectAircraft : SelectDeviceHandler
{
    public static OpenSelectFromType openSelectFromType;
}
