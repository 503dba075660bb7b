using System;
using UnityEngine;

/// <summary>
/// Saved lucky-wheel state and the event resources.
/// </summary>
public static partial class ZaltebexCacheGame
{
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
}
