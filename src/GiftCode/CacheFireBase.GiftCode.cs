/// <summary>The gift-code service's link, set from the remote config.</summary>
public static partial class CacheFireBase
{
    public static string GetUrlGiftCode = "http://backend.game.example:8686/game-backend";
}
