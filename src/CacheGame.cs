using UnityEngine;

/// <summary>
/// The player's saved progress and daily counters, kept in PlayerPrefs.
/// </summary>
public static class CacheGame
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
    public static void SetNumGemGetToday(int value) { PlayerPrefs.SetInt("NumGemGetToday", value); }
    public static void SetNumCardGetToday(int value) { PlayerPrefs.SetInt("NumCardGetToday", value); }
    public static int GetNumUseVideoEndGameOneDay() { return PlayerPrefs.GetInt("NumUseVideoEndGameOneDay", 0); }
    public static void SetNumUseVideoEndGameOneDay(int value) { PlayerPrefs.SetInt("NumUseVideoEndGameOneDay", value); }
    public static int GetIndexRandomVideoEndGameFirst() { return PlayerPrefs.GetInt("IndexRandomVideoEndGameFirst", 1); }
    public static void SetIndexRandomVideoEndGameFirst(int value) { PlayerPrefs.SetInt("IndexRandomVideoEndGameFirst", value); }
    public static void SetTotalPlayEndless(int value) { PlayerPrefs.SetInt("TotalPlayEndless", value); }

    // Saved settings and counters of play: the ship's speed setting, the selected aircraft, and the
    // progress of achievements and daily quests by name.
    public static float GetSpeedPlayer() { return PlayerPrefs.GetFloat("SpeedPlayer", 0.5f); }

    public static AircraftTypeEnum GetSpaceShipUserSelected() { return (AircraftTypeEnum)PlayerPrefs.GetInt("SpaceShipUserSelected", (int)AircraftTypeEnum.BataFD); }

    public static int GetNumberAchievementAchieved(string achievement) { return PlayerPrefs.GetInt("NumberAchievementAchieved_" + achievement, 0); }
    public static void SetNumberAchievementAchieved(string achievement, int value) { PlayerPrefs.SetInt("NumberAchievementAchieved_" + achievement, value); }

    public static int GetNumberDailyQuestAchieved(string quest) { return PlayerPrefs.GetInt("NumberDailyQuestAchieved_" + quest, 0); }
    public static void SetNumberDailyQuestAchieved(string quest, int value) { PlayerPrefs.SetInt("NumberDailyQuestAchieved_" + quest, value); }

    // The hangar's saved values: each aircraft's rank (C until it is raised).
    public static Rank GetSpaceShipRank(AircraftTypeEnum aircraftType) { return (Rank)PlayerPrefs.GetInt("SpaceShipRank_" + aircraftType, (int)Rank.C); }

    // The level being played, the campaign difficulty, the tutorial and first-session flags, and the
    // active-skill items.
    /// <summary>The level being played (or last played); 1 on a first run.</summary>
    public static int GetCurrentLevel() { return PlayerPrefs.GetInt("CurrentLevel", 1); }
    /// <summary>The world of the level being played; 1 on a first run.</summary>
    public static int GetCurrentWorld() { return PlayerPrefs.GetInt("CurrentWorld", 1); }

    /// <summary>"Normal", "Hard" or "Hell"; "Normal" on a first run.</summary>
    public static void SetDifficultCampaign(string difficult) { PlayerPrefs.SetString("DifficultCampaign", difficult); }

    /// <summary>1 once the tutorial is done.</summary>
    public static void SetTutorialGame(int value) { PlayerPrefs.SetInt("TutorialGame", value); }

    /// <summary>1 once the first session's trip back home has happened.</summary>
    public static int GetFirtSessionGame() { return PlayerPrefs.GetInt("FirtSessionGame", 0); }
    public static void SetFirtSessionGame(int value) { PlayerPrefs.SetInt("FirtSessionGame", value); }


    // Saved selections that mail, claim and gift-code rewards change.
    public static void SetSpaceShipUserSelected(int aircraft) { PlayerPrefs.SetInt("SpaceShipUserSelected", aircraft); }
    public static void SetWingManLeftUserSelected(int wingman) { PlayerPrefs.SetInt("WingManLeftUserSelected", wingman); }

    // Saved values of the lucky wheel's daily spins and the endless record.
    /// <summary>Day of the month the daily video spin was last used; -1 before the first.</summary>
    public static int GetDayUseVideoLuckyWheel() { return PlayerPrefs.GetInt("DayUseVideoLuckyWheel", -1); }
    public static void SetDayUseVideoLuckyWheel(int day) { PlayerPrefs.SetInt("DayUseVideoLuckyWheel", day); }
    /// <summary>Day of the month the daily free spin was last used; -1 before the first.</summary>
    public static int GetDayUseFreeLuckyWheel() { return PlayerPrefs.GetInt("DayUseFreeLuckyWheel", -1); }
    public static void SetDayUseFreeLuckyWheel(int day) { PlayerPrefs.SetInt("DayUseFreeLuckyWheel", day); }

    /// <summary>The highest wave reached in endless mode.</summary>
    public static int GetMaxWavesEndlessReached() { return PlayerPrefs.GetInt("MaxWavesEndlessReached", 0); }

    // Saved purchases and what they unlock, kept in PlayerPrefs.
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
