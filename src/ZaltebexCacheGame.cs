using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Saved tickets and cards, kept in PlayerPrefs. The source and id arguments name where a change
/// came from, for the logs.
/// </summary>
public static class ZaltebexCacheGame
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

    // Levels unlocked with stars, the rating prompt, the premium pack flag and the wingman cards.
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

    // Saved lucky-wheel state and the event resources.
    public static void RemoveSpinTickets(int amount) { PlayerPrefs.SetInt("SpinTickets", GetSpinTickets() - amount); }

    public static bool IsAlreadyShowTutorialLuckyWheel() { return PlayerPrefs.GetInt("AlreadyShowTutorialLuckyWheel", 0) == 1; }
    public static void SetAlreadyShowTutorialLuckyWheel() { PlayerPrefs.SetInt("AlreadyShowTutorialLuckyWheel", 1); }

    /// <summary>When the free spin was last used (its countdown starts there).</summary>
    public static void SetCoundownFreeTime(DateTime time) { PlayerPrefs.SetString("CoundownFreeTime", time.ToBinary().ToString()); }
    /// <summary>When the video spin was last used (its countdown starts there).</summary>
    public static void SetCoundownVideoTime(DateTime time) { PlayerPrefs.SetString("CoundownVideoTime", time.ToBinary().ToString()); }

    /// <summary>The event resource (candy) the player holds now.</summary>
    public static int GetEventResources(string eventName) { return PlayerPrefs.GetInt("EventResources_" + eventName, 0); }
    /// <summary>All of the event resource gained so far; spending does not lower it.</summary>
    public static int GetEventAccumulatedResources(string eventName) { return PlayerPrefs.GetInt("EventAccumulatedResources_" + eventName, 0); }

    /// <summary>Adds to (or, with a negative amount, takes from) the held resource; a gain also counts toward the accumulated total.</summary>
    public static void AddEventResources(string eventName, int amount)
    {
        PlayerPrefs.SetInt("EventResources_" + eventName, GetEventResources(eventName) + amount);
        if (amount > 0)
        {
            PlayerPrefs.SetInt("EventAccumulatedResources_" + eventName, GetEventAccumulatedResources(eventName) + amount);
        }
    }

    public static bool IsAlreadyClaimAccumulatedOfEvent(string eventName, int index) { return PlayerPrefs.GetInt("AlreadyClaimAccumulatedOfEvent_" + eventName + "_" + index, 0) == 1; }
    public static void SetAlreadyClaimAccumulatedOfEvent(string eventName, int index) { PlayerPrefs.SetInt("AlreadyClaimAccumulatedOfEvent_" + eventName + "_" + index, 1); }

    public static int GetExchangeUsedTimesOfEvent(string eventName, int index) { return PlayerPrefs.GetInt("ExchangeUsedTimesOfEvent_" + eventName + "_" + index, 0); }
    public static void SetExchangeUsedTimesOfEvent(string eventName, int index, int times) { PlayerPrefs.SetInt("ExchangeUsedTimesOfEvent_" + eventName + "_" + index, times); }

    // Saved unlocks of the packs: the weapon of the VIP pack and the weekly premium pack.
    public static void SetAlreadyUnlockWeapon() { PlayerPrefs.SetInt("AlreadyUnlockWeapon", 1); }

    /// <summary>True while the premium pack bought this week is running.</summary>
    public static bool IsAlreadyPurchasePremiumPack() { return PlayerPrefs.GetInt("AlreadyPurchasePremiumPack", 0) == 1; }
    public static void SetAlreadyPurchasePremiumPack(bool value) { PlayerPrefs.SetInt("AlreadyPurchasePremiumPack", value ? 1 : 0); }

    /// <summary>When the premium pack runs out (the phone's time); both read and write "PremiumPackExpiredTime".</summary>
    public static void SetPremiumPackExpiredTime(DateTime time)
    {
        PlayerPrefs.SetString("PremiumPackExpiredTime", time.Ticks.ToString(CultureInfo.InvariantCulture));
    }
    public static DateTime GetPremiumPackTimeExpiredTime()
    {
        long ticks;
        return long.TryParse(PlayerPrefs.GetString("PremiumPackExpiredTime", "0"), NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks) ? new DateTime(ticks) : DateTime.MinValue;
    }
}
