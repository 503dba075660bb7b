using Mp.Pvp;

/// <summary>
/// Helpers of the game-server client.
/// </summary>
public static partial class PvpUtil
{
    /// <summary>Sends the player's current data to the game server.</summary>
    public static void SendUpdatePlayer()
    {
        new CSUpdatePlayer
        {
            maxLevel = CacheGame.GetMaxLevel3Difficult(),
            vipPoint = CachePvp.myVipPoint,
            premiumPack = ZaltebexCacheGame.IsAlreadyPurchasePremiumPack(),
        }.Send(false);
    }
}
