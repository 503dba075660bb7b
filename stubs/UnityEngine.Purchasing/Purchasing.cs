// Stand-in for Unity Purchasing: a store product and its receipt, and the Google Play receipt.
using System;

namespace UnityEngine.Purchasing
{
    public class Product
    {
        /// <summary>The store's receipt (Unity IAP's JSON) of the last paid purchase; null while unpaid.</summary>
        public string receipt;
    }
}

namespace UnityEngine.Purchasing.Security
{

    public class GooglePlayReceipt
    {
        public string productID { get; private set; }
        public string transactionID { get; private set; }
        public string packageName { get; private set; }
        public string purchaseToken { get; private set; }
        public DateTime purchaseDate { get; private set; }

        public GooglePlayReceipt(string productID, string transactionID, string packageName, string purchaseToken, DateTime purchaseTime)
        {
            this.productID = productID;
            this.transactionID = transactionID;
            this.packageName = packageName;
            this.purchaseToken = purchaseToken;
            this.purchaseDate = purchaseTime;
        }
    }
}
