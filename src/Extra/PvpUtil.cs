using OSNet;

/// <summary>
/// Helpers for the game server: SendUpdatePlayer sends the player's saved progress.
/// </summary>
public static class PvpUtil
{
    public static void SendUpdatePlayer()
    {
        NetManager.Instance.Send(new CSUpdatePlayer(), false);
    }
}

/// <summary>The player's coins, gems and spin tickets, as the game server keeps them.</summary>
public class CSUpdatePlayer
{
    public int coin = CacheGame.GetTotalCoin();
    public int gem = CacheGame.GetTotalGem();
    public int spinTickets = ZaltebexCacheGame.GetSpinTickets();
}
