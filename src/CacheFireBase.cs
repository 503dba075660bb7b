/// <summary>
/// Remote-config values, set by FireBaseRemote after a fetch; each starts at the default that
/// FireBaseRemote gives the remote config.
/// </summary>
public static class CacheFireBase
{
    public static int GetDayFinishEvent = 4;
    public static int GetLevelUnlockOfferWall = 100;
    public static int GetVersionUnlockOfferWall = 100;

    // The other remote-config values FireBaseRemote sets after a fetch; each starts at the default
    // that FireBaseRemote gives the remote config.
    public static string GetListSeverPvp = "http://203.0.113.20:9988/game-server/";
    public static string GetUrlTxtDdos = "https://storage.googleapis.com/data.game.example/server.txt";
    public static string GetUrlGiftCode = "http://backend.game.example:8686/game-backend";
    public static string GetUrlAssetBundle = "https://storage.googleapis.com/data.game.example/";
    public static int GetTimeShowVipPack = 0;
    public static int GetTimeCownDownShowAds = 60;
    public static int GetRationShowAds = 101;
    public static int GetMaxGemDropOneDay = 20;
    public static int GetMaxCardDropOneDay = 10;
    public static int GetNumLevelAdd_When_GetPowerUp = 3;
    public static string GetType3LevelFirst = "c";
    public static string GetTypeTestLevelBoss = "a";
    public static int GetTypeBuyGold = 1;
}
