// Stand-in for EasyMobile's in-app purchasing: the store answers unpaid; it knows the products it is given and holds no receipt.
using System.Collections.Generic;
using UnityEngine.Purchasing;

namespace EasyMobile
{
    public class ProductLocalizedData
    {
        public decimal localizedPrice;
        public string isoCurrencyCode;
    }

    public static class InAppPurchasing
    {
        /// <summary>The store's products by name with their price data; empty until given some.</summary>
        public static readonly Dictionary<string, ProductLocalizedData> products = new Dictionary<string, ProductLocalizedData>();

        public static Product GetProduct(string productName)
        {
            return products.ContainsKey(productName) ? new Product { definitionId = productName } : null;
        }

        public static ProductLocalizedData GetProductLocalizedData(string productName)
        {
            ProductLocalizedData data;
            return products.TryGetValue(productName, out data) ? data : null;
        }
    }
}
