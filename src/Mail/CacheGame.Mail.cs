using UnityEngine;

/// <summary>Saved values that mail, claim and gift-code rewards change.</summary>
public static partial class CacheGame
{
    public static void SetUsedInapp(int value) { PlayerPrefs.SetInt("UsedInapp", value); }
    public static int GetTotalItemActiveSkill() { return PlayerPrefs.GetInt("TotalItemActiveSkill", 0); }
    public static void SetTotalItemActiveSkill(int value) { PlayerPrefs.SetInt("TotalItemActiveSkill", value); }
    /// <summary>1 once the aircraft with the number (from 1) is unlocked.</summary>
    public static void SetSpaceShipIsUnlocked(int aircraft, int value) { PlayerPrefs.SetInt("SpaceShipIsUnlocked_" + aircraft, value); }
    public static void SetSpaceShipUserSelected(int aircraft) { PlayerPrefs.SetInt("SpaceShipUserSelected", aircraft); }
    /// <summary>1 once the wingman with the number (from 1) is unlocked.</summary>
    public static void SetWingManIsUnlocked(int wingman, int value) { PlayerPrefs.SetInt("WingManIsUnlocked_" + wingman, value); }
    public static void SetWingManLeftUserSelected(int wingman) { PlayerPrefs.SetInt("WingManLeftUserSelected", wingman); }
}
