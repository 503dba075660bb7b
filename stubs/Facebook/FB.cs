// Stand-in for the Facebook SDK: purchases are only recorded; the player is never logged in.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public static class FB
    {
        public static readonly List<string> purchases = new List<string>();

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            purchases.Add(logPurchase + " " + currency);
        }
    }
}
