/*
 * Reports in-app purchases and ad views to Facebook and AppsFlyer, taking price and currency from
 * the store's localized product data, and turns saved game state into small integers. Price and
 * currency lookups fall back to 0 and "USD" when a SKU has no localized data. For receipt
 * validation, the receipt string is parsed in three layers: GooglePurchase, then its Payload
 * string as PayloadData, then that payload's json string as JsonData.
 */
using AppsFlyerConnector;
using EasyMobile;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public static class DortalorUtils {
    static string packagename = "invaders.os.galaxy.space.shooter.attack.classic";
    public static string ad_type_video = "VIDEO";
    public static string ad_type_inter = "FULLSCREEN";
    private static string publicKey="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    /// <summary>
    /// The single event parameter is keyed by the packagename value, with the SKU as its value.
    /// </summary>
    public static void TrackFacebookPurchase(string package_sku) {
        var parameters = new Dictionary<string, object>();
        parameters [packagename] = package_sku;
        FB.LogPurchase(DortalorUtils.GetLocalizedPrice (package_sku),DortalorUtils.GetCurrencyCode (package_sku), parameters);
    }
    public static void TrackAppflyerAds(string ad_type) {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_type", ad_type);
        eventValue.Add("af_CurrencyCode", DortalorUtils.GetCurrencyCode (ad_type));
        AppsFlyer.trackRichEvent ("af_ad_watched", eventValue);
    }
    /// <summary>
    /// Validation is sent only when the product exists and has a receipt.
    /// </summary>
    public static void TrackAppflyerPurchase(string sku) {
        Debug.LogError("sku: " + sku);
        Product product = InAppPurchasing.GetProduct (sku);
        if (product != null) {
            string receipt = product.receipt;
            Debug.LogError("receipt: " + receipt);
            if (receipt!=null) {
                // The json and signature taken here are the inner payload fields, not the whole
                // receipt.
                GooglePurchase googleReceipt = GooglePurchase.FromJson (receipt);
                string ReceiptJson = googleReceipt.PayloadData.json;
                string Signature = googleReceipt.PayloadData.signature;
                Debug.LogError("googleReceipt: " + googleReceipt);
                Debug.LogError("ReceiptJson: " + ReceiptJson);
                Debug.LogError("Signature: " + Signature);
                AppsFlyer.validateReceipt(publicKey,ReceiptJson,Signature,DortalorUtils.GetLocalizedPrice(sku).ToString(),DortalorUtils.GetCurrencyCode(sku),null);
            }
        }
    }

	/// <summary>
	/// The event name is the SKU itself, so each product is reported as its own event.
	/// </summary>
	public static void TrackAppflyerPurchaseOld(string sku) {
        var eventValue = new Dictionary<string, string>();
		eventValue.Add("af_revenue",DortalorUtils.GetLocalizedPrice(sku).ToString() );
		eventValue.Add("af_content_id", sku);
		eventValue.Add("af_currency",DortalorUtils.GetCurrencyCode(sku));
		AppsFlyer.trackRichEvent (sku, eventValue);
	}
	/// <summary>
	/// Returns 0 when the store has no localized data for the SKU.
	/// </summary>
	public static float GetLocalizedPrice(string sku) {
		if(InAppPurchasing.GetProductLocalizedData(sku)!=null){
			decimal p =InAppPurchasing.GetProductLocalizedData (sku).localizedPrice;
			return ((float)p);
		}
		return 0;
	}
	public static string GetCurrencyCode(string sku) {
		if(InAppPurchasing.GetProductLocalizedData(sku)!=null){
			return InAppPurchasing.GetProductLocalizedData (sku).isoCurrencyCode;
		}else{
			return "USD";
		}
	}

    /// <summary>
    /// Scans ship indexes from 7 down to 1. If ships 1, 2 and 5 are unlocked, it returns 5. If none
    /// is unlocked, it returns 1, and index 0 is never checked.
    /// </summary>
    public static int GetMaxPlaneUnlock()
    {
        for (int i = 7; i > 0; i--)
        {
            if(CacheGame.GetSpaceShipIsUnlocked(i)==1)
            {
                return i;
            }
        }
        return 1;
    }
    /// <summary>
    /// Outside default play mode this is always 0. Otherwise Normal gives 0, Hard 1, Hell 2, and
    /// any other value 0.
    /// </summary>
    public static int ChangeDifficultCampaignToInt() {
        if (GameContext.modeGamePlay!=Constant.MODE_PLAY_DEFAULT) {
            return 0;
        }
		switch (CacheGame.GetDifficultCampaign ()) {
		case "Normal":
			return 0;
		case "Hard":
			return 1;
		case "Hell":
			return 2;
		default:
			return 0;

		}
	}
}
public class JsonData
{

    public string orderId;
    public string packageName;
    public string productId;
    public long purchaseTime;
    public int purchaseState;
    public string purchaseToken;

}

public class PayloadData
{
    public JsonData JsonData;
    public string signature;
    public string json;



    /// <summary>
    /// The json field is itself a JSON string, so a second parse fills JsonData from it.
    /// </summary>
    public static PayloadData FromJson(string json)
    {
        var result = JsonUtility.FromJson<PayloadData>(json);
        result.JsonData = JsonUtility.FromJson<JsonData>(result.json);
        return result;   
    }
}

public class GooglePurchase
{
    public PayloadData PayloadData;
    public string Store;
    public string TransactionID;
    public string Payload;
    /// <summary>
    /// JsonUtility maps fields by name, so these field names must match the receipt's keys.
    /// </summary>
    public static GooglePurchase FromJson(string json)
    {
        var result = JsonUtility.FromJson<GooglePurchase>(json);
        result.PayloadData = global::PayloadData.FromJson(result.Payload);
        return result;
    }
}
