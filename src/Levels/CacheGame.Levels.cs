using UnityEngine;

/// <summary>
/// The level being played, the campaign difficulty, the tutorial and first-session flags, and the
/// active-skill items.
/// </summary>
public static partial class CacheGame
{
    /// <summary>The level being played (or last played); 1 on a first run.</summary>
    public static int GetCurrentLevel() { return PlayerPrefs.GetInt("CurrentLevel", 1); }
    /// <summary>The world of the level being played; 1 on a first run.</summary>
    public static int GetCurrentWorld() { return PlayerPrefs.GetInt("CurrentWorld", 1); }

    /// <summary>"Normal", "Hard" or "Hell"; "Normal" on a first run.</summary>
    public static void SetDifficultCampaign(string difficult) { PlayerPrefs.SetString("DifficultCampaign", difficult); }

    /// <summary>1 once the tutorial is done.</summary>
    public static void SetTutorialGame(int value) { PlayerPrefs.SetInt("TutorialGame", value); }

    /// <summary>1 once the first session's trip back home has happened.</summary>
    public static int GetFirtSessionGame() { return PlayerPrefs.GetInt("FirtSessionGame", 0); }
    public static void SetFirtSessionGame(int value) { PlayerPrefs.SetInt("FirtSessionGame", value); }

}
