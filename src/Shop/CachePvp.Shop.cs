using System.Collections.Generic;
using Mp.Pvp;

/// <summary>
/// What the game server says about the shop: the order of the packs (1-based pack numbers, slot by
/// slot), the packs doubled on the first purchase, the x2 of every pack (1: on), and the player's
/// VIP points.
/// </summary>
public partial class CachePvp
{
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
