// Stand-in for the AppsFlyer SDK: events and receipt validations are only recorded.
using System.Collections.Generic;

namespace AppsFlyerConnector
{
    public static class AppsFlyer
    {
        public static readonly List<string> events = new List<string>();
        /// <summary>The receipts sent for validation (their JSON), recorded only.</summary>
        public static readonly List<string> validatedReceipts = new List<string>();

        public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
        {
            events.Add(eventName);
        }

        public static void validateReceipt(string publicKey, string purchaseData, string signature, string price, string currency, Dictionary<string, string> additionalParameters)
        {
            validatedReceipts.Add(purchaseData);
        }
    }
}
