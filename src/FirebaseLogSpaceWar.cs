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
}
