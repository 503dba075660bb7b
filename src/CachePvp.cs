using System;
using Mp.Pvp;
using OSNet;
using System.Collections.Generic;

/// <summary>
/// Values the game server sends. While no server is reached, dateTime is the phone's time.
/// </summary>
public class CachePvp
{
    public static DateTime dateTime = DateTime.Now;
    public static long timeFromServer;
    public static int FirstTabIndex;

    // The PvP values the extra-modes menu reads: the player's rank and win rate (from the player's
    // account), and whether the 300-gold video offer was shown.
    public static int Ranking { get { return MyInfo.ranking; } }
    public static bool isShowPopupVideo;

    /// <summary>The share of PvP games won, as "n%".</summary>
    public static string GetWinrateText()
    {
        return MyInfo.GetWinrateText();
    }

    // Reports of finished levels and of the rating to the game server.
    /// <summary>Sends the level's end: level, result (1 = won), play time, difficulty (0 to 2) and stars ("1,1,0").</summary>
    public void LogEndLevel(int level, int result, float timePlay, int difficult, string stars)
    {
        NetManager.Instance.Send(new CSLogEndLevel(level, result, timePlay, difficult, stars), false);
    }

    /// <summary>Sends the stars the player rated the game with.</summary>
    public void LogStarRateToServer(int star)
    {
        NetManager.Instance.Send(new CSRateStar(star), false);
    }

    // The player's account as the game server gave it at login, the mailbox it sent last, and the
    // PvP ranks.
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

    // The PvP rules FireBaseRemote sets from the remote config, and whether that fetch has ended.
    public static int RequireLevelPlayPvp = 6;
    public static int CanPlayPvp = 1;
    public static int RequireLevelPlayerInfo = 5;
    /// <summary>True once the remote config has been fetched, or could not be.</summary>
    public static bool isFetchFirebase;

    // What the game server says about the shop: the order of the packs (1-based pack numbers, slot by
    // slot), the packs doubled on the first purchase, the x2 of every pack (1: on), and the player's
    // VIP points.
    public static List<int> listOrdersGold = new List<int>();
    public static List<int> listOrdersGem = new List<int>();
    public static List<int> listPromotionsGold = new List<int>();
    public static List<int> listPromotionsGem = new List<int>();
    public static int serverX2PurchaseGold;
    public static int serverX2PurchaseGem;
    public static int myVipPoint;

    private static CachePvp instance;
    public static CachePvp Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CachePvp();
            }
            return instance;
        }
    }

    /// <summary>Tells the game server of a paid purchase and the VIP points it gives.</summary>
    public void LogIAPToServer(string productName, string price, string currency, string where, int vipPoint,
        string productID, string transactionID, string packageName, string purchaseToken, string purchaseDate)
    {
        new CSLogIAP
        {
            productName = productName,
            price = price,
            currency = currency,
            where = where,
            vipPoint = vipPoint,
            productID = productID,
            transactionID = transactionID,
            packageName = packageName,
            purchaseToken = purchaseToken,
            purchaseDate = purchaseDate,
        }.Send(false);
    }
}
