/// <summary>
/// Remote-config values, set by FireBaseRemote after a fetch; each starts at the default that
/// FireBaseRemote gives the remote config.
/// </summary>
public static partial class CacheFireBase
{
    public static int GetDayFinishEvent = 4;
    public static int GetLevelUnlockOfferWall = 100;
    public static int GetVersionUnlockOfferWall = 100;
}
