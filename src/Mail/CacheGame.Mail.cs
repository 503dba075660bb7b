using UnityEngine;

/// <summary>Saved selections that mail, claim and gift-code rewards change.</summary>
public static partial class CacheGame
{
    public static void SetSpaceShipUserSelected(int aircraft) { PlayerPrefs.SetInt("SpaceShipUserSelected", aircraft); }
    public static void SetWingManLeftUserSelected(int wingman) { PlayerPrefs.SetInt("WingManLeftUserSelected", wingman); }
}
