using UnityEngine;

/// <summary>
/// The player's saved progress and daily counters, kept in PlayerPrefs.
/// </summary>
public static partial class CacheGame
{
    public static int GetTotalCoin() { return PlayerPrefs.GetInt("TotalCoin", 0); }
    public static void SetTotalCoin(int value) { PlayerPrefs.SetInt("TotalCoin", value); }
    public static int GetTotalGem() { return PlayerPrefs.GetInt("TotalGem", 0); }
    public static void SetTotalGem(int value) { PlayerPrefs.SetInt("TotalGem", value); }
    public static int GetTotalItemLife() { return PlayerPrefs.GetInt("TotalItemLife", 0); }
    public static void SetTotalItemLife(int value) { PlayerPrefs.SetInt("TotalItemLife", value); }
    public static int GetTotalItemPowerUp() { return PlayerPrefs.GetInt("TotalItemPowerUp", 0); }
    public static void SetTotalItemPowerUp(int value) { PlayerPrefs.SetInt("TotalItemPowerUp", value); }

    /// <summary>Highest level reached in a difficulty ("Normal", "Hard", "Hell"); 1 on a first run.</summary>
    public static int GetMaxLevel(string difficult) { return PlayerPrefs.GetInt("MaxLevel_" + difficult, 1); }
    public static void SetMaxLevel(string difficult, int level) { PlayerPrefs.SetInt("MaxLevel_" + difficult, level); }

    /// <summary>The highest of the three difficulties' max levels.</summary>
    public static int GetMaxLevel3Difficult()
    {
        return Mathf.Max(GetMaxLevel("Normal"), Mathf.Max(GetMaxLevel("Hard"), GetMaxLevel("Hell")));
    }

    /// <summary>Stars earned on a level in a difficulty; the star index is 1 to 3.</summary>
    public static int GetNumStarLevel(int level, int star, string difficult) { return PlayerPrefs.GetInt("NumStarLevel_" + difficult + "_" + level + "_" + star, 0); }
    public static void SetNumStarLevel(int level, int star, int value, string difficult) { PlayerPrefs.SetInt("NumStarLevel_" + difficult + "_" + level + "_" + star, value); }

    public static int GetBuyInfinityPack() { return PlayerPrefs.GetInt("BuyInfinityPack", 0); }
    public static void SetBuyInfinityPack(int value) { PlayerPrefs.SetInt("BuyInfinityPack", value); }

    public static int GetClaimedAllGiftDailyLogin() { return PlayerPrefs.GetInt("ClaimedAllGiftDailyLogin", 0); }
    public static int GetTotalDayLogin() { return PlayerPrefs.GetInt("TotalDayLogin", 1); }
    /// <summary>0: not yet, 1: claimed, 2: ready to claim.</summary>
    public static int GetStatusClaimDailyLogin(int day) { return PlayerPrefs.GetInt("StatusClaimDailyLogin_" + day, 0); }
    public static void SetStatusClaimDailyLogin(int day, int status) { PlayerPrefs.SetInt("StatusClaimDailyLogin_" + day, status); }

    /// <summary>Day of the month the game was last opened; -1 before the first start.</summary>
    public static int GetLastDayOpenGame() { return PlayerPrefs.GetInt("LastDayOpenGame", -1); }
    public static void SetLastDayOpenGame(int day) { PlayerPrefs.SetInt("LastDayOpenGame", day); }

    public static int GetTotalShowX3Coin() { return PlayerPrefs.GetInt("TotalShowX3Coin", 0); }
    public static void SetTotalShowX3Coin(int value) { PlayerPrefs.SetInt("TotalShowX3Coin", value); }
    public static void SetNumUseHourlyRewardOneDay(int value) { PlayerPrefs.SetInt("NumUseHourlyRewardOneDay", value); }
    public static void SetNumShowStarterPackInLose(int value) { PlayerPrefs.SetInt("NumShowStarterPackInLose", value); }
    public static void SetRemainWatchAdsToGetPackToday(int value) { PlayerPrefs.SetInt("RemainWatchAdsToGetPackToday", value); }
    public static int GetNumGemGetToday() { return PlayerPrefs.GetInt("NumGemGetToday", 0); }
    public static void SetNumGemGetToday(int value) { PlayerPrefs.SetInt("NumGemGetToday", value); }
    public static void SetNumCardGetToday(int value) { PlayerPrefs.SetInt("NumCardGetToday", value); }
    public static int GetNumUseVideoEndGameOneDay() { return PlayerPrefs.GetInt("NumUseVideoEndGameOneDay", 0); }
    public static void SetNumUseVideoEndGameOneDay(int value) { PlayerPrefs.SetInt("NumUseVideoEndGameOneDay", value); }
    public static int GetIndexRandomVideoEndGameFirst() { return PlayerPrefs.GetInt("IndexRandomVideoEndGameFirst", 1); }
    public static void SetIndexRandomVideoEndGameFirst(int value) { PlayerPrefs.SetInt("IndexRandomVideoEndGameFirst", value); }
    public static void SetTotalPlayEndless(int value) { PlayerPrefs.SetInt("TotalPlayEndless", value); }
}
