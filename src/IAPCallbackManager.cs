/*
 * Handles in-app purchase results and turns each successful Google Play purchase into game-side
 * effects. Purchase events are subscribed only after the purchasing SDK reports successful
 * initialization, and receipts are ignored until a 5-second real-time wait has passed. BuyProduct
 * drops taps during that wait and for 0.5 seconds after each purchase request. A completed
 * purchase with a receipt, outside InitScene, marks in-app use, raises OnPurchaseSuccessed and
 * tracks the sale. It then adds VIP points and logs to the server and Firebase only if the product
 * name is in the points table.
 */
using System.Collections;
using System.Collections.Generic;
using EasyMobile;
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.Purchasing.Security;
using UnityEngine.SceneManagement;

/// <summary>
/// Handle purchase event (success,failure)
/// </summary>
public class IAPCallbackManager : PersistentSingleton<IAPCallbackManager>
{
    public event System.Action<string> OnPurchaseSuccessed;

    bool isReadyReadReceipt = false;
    bool isClickBtnPurchase = false;

    int vipPointTrack = 0; // vip point to track purchase

    /// <summary>
    /// Maps product names to VIP points. Example: "inapp_vippack" adds 40 to CachePvp.myVipPoint.
    /// Names missing here still raise OnPurchaseSuccessed but earn no points and send no server or
    /// Firebase log.
    /// </summary>
    Dictionary<string, int> GetPointByProductName = new Dictionary<string, int>
    {
        { "inapp_gold_1usd" , 1 },
        { "inapp_2usd" , 2 },
        { "inapp_gold_5usd" , 5 },
        { "inapp_10usd" , 10 },
        { "inapp_20usd" , 20 },
        { "inapp_gold_50usd" , 50 },
        { "inapp_100usd" , 100 },
        { "inapp_starterpack_v2" , 1 },
        { "inapp_starterpack_v3" , 2 },
        { "inapp_premiumpack" , 10 },
        { "inapp_premiumpack_sale2" , 10 },
        { "inapp_vippack_beforesale" , 60 },
        { "inapp_vippack" , 40 },
        { "inapp_vippack_sale_lv3" , 20 },
        { "inapp_vippack_sale_lv2" , 20 },
        { "inapp_luckywheel" , 2 },
        { "inapp_gem_1usd" , 1 },
        { "inapp_gem_5usd" , 5 },
        { "inapp_gem_10usd" , 10 },
        { "inapp_gem_20usd" , 20 },
        { "inapp_gem_50usd" , 50 },
        { "inapp_gem_100usd" , 100 },
        { "inapp_gold_infinitypack_new" , 10 },
    };
    // Start
    void Start()
    {
        // Purchase handlers are attached only once initialization succeeds, so no purchase event
        // is handled before that.
        InAppPurchasing.InitializeSucceeded += OnIAPInitSuccessed;
    }

    #region "init succeeded event"
    void OnIAPInitSuccessed()
    {
        InAppPurchasing.PurchaseCompleted += PurchaseCompletedHandler;
        InAppPurchasing.PurchaseFailed += PurchaseFailedHandler;
        // The coroutine is started by name, so renaming WaitForReadyReadReceipt without updating
        // this string stops it from starting, and isReadyReadReceipt then stays false.
        StartCoroutine("WaitForReadyReadReceipt");
    }

    //Đợi sdk restore giao dịch trước đó, khi SDK trả về giao dịch mới
    //-> Mới bắt đầu nhận sự kiện purchase 
    IEnumerator WaitForReadyReadReceipt()
    {
        yield return new WaitForSecondsRealtime(5f);
        isReadyReadReceipt = true;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Both guards return silently: taps within 0.5 s of the previous request, or before the 5 s
    /// wait after initialization, send no purchase request.
    /// </summary>
    public void BuyProduct(string productName)
    {
        if (isClickBtnPurchase)
            return; // dont spam buy button

        if (!isReadyReadReceipt)
            return; // dont let the button work

        // StartCoroutine runs the iterator up to its first yield at once, so isClickBtnPurchase is
        // already true when Purchase is called below.
        coWaitForClickBtnPurchase = WaitForClickBtnPurchase();
        StartCoroutine(coWaitForClickBtnPurchase);

        InAppPurchasing.Purchase(productName);
    }

    // Wait
    IEnumerator coWaitForClickBtnPurchase = null;
    IEnumerator WaitForClickBtnPurchase()
    {
        isClickBtnPurchase = true;
        yield return new WaitForSecondsRealtime(0.5f);
        isClickBtnPurchase = false;
    }
    #endregion

    #region "purchase event"
    void PurchaseFailedHandler(IAPProduct product)
    {
        Debug.Log("Purchase failed! -- " + product.Id);
    }

    void PurchaseCompletedHandler(IAPProduct product)
    {
        if (product != null && product.Name != null)
        {
            ReadGooglePlayReceipt(product.Name);
        }
    }
    #endregion
    void ReadGooglePlayReceipt(string productName)
    {
        var googlePlayReceipt = InAppPurchasing.GetGooglePlayReceipt(productName);
        if (googlePlayReceipt != null)
        {
            Debug.Log(isReadyReadReceipt + " * " + SceneManager.GetActiveScene().name);
            if (isReadyReadReceipt)
            {
                // Purchases completing while InitScene is active are skipped entirely: no event,
                // no tracking and no points, even with a valid receipt.
                if (SceneManager.GetActiveScene().name != "InitScene")
                {
                    CacheGame.SetUsedInapp(1);
                    // event
                    if (OnPurchaseSuccessed != null)
                        OnPurchaseSuccessed(productName);

                    DortalorUtils.TrackAppflyerPurchase(productName);

                    // Save target to server
                    if (GetPointByProductName.ContainsKey(productName))
                    {
                        //quy đổi tiền ra điểm: 1 điểm = 1 resval
                        vipPointTrack = GetPointByProductName[productName];
                        // Points accumulate in CachePvp.myVipPoint. vipPointTrack keeps only the
                        // most recent purchase's value, which is then passed to both log calls
                        // below.
                        CachePvp.myVipPoint += vipPointTrack;
                        Debug.Log("Vip Point Purchase Add:" + vipPointTrack);

                        // The Google Play receipt fields are forwarded with the price and currency
                        // so the server log can identify the transaction.
                        CachePvp.Instance.LogIAPToServer(productName,
                            DortalorUtils.GetLocalizedPrice(productName).ToString(),
                            DortalorUtils.GetCurrencyCode(productName),
                            "where",
                             vipPointTrack,
                             // Add 22-5 cho client backend
                             googlePlayReceipt.productID,
                             googlePlayReceipt.transactionID,
                             googlePlayReceipt.packageName,
                             googlePlayReceipt.purchaseToken,
                             googlePlayReceipt.purchaseDate.ToString());
                        // log firebase purchase
                        FirebaseLogSpaceWar.LogInappPurchase(productName,vipPointTrack);
                    }
                }
            }
        }
    }
}
