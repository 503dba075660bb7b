using OSNet;

namespace Mp.Pvp
{
    /// <summary>
    /// Tells the game server of a paid purchase, with the store's receipt data.
    /// </summary>
    public class CSLogIAP
    {
        public string productName;
        public string price;
        public string currency;
        public string where;
        public int vipPoint;
        public string productID;
        public string transactionID;
        public string packageName;
        public string purchaseToken;
        public string purchaseDate;

        public void Send(bool showLoading)
        {
            NetManager.Instance.Send(this, showLoading);
        }
    }

    /// <summary>
    /// Sends the game server the player's data that the server shows to others.
    /// </summary>
    public class CSUpdatePlayer
    {
        public int maxLevel;
        public int vipPoint;
        public bool premiumPack;

        public void Send(bool showLoading)
        {
            NetManager.Instance.Send(this, showLoading);
        }
    }
}
