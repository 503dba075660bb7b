// Stand-in for the Facebook SDK: purchases logged are only recorded.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public static class FB
    {
        public static readonly List<string> loggedPurchases = new List<string>();

        public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters)
        {
            loggedPurchases.Add(logPurchase + " " + currency);
        }
    }
}
