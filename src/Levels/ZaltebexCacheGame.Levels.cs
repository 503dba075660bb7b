using UnityEngine;

/// <summary>
/// Levels unlocked with stars, the rating prompt, the premium pack flag and the wingman cards.
/// </summary>
public static partial class ZaltebexCacheGame
{
    /// <summary>True once the level was unlocked with stars in that difficulty.</summary>
    public static bool IsAlreadyUnlockLevel(int level, string difficult) { return PlayerPrefs.GetInt("AlreadyUnlockLevel_" + difficult + "_" + level, 0) == 1; }
    public static void SetAlreadyUnlockLevel(int level, string difficult) { PlayerPrefs.SetInt("AlreadyUnlockLevel_" + difficult + "_" + level, 1); }


    /// <summary>True once the player has rated the game.</summary>
    public static bool IsAlreadyRate() { return PlayerPrefs.GetInt("AlreadyRate", 0) == 1; }
    public static void SetAlreadyRate() { PlayerPrefs.SetInt("AlreadyRate", 1); }

    /// <summary>Day of the month the rating prompt was last shown; -1 before it ever was.</summary>
    public static int GetLastDayRate() { return PlayerPrefs.GetInt("LastDayRate", -1); }
    public static void SetLastDayRate() { PlayerPrefs.SetInt("LastDayRate", System.DateTime.Now.Day); }

    /// <summary>On how many days the rating prompt was shown.</summary>
    public static int GetDayCountRate() { return PlayerPrefs.GetInt("DayCountRate", 0); }
    public static void SetDayCountRate(int value) { PlayerPrefs.SetInt("DayCountRate", value); }

    public static int GetWingmanCards(WingmanTypeEnum type) { return PlayerPrefs.GetInt("WingmanCards_" + (int)type, 0); }
    public static void SetWingmanCards(WingmanTypeEnum type, int amount, string why, string where, string id)
    {
        PlayerPrefs.SetInt("WingmanCards_" + (int)type, amount);
    }

    public static int GetWingmanGeneralCards() { return PlayerPrefs.GetInt("WingmanGeneralCards", 0); }
    public static void SetWingmanGeneralCards(int amount, string why, string where)
    {
        PlayerPrefs.SetInt("WingmanGeneralCards", amount);
    }
}
