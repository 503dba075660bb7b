/*
 * Drives the campaign screens through the game's own scene loop. Each test starts a game with
 * TestGame.Start and seeds saved progress through CacheGame or a setup callback. It then taps
 * named handlers and advances time with PlayerLoop before checking scene names, saved values and
 * UI labels. Stars and ToLevelSelect prepare the level-select checks. Win starts a game, runs its
 * setup and hands off to Play, which loads the older ship's level, lets a steer callback move the
 * ship, and waits for the level-complete popup. GameContext.modeGamePlay is static, so a test that
 * changes it sets it back.
 */
using System;
using AdNetwork;
using SkyGameKit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelsTests
{
    /// <summary>Three stars on each of the levels from..to of a difficulty.</summary>
    static void Stars(string difficult, int from, int to)
    {
        for (int level = from; level <= to; level++)
            for (int star = 1; star <= 3; star++)
                CacheGame.SetNumStarLevel(level, star, 1, difficult);
    }

    /// <summary>
    /// Half a second of frames after the Play tap lets the scene change finish before the active
    /// scene is checked. Callers read MSLManager.Instance only after this check passes.
    /// </summary>
    static void ToLevelSelect()
    {
        TestGame.Tap("HomeButton.ButtonPlay");
        PlayerLoop.Run(0.5f);
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
    }

    /// <summary>A minute off the enemies' line of fire, then back under them: a long level.</summary>
    static readonly Action LongLevel = () =>
    {
        // The 3.1 seconds let the level start before the first drag. The two drags are equal and
        // opposite, so their net horizontal drag is zero.
        PlayerLoop.Run(3.1f);
        Program.Drag(200, 0);
        PlayerLoop.Run(60f);
        Program.Drag(-200, 0);
    };

    /// <summary>The older ship's level is played to its end (steer runs once it is loaded); returns
    /// the level-complete popup as it opens.</summary>
    static PopupGameComplete Play(Action steer = null)
    {
        // Set on every call because the mode is static and other tests change it; a leftover
        // EndLess would carry into this level.
        GameContext.modeGamePlay = GameContext.ModeGamePlay.Normal;
        TestGame.Tap("LoadingSceneManager.LoadSceneMainUI", "MainOld");
        while (SceneManager.GetActiveScene().name != "MainOld") PlayerLoop.Step();
        steer?.Invoke();
        // The popup is taken while still inactive. Up to 2000 frames are stepped while it stays
        // hidden, and the assert then fails the test if the level has not ended by then.
        PopupGameComplete win = MainScene.Instance.popupGameComplete;
        for (int i = 0; i < 2000 && !win.gameObject.activeSelf; i++) PlayerLoop.Step();
        Assert.True(win.gameObject.activeSelf);
        return win;
    }

    /// <summary>Starts the game, sets the saved data (after Home's daily reset), then a level is won.</summary>
    static PopupGameComplete Win(Action setup = null, Action steer = null)
    {
        // Every call starts a new game, so a second Win in one test, as in the rating test, begins
        // again from TestGame.Start.
        TestGame.Start();
        setup?.Invoke();
        return Play(steer);
    }

    [Fact]
    public void LevelSelectShowsTheStarsOfTheDifficultyAgainstTheGroupRequirement()
    {
        // Normal has max level 3 and four starred levels, 12 stars in all, plus one starred Hard
        // level. The count expects 9, three full levels' worth, against a requirement of 12. It is
        // red because the count is short, and Hard stars are not in the Normal count.
        TestGame.Start(() =>
        {
            CacheGame.SetMaxLevel("Normal", 3);
            Stars("Normal", 1, 4);
            Stars("Hard", 1, 1);
        });
        ToLevelSelect();
        MSLManager stars = MSLManager.Instance;
        // GetComponentInChildren(false) skips inactive objects and returns the first active label,
        // the star count. The second label of the full list holds the requirement.
        Assert.Equal("9", stars.GetComponentInChildren<UILabel>(false).text);
        Assert.Equal("/12", stars.GetComponentsInChildren<UILabel>()[1].text);
        Assert.Equal(Color.red, stars.GetComponentInChildren<UILabel>(false).color);
        TestGame.NoErrors();
    }

    [Fact]
    public void HardOpensAboveLevelSevenHellAboveFourteenElseAToast()
    {
        // Max level 8 is above seven, so Hard opens. It is not above fourteen, so Hell is refused
        // with exactly one toast and the saved difficulty stays Normal.
        TestGame.Start(() =>
        {
            CacheGame.SetMaxLevel("Normal", 8);
            Stars("Hard", 1, 1);
        });
        ToLevelSelect();
        TestGame.Tap("ChangeDifficultCampaign.ButtonHell");
        Assert.Equal("Normal", CacheGame.GetDifficultCampaign());
        Assert.Single(TestGame.Toasts());
        TestGame.Tap("ChangeDifficultCampaign.ButtonHard");
        Assert.Equal("Hard", CacheGame.GetDifficultCampaign());
        Assert.Equal("btn_lv_hard_a", ChangeDifficultCampaign.Instance.sHard.spriteName);
        Assert.Equal("icon_goldstar_ingame", ChangeDifficultCampaign.Instance.sIconStarTop.spriteName);
        // On Hard the count is 3, from the single starred Hard level, and it is red against Hard's
        // requirement.
        Assert.Equal("3", MSLManager.Instance.GetComponentInChildren<UILabel>(false).text);
        Assert.Equal(Color.red, MSLManager.Instance.GetComponentInChildren<UILabel>(false).color);
        TestGame.NoErrors();
    }

    [Fact]
    public void EnoughStarsUnlockALevelAndMoveTheRequirementOn()
    {
        TestGame.Start(() =>
        {
            // Max level 7 with 12 Normal stars shows the total in green, and the locked level 7
            // offers a gold unlock.
            CacheGame.SetMaxLevel("Normal", 7);
            Stars("Normal", 1, 4);
        });
        ToLevelSelect();
        // Kept from before the unlock, so the final color check reads the same label after it
        // refreshes to the new requirement of 27. The 12 stars are then short and the label turns
        // red.
        UILabel total = MSLManager.Instance.GetComponentInChildren<UILabel>(false);
        Assert.Equal(Color.green, total.color);
        TestGame.Tap("LockedLevelButton.OnClick", "7");
        PopupUnlockLevel popup = MSLManager.Instance.PopupUnlockLevel;
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("btn_buy_by_gold", popup.GetComponentInChildren<UISprite>(false).spriteName);
        TestGame.Tap("PopupUnlockLevel.OnClickBtnUnlock");
        Assert.False(popup.gameObject.activeSelf);
        Assert.True(ZaltebexCacheGame.IsAlreadyUnlockLevel(7, "Normal"));
        Assert.Equal("/27", MSLManager.Instance.GetComponentsInChildren<UILabel>()[1].text);
        Assert.Equal(Color.red, total.color);
        TestGame.NoErrors();
    }

    [Fact]
    public void UnlockStaysOffBelowTheRequirement()
    {
        TestGame.Start(() =>
        {
            // Max level 14 with eight starred levels gives 24 stars. The unlock button is disabled
            // and the tap leaves level 14 locked.
            CacheGame.SetMaxLevel("Normal", 14);
            Stars("Normal", 1, 8);
        });
        ToLevelSelect();
        TestGame.Tap("LockedLevelButton.OnClick", "14");
        PopupUnlockLevel popup = MSLManager.Instance.PopupUnlockLevel;
        Assert.False(popup.GetComponentInChildren<UIButton>(false).enabled);
        Assert.Equal("IAP_btn_dollar_d", popup.GetComponentInChildren<UISprite>(false).spriteName);
        Assert.Equal(Color.red, popup.GetComponentsInChildren<UILabel>()[1].color);
        TestGame.Tap("PopupUnlockLevel.OnClickBtnUnlock");
        Assert.False(ZaltebexCacheGame.IsAlreadyUnlockLevel(14, "Normal"));
        TestGame.NoErrors();
    }

    [Fact]
    public void FinishingTheTutorialSavesItThenShowsTheNewPlaneThenLevelSelect()
    {
        TestGame.Start();
        // The tutorial-end scene is loaded directly. One frame after it, TutorialGame already
        // reads 1 before any button is tapped, so the flag is saved when the popup shows, not on
        // confirming.
        SceneManager.Load("FinishTutorial");
        PlayerLoop.Step();
        PopupFinishTutorial popup = TestGame.Find<PopupFinishTutorial>();
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialGame"));
        TestGame.Tap("PopupFinishTutorial.ConfirmNPC");
        Assert.False(popup.panelNPC.activeSelf);
        Assert.True(popup.panelNewPlane.activeSelf);
        TestGame.Tap("PopupFinishTutorial.ConfirmPlane");
        PlayerLoop.Run(0.5f);
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
        TestGame.NoErrors();
    }

    [Fact]
    public void AWonLevelShowsItsKillsCoinsAndScoreSavesProgressGrantsFirstGiftsAndDoublesCoinsByVideo()
    {
        // Under the second wave's coin, which also keeps the ship beside the boss's bullets.
        PopupGameComplete win = Win(steer: () =>
        {
            PlayerLoop.Run(6f);
            Program.Drag(40, 0);
        });
        Assert.Equal(5, MainScene.Instance.numEnemyKilled);
        Assert.Equal(5, MainScene.Instance.totalEnemyCanDie);
        Assert.True(MainScene.Instance.gameFinished);
        // With a precision of 3 the two values are compared after rounding to three decimals. The
        // expected height is -4.6 + 16.8 = 12.2.
        Assert.Equal(-4.6f + 16.8f, TestGame.Find<PlayerController>().transform.position.y, 3);
        // Nine more seconds run before progress and labels are read. Max level moves from 1 to 2,
        // level 1 holds all three stars, and the gold total is 253, the level's 3 plus 250.
        PlayerLoop.Run(9f);
        Assert.Equal(2, CacheGame.GetMaxLevel("Normal"));
        Assert.Equal(3, CacheGame.GetNumStarLevel(1, 1, "Normal") + CacheGame.GetNumStarLevel(1, 2, "Normal") + CacheGame.GetNumStarLevel(1, 3, "Normal"));
        Assert.Equal("icon_bluestar_ingame", win.sStar3.spriteName);
        Assert.Equal("1400", win.lNumScore.text);
        Assert.Equal("3", win.lNumCoin.text);
        Assert.Equal(253, CacheGame.GetTotalCoin());
        Assert.Equal(1, CacheGame.GetTotalItemLife());
        Assert.Equal(2, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.BataFD));
        Assert.Equal("+3 Gold", win.lNumGoldAddBtnVideoAds.text);
        // The video bonus adds 3 more gold (256 in total) and doubles the coin label from 3 to 6.
        // The bonus button is then disabled, so it pays once.
        TestGame.Tap("PopupGameComplete.ButtonVideoAds");
        PlayerLoop.Run(2.5f);
        Assert.Equal(256, CacheGame.GetTotalCoin());
        Assert.Equal("6", win.lNumCoin.text);
        Assert.False(win.btnVideoAdsBox.enabled);
        // Retry leads back to level select with the retry load type recorded and an interstitial
        // placement logged.
        TestGame.Tap("PopupGameComplete.ButtonRetry");
        PlayerLoop.Run(0.5f);
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
        Assert.Equal(GameContext.TypeLoadPopupSelectCampaign.Main_Click_Retry, GameContext.typeLoadPopupSelectCampaign);
        Assert.Contains("btn_Inter_RetryWin", Advertisement.shown);
        TestGame.NoErrors();
    }

    [Fact]
    public void TheVideoBonusTappedBeforeTheCoinCountUpStillPaysIt()
    {
        PopupGameComplete win = Win(steer: () =>
        {
            PlayerLoop.Run(6f);
            Program.Drag(40, 0);
        });
        // Tapped the moment Win returns, with no frames run, so the whole payout must already be
        // in the total.
        TestGame.Tap("PopupGameComplete.ButtonVideoAds");
        // The level's 3 coins, the first clear's 250 and the bonus of 3.
        Assert.Equal(256, CacheGame.GetTotalCoin());
        TestGame.NoErrors();
    }

    [Fact]
    public void AReplayGivesNoGiftsAndALostLifeCostsTheSecondStar()
    {
        // Off the boss's line while it fires, then back under its bullets.
        PopupGameComplete win = Win(() => CacheGame.SetMaxLevel("Normal", 3), () =>
        {
            PlayerLoop.Run(5.8f);
            Program.Drag(200, 0);
            PlayerLoop.Run(2f);
            Program.Drag(-200, 0);
        });
        PlayerLoop.Run(2f);
        // One life lost under the boss's bullets, one taken from the first wave's drop.
        Assert.Equal(3, PanelUITop.Instance.curLife);
        Assert.False(win.panelFirstRewardsLevel.activeSelf);
        Assert.Equal(3, CacheGame.GetMaxLevel("Normal"));
        Assert.Equal(0, CacheGame.GetTotalCoin());
        Assert.Equal(1, CacheGame.GetNumStarLevel(1, 1, "Normal"));
        Assert.Equal(0, CacheGame.GetNumStarLevel(1, 2, "Normal"));
        Assert.Equal(1, CacheGame.GetNumStarLevel(1, 3, "Normal"));
        TestGame.NoErrors();
    }

    [Fact]
    public void NextGoesHomeOnceInTheFirstSessionAndBackGoesHomeOutsideTheCampaign()
    {
        // First win with max level 4: Next leads Home and records the first session as 1. A tenth
        // of a second runs before each tap.
        Win(() => CacheGame.SetMaxLevel("Normal", 4));
        PlayerLoop.Run(0.1f);
        TestGame.Tap("PopupGameComplete.ButtonNextLevel");
        PlayerLoop.Run(0.5f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(1, CacheGame.GetFirtSessionGame());

        // Played without a new TestGame.Start, so the first-session flag set above carries over
        // and Next now goes to level select.
        Play();
        PlayerLoop.Run(0.1f);
        TestGame.Tap("PopupGameComplete.ButtonNextLevel");
        PlayerLoop.Run(0.5f);
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);

        Play();
        // EndLess is set after the level has ended, so Back sees a mode outside the campaign. It
        // is put back to Normal before the assert, so a failing check cannot leave the static mode
        // changed for other tests.
        GameContext.modeGamePlay = GameContext.ModeGamePlay.EndLess;
        PlayerLoop.Run(0.1f);
        TestGame.Tap("PopupGameComplete.BackListLevel");
        PlayerLoop.Run(0.5f);
        GameContext.modeGamePlay = GameContext.ModeGamePlay.Normal;
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        TestGame.NoErrors();
    }

    [Fact]
    public void EndGameVideoShowsTodaysRowGrantsItAllAndCountsAUse()
    {
        // Max level 5, row index 2 of the end-game video rewards, no uses today and the game
        // marked as rated. LongLevel supplies the long level the popup needs, and it is open 6.5
        // seconds after the win.
        Win(() =>
        {
            CacheGame.SetMaxLevel("Normal", 5);
            CacheGame.SetIndexRandomVideoEndGameFirst(2);
            CacheGame.SetNumUseVideoEndGameOneDay(0);
            ZaltebexCacheGame.SetAlreadyRate();
        }, LongLevel);
        PlayerLoop.Run(6.5f);
        PopupEndGameVideo video = TestGame.Find<PopupEndGameVideo>();
        // Row index 2 lists a gem reward first and 400 gold second. One video grants the whole
        // row: gem total 5, gold 400 and 2 power-ups. The reward popup's second line shows the
        // gold, and one use is counted for the day.
        Assert.Equal("icon_daily_quest_gem", video.listItemReward[0].sItem.spriteName);
        Assert.Equal("400", video.listItemReward[1].lValue.text);
        TestGame.Tap("PopupEndGameVideo.ButtonVideoAds");
        Assert.False(video.gameObject.activeSelf);
        Assert.Equal(5, CacheGame.GetTotalGem());
        Assert.Equal(400, CacheGame.GetTotalCoin());
        Assert.Equal(2, CacheGame.GetTotalItemPowerUp());
        Assert.Equal("Gold x400", TestGame.Find<PopupItemReward>().lItems[1].text);
        Assert.Equal(1, CacheGame.GetNumUseVideoEndGameOneDay());
        TestGame.NoErrors();
    }

    [Fact]
    public void EndGameVideoClosesByItselfAfterItsCountdownAndNeedsALongLevel()
    {
        Win(() =>
        {
            CacheGame.SetMaxLevel("Normal", 5);
            CacheGame.SetNumUseVideoEndGameOneDay(0);
            ZaltebexCacheGame.SetAlreadyRate();
        }, LongLevel);
        PlayerLoop.Run(6.5f);
        PopupEndGameVideo video = TestGame.Find<PopupEndGameVideo>();
        // No row index is set here. After 15 more seconds the countdown label reads 0 and the
        // popup has closed by itself, and the day's use count still rises to 1.
        PlayerLoop.Run(15f);
        Assert.False(video.gameObject.activeSelf);
        Assert.Equal("0", video.lTime.text);
        Assert.Equal(1, CacheGame.GetNumUseVideoEndGameOneDay());

        // This level runs without steer, so it is short, and no end-game video popup appears 6.5
        // seconds after it.
        Play();
        PlayerLoop.Run(6.5f);
        Assert.Null(TestGame.Find<PopupEndGameVideo>());
        TestGame.NoErrors();
    }

    [Fact]
    public void RatingBelowFiveThanksThePlayerAndFiveOpensTheStore()
    {
        // A plain win brings the rating popup within 6 seconds. It records today's day of the
        // month and a rate count of 1.
        Win();
        PlayerLoop.Run(6f);
        PopupRate rate = TestGame.Find<PopupRate>();
        Assert.Equal(DateTime.Now.Day, ZaltebexCacheGame.GetLastDayRate());
        Assert.Equal(1, ZaltebexCacheGame.GetDayCountRate());
        // Counting opened URLs before the tap lets the test show that a 1-4 star answer opens
        // none.
        int opened = Application.openedUrls.Count;
        TestGame.Tap("PopupRate.OnClick14Stars");
        Assert.True(ZaltebexCacheGame.IsAlreadyRate());
        Assert.True(rate.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(opened, Application.openedUrls.Count);

        // A second Win starts a new game. There the 5-star answer closes the popup and opens the
        // store page as the last URL.
        Win();
        PlayerLoop.Run(6f);
        TestGame.Tap("PopupRate.OnClick5Stars");
        Assert.True(ZaltebexCacheGame.IsAlreadyRate());
        Assert.Null(TestGame.Find<PopupRate>());
        Assert.Equal("market://details?id=com.example.shooter", Application.openedUrls[Application.openedUrls.Count - 1]);
        TestGame.NoErrors();
    }
}
