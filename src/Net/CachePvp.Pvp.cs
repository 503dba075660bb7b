using System.Collections.Generic;
using Mp.Pvp;

/// <summary>
/// The player's account as the game server gave it at login, the mailbox it sent last, and the
/// PvP ranks.
/// </summary>
public partial class CachePvp
{
    public static Player MyInfo = new Player();
    public static string Code = string.Empty;
    public static string Name = string.Empty;
    public static string FacebookId = string.Empty;
    /// <summary>The mailbox as the server sent it last, with the changes made since.</summary>
    public static string FalconMailJson = string.Empty;
    /// <summary>The link mail whose url was opened; its rewards come when the game resumes.</summary>
    public static string falconMailId = string.Empty;

    /// <summary>Rank codes to their numbers (MedalRankTitle, sprite PVP_rank_n).</summary>
    public static Dictionary<string, int> dictionaryRank = new Dictionary<string, int>
    {
        { "BRONZE", 1 },
        { "SILVER", 2 },
        { "GOLD", 3 },
        { "PLATINUM", 4 },
        { "DIAMOND", 5 }
    };

    /// <summary>VIP points needed for each VIP level from 1.</summary>
    private static readonly int[] vipLevelPoints = { 1, 10, 30, 60, 100, 200, 400, 700, 1000, 1500 };

    /// <summary>The VIP level of the points: 0 below the first level.</summary>
    public static int GetVipFromVipPoint(int vipPoint)
    {
        int vip = 0;
        while (vip < vipLevelPoints.Length && vipPoint >= vipLevelPoints[vip])
        {
            vip++;
        }
        return vip;
    }
}
