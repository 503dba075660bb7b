using Firebase.Analytics;

/// <summary>
/// Analytics events of the game.
/// </summary>
public static class FirebaseLogSpaceWar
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

    // Analytics events of a level.
    /// <summary>The ship lost a life in the named wave.</summary>
    public static void LogUserDead(string wave)
    {
        FirebaseAnalytics.LogEvent("user_dead", new Parameter("wave", wave));
    }

    // Analytics events of levels, currency earned and ads.
    public static void LogGoldIn(int amount, string source, string id)
    {
        FirebaseAnalytics.LogEvent("gold_in", new Parameter("amount", amount), new Parameter("source", source), new Parameter("id", id));
    }

    public static void LogGemIn(int amount, string source, string id)
    {
        FirebaseAnalytics.LogEvent("gem_in", new Parameter("amount", amount), new Parameter("source", source), new Parameter("id", id));
    }

    public static void LogLevelComplete()
    {
        FirebaseAnalytics.LogEvent("level_complete", new Parameter("level", CacheGame.GetCurrentLevel()));
    }

    /// <summary>Logged only when level 5 is the one completed.</summary>
    public static void LogLevelCompleteLv5()
    {
        if (CacheGame.GetCurrentLevel() == 5) FirebaseAnalytics.LogEvent("level_complete_lv5");
    }

    /// <summary>Logged only when level 10 is the one completed.</summary>
    public static void LogLevelCompleteLv10()
    {
        if (CacheGame.GetCurrentLevel() == 10) FirebaseAnalytics.LogEvent("level_complete_lv10");
    }

    public static void LogTimePlayLevel(string level, float seconds)
    {
        FirebaseAnalytics.LogEvent("time_play_level", new Parameter("level", level), new Parameter("seconds", (long)seconds));
    }

    public static void LogOtherEvent(string name)
    {
        FirebaseAnalytics.LogEvent(name);
    }
}
