using Mp.Pvp;

/// <summary>Helpers for the values the game server packs.</summary>
public static class PvpUtil
{
    /// <summary>
    /// Unpacks a player's level value: six bytes from the lowest, level and stars of Normal, Hard
    /// and Hell in turn.
    /// </summary>
    public static int[] LevelValueDecode(long levelValue)
    {
        int[] values = new int[6];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = (int)((levelValue >> (8 * i)) & 0xFF);
        }
        return values;
    }

    // Helpers of the game-server client.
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
