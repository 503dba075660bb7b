using Firebase.Analytics;

public static partial class FirebaseLogSpaceWar
{
    /// <summary>An event of the game that is not a button click, by its name.</summary>
    public static void LogOtherEvent(string eventName)
    {
        FirebaseAnalytics.LogEvent(eventName);
    }
}
