using Firebase.Analytics;

/// <summary>
/// Analytics events of the game.
/// </summary>
public static partial class FirebaseLogSpaceWar
{
    public static void LogClickButton(string button)
    {
        FirebaseAnalytics.LogEvent("click_button", new Parameter("button", button));
    }

    /// <summary>A paid purchase and the VIP points it gave.</summary>
    public static void LogInappPurchase(string productName, int vipPoint)
    {
        FirebaseAnalytics.LogEvent("inapp_purchase", new Parameter("product", productName), new Parameter("vip_point", vipPoint));
    }
}
