using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Saved unlocks of the packs: the weapon of the VIP pack and the weekly premium pack.
/// </summary>
public static partial class ZaltebexCacheGame
{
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
