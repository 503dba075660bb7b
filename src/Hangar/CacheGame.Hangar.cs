using UnityEngine;

/// <summary>
/// The hangar's saved values: each aircraft's rank (C until it is raised).
/// </summary>
public static partial class CacheGame
{
    public static Rank GetSpaceShipRank(AircraftTypeEnum aircraftType) { return (Rank)PlayerPrefs.GetInt("SpaceShipRank_" + aircraftType, (int)Rank.C); }
}
