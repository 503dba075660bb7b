using UnityEngine;

/// <summary>
/// Saved values of the lucky wheel's daily spins and the endless record.
/// </summary>
public static partial class CacheGame
{
    /// <summary>Day of the month the daily video spin was last used; -1 before the first.</summary>
    public static int GetDayUseVideoLuckyWheel() { return PlayerPrefs.GetInt("DayUseVideoLuckyWheel", -1); }
    public static void SetDayUseVideoLuckyWheel(int day) { PlayerPrefs.SetInt("DayUseVideoLuckyWheel", day); }
    /// <summary>Day of the month the daily free spin was last used; -1 before the first.</summary>
    public static int GetDayUseFreeLuckyWheel() { return PlayerPrefs.GetInt("DayUseFreeLuckyWheel", -1); }
    public static void SetDayUseFreeLuckyWheel(int day) { PlayerPrefs.SetInt("DayUseFreeLuckyWheel", day); }

    /// <summary>The highest wave reached in endless mode.</summary>
    public static int GetMaxWavesEndlessReached() { return PlayerPrefs.GetInt("MaxWavesEndlessReached", 0); }
}
