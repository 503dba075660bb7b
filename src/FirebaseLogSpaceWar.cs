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
}
