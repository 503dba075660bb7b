using UnityEngine;

/// <summary>
/// Saved settings and counters of play: the ship's speed setting, the selected aircraft, and the
/// progress of achievements and daily quests by name.
/// </summary>
public static partial class CacheGame
{
    public static float GetSpeedPlayer() { return PlayerPrefs.GetFloat("SpeedPlayer", 0.5f); }

    public static AircraftTypeEnum GetSpaceShipUserSelected() { return (AircraftTypeEnum)PlayerPrefs.GetInt("SpaceShipUserSelected", (int)AircraftTypeEnum.BataFD); }

    public static int GetNumberAchievementAchieved(string achievement) { return PlayerPrefs.GetInt("NumberAchievementAchieved_" + achievement, 0); }
    public static void SetNumberAchievementAchieved(string achievement, int value) { PlayerPrefs.SetInt("NumberAchievementAchieved_" + achievement, value); }

    public static int GetNumberDailyQuestAchieved(string quest) { return PlayerPrefs.GetInt("NumberDailyQuestAchieved_" + quest, 0); }
    public static void SetNumberDailyQuestAchieved(string quest, int value) { PlayerPrefs.SetInt("NumberDailyQuestAchieved_" + quest, value); }
}
