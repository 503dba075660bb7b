// Stand-in for EasyMobile In-App Purchasing over the Google Play store: purchases answer unpaid (failed, no receipt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

namespace EasyMobile
{
    /// <summary>A product of the catalogue: Name is the game's name for it, Id the store's.</summary>
    public class IAPProduct
    {
        public string Name;
        public string Id;
        internal decimal price;
        internal string currency;
    }

    /// <summary>What the store answers for a product: its price in the player's currency.</summary>
    public class ProductLocalizedData
    {
        public decimal localizedPrice;
        public string localizedPriceString;
        public string isoCurrencyCode;
    }

    public static class InAppPurchasing
    {
        public static event Action InitializeSucceeded;
        public static event Action<IAPProduct> PurchaseCompleted;
        public static event Action<IAPProduct> PurchaseFailed;

        static readonly Dictionary<string, IAPProduct> catalogue = new Dictionary<string, IAPProduct>();
        static readonly Dictionary<string, Product> products = new Dictionary<string, Product>();
        static readonly Dictionary<string, GooglePlayReceipt> receipts = new Dictionary<string, GooglePlayReceipt>();
        static bool initialized;
        static bool nextPurchasePaid;
        static int orders;

        static InAppPurchasing()
        {
            PlayerLoop.OnReset += () =>
            {
                InitializeSucceeded = null;
                PurchaseCompleted = null;
                PurchaseFailed = null;
                catalogue.Clear();
                products.Clear();
                receipts.Clear();
                initialized = false;
                nextPurchasePaid = false;
            };
        }

        /// <summary>
        /// Connects to the store with the game's product catalogue (Data/IAPProducts.json beside the
        /// game, as EasyMobile's settings hold it); the store answers on the next frame.
        /// </summary>
        public static void InitializePurchasing()
        {
            if (initialized) return;
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "IAPProducts.json")));
            catalogue.Clear();
            foreach (JObject p in data["products"])
            {
                IAPProduct product = new IAPProduct { Name = (string)p["name"], Id = (string)p["id"], price = (decimal)p["price"], currency = (string)data["currency"] };
                catalogue[product.Name] = product;
                products[product.Name] = new Product();
            }
            PlayerLoop.After(0f, true, () =>
            {
                initialized = true;
                InitializeSucceeded?.Invoke();
            });
        }

        /// <summary>Stand-in only, for tests: the next purchase is paid and the store sends its receipt.</summary>
        public static void PayNextPurchase()
        {
            nextPurchasePaid = true;
        }

        /// <summary>Asks the store to buy the product; it answers on the next frame, unpaid unless a test paid it.</summary>
        public static void Purchase(string productName)
        {
            IAPProduct product;
            catalogue.TryGetValue(productName ?? string.Empty, out product);
            bool paid = initialized && product != null && nextPurchasePaid;
            if (paid) nextPurchasePaid = false;
            IAPProduct answer = product ?? new IAPProduct { Name = productName, Id = productName };
            PlayerLoop.After(0f, true, () =>
            {
                if (!paid)
                {
                    PurchaseFailed?.Invoke(answer);
                    return;
                }
                orders++;
                GooglePlayReceipt receipt = new GooglePlayReceipt(product.Id, "GPA.0000-" + orders.ToString("0000"), Application.identifier,
                    "token-" + product.Id + "-" + orders, DateTime.UtcNow);
                receipts[productName] = receipt;
                JObject json = new JObject
                {
                    ["orderId"] = receipt.transactionID,
                    ["packageName"] = receipt.packageName,
                    ["productId"] = receipt.productID,
                    ["purchaseTime"] = new DateTimeOffset(receipt.purchaseDate).ToUnixTimeMilliseconds(),
                    ["purchaseState"] = 0,
                    ["purchaseToken"] = receipt.purchaseToken,
                };
                JObject payload = new JObject { ["json"] = json.ToString(Newtonsoft.Json.Formatting.None), ["signature"] = string.Empty };
                products[productName].receipt = new JObject
                {
                    ["Store"] = "GooglePlay",
                    ["TransactionID"] = receipt.transactionID,
                    ["Payload"] = payload.ToString(Newtonsoft.Json.Formatting.None),
                }.ToString(Newtonsoft.Json.Formatting.None);
                PurchaseCompleted?.Invoke(product);
            });
        }

        /// <summary>The Google Play receipt of the product's last paid purchase, else null.</summary>
        public static GooglePlayReceipt GetGooglePlayReceipt(string productName)
        {
            GooglePlayReceipt receipt;
            return receipts.TryGetValue(productName, out receipt) ? receipt : null;
        }

        public static Product GetProduct(string productName)
        {
            Product product;
            return initialized && products.TryGetValue(productName, out product) ? product : null;
        }

        /// <summary>The store's price of the product, once the store has answered; else null.</summary>
        public static ProductLocalizedData GetProductLocalizedData(string productName)
        {
            IAPProduct product;
            if (!initialized || productName == null || !catalogue.TryGetValue(productName, out product)) return null;
            return new ProductLocalizedData
            {
                localizedPrice = product.price,
                localizedPriceString = product.price.ToString("C", CultureInfo.GetCultureInfo("en-US")),
                isoCurrencyCode = product.currency,
            };
        }
    }

    /// <summary>EasyMobile's runtime object: it starts In-App Purchasing when the game starts.</summary>
    public class EM_Manager : MonoBehaviour
    {
        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            InAppPurchasing.InitializePurchasing();
        }
    }
}
