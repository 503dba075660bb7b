using UnityEngine;

/// <summary>
/// Saved purchases and what they unlock, kept in PlayerPrefs.
/// </summary>
public static partial class CacheGame
{
    /// <summary>1 once the player has paid for anything in the store.</summary>
    public static void SetUsedInapp(int value) { PlayerPrefs.SetInt("UsedInapp", value); }
    public static int GetPurchasedStarterPack() { return PlayerPrefs.GetInt("PurchasedStarterPack", 0); }
    public static void SetPurchasedStarterPack(int value) { PlayerPrefs.SetInt("PurchasedStarterPack", value); }
    public static int GetPurchasedVIPPack() { return PlayerPrefs.GetInt("PurchasedVIPPack", 0); }
    public static void SetPurchasedVIPPack(int value) { PlayerPrefs.SetInt("PurchasedVIPPack", value); }
    public static void SetNumberWatchAdsToGetPack(int value) { PlayerPrefs.SetInt("NumberWatchAdsToGetPack", value); }

    /// <summary>1 when the ship (numbered from 1) is unlocked; the first ship, selected from the start, is.</summary>
    public static int GetSpaceShipIsUnlocked(int ship) { return PlayerPrefs.GetInt("SpaceShipIsUnlocked_" + ship, ship == 1 ? 1 : 0); }
    public static void SetSpaceShipIsUnlocked(int ship, int value) { PlayerPrefs.SetInt("SpaceShipIsUnlocked_" + ship, value); }
    public static void SetWingManIsUnlocked(int wingman, int value) { PlayerPrefs.SetInt("WingManIsUnlocked_" + wingman, value); }
    public static int GetTotalItemActiveSkill() { return PlayerPrefs.GetInt("TotalItemActiveSkill", 0); }
    public static void SetTotalItemActiveSkill(int value) { PlayerPrefs.SetInt("TotalItemActiveSkill", value); }

    /// <summary>The campaign's difficulty: "Normal", "Hard" or "Hell".</summary>
    public static string GetDifficultCampaign() { return PlayerPrefs.GetString("DifficultCampaign", "Normal"); }
}
