using Firebase.Analytics;

/// <summary>
/// Analytics events of a level.
/// </summary>
public static partial class FirebaseLogSpaceWar
{
    /// <summary>The ship lost a life in the named wave.</summary>
    public static void LogUserDead(string wave)
    {
        FirebaseAnalytics.LogEvent("user_dead", new Parameter("wave", wave));
    }
}
