using UnityEngine;

/// <summary>
/// Saved tickets and cards, kept in PlayerPrefs. The source and id arguments name where a change
/// came from, for the logs.
/// </summary>
public static partial class ZaltebexCacheGame
{
    public static int GetSpinTickets() { return PlayerPrefs.GetInt("SpinTickets", 0); }
    public static void AddSpinTickets(int amount) { PlayerPrefs.SetInt("SpinTickets", GetSpinTickets() + amount); }

    public static int GetSpaceShipCards(AircraftTypeEnum type) { return PlayerPrefs.GetInt("SpaceShipCards_" + (int)type, 0); }
    public static void SetSpaceShipCards(AircraftTypeEnum type, int amount, string why, string where, string id)
    {
        PlayerPrefs.SetInt("SpaceShipCards_" + (int)type, amount);
    }

    public static int GetSpaceShipGeneralCards() { return PlayerPrefs.GetInt("SpaceShipGeneralCards", 0); }
    public static void SetSpaceShipGeneralCards(int amount, string why, string where)
    {
        PlayerPrefs.SetInt("SpaceShipGeneralCards", amount);
    }
}
