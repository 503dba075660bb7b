using System;
using System.Globalization;
using UnityEngine;

/// <summary>Saved wingman cards and the premium pack, which mail, claim and gift-code rewards change.</summary>
public static partial class ZaltebexCacheGame
{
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

    public static void SetAlreadyPurchasePremiumPack(bool value) { PlayerPrefs.SetInt("AlreadyPurchasePremiumPack", value ? 1 : 0); }
    /// <summary>When the premium pack runs out (the phone's time), kept as ticks.</summary>
    public static void SetPremiumPackExpiredTime(DateTime time)
    {
        PlayerPrefs.SetString("PremiumPackExpiredTime", time.Ticks.ToString(CultureInfo.InvariantCulture));
    }
}
