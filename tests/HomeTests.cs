/*
 * Starts the game at Home with TestGame and checks what Home does on opening and on input. It
 * covers the popup hold that lifts after a delay, the once-a-day reset and rewards, popups opened
 * by saved flags, the back key, the Play loading screen, home buttons and toasts. Setup that must
 * be in place before Home starts goes in the callback passed to TestGame.Start; time then moves
 * through PlayerLoop, and presses come from Input.Press or from TestGame.Tap by method name.
 * GameContext flags are static and outlive scenes, and several tests check that Home clears the
 * flag it acted on.
 */
using System;
using System.Reflection;
using DorleNoGame.Tools;
using GameServerStandIn;
using SkyGameKit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HomeTests
{
    [Fact]
    public void StartLoadsHomeAndUnblocksPopupsAfterTheDelay()
    {
        TestGame.Start();
        HomeScene home = TestGame.Find<HomeScene>();
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        // On opening, the normal extra button shows, not the Halloween one, and popups and the
        // daily login button are held back.
        Assert.True(home.btnNormalExtra.activeSelf);
        Assert.False(home.btnHalloweenExtra.activeSelf);
        Assert.False(GameContext.readyClickShowPopup);
        Assert.False(home.dailyLoginBtn.GetComponent<ButtonTopRightHome>().canShow);
        // By 0.7 s the hold is lifted.
        PlayerLoop.Run(0.7f);
        Assert.True(GameContext.readyClickShowPopup);
        TestGame.NoErrors();

        // An event that ends on the last day of November.
        CacheFireBase.GetDayFinishEvent = 30;
        // Home is reloaded with 30 in place and given 0.1 s to start before the value is set to 4.
        SceneManager.LoadScene("Home");
        PlayerLoop.Run(0.1f);
        CacheFireBase.GetDayFinishEvent = 4;
        Assert.True(TestGame.Find<HomeScene>().btnNormalExtra.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void DailyResetRunsOncePerDayAndGrantsTheInfinityPackGoldAndTheAccountsVipBonus()
    {
        TestGame.Start(() =>
        {
            // Saved before Home starts: an infinity pack, 7 gems got today, and a server account
            // V1 with vip 1 that the saved PvpCode points to.
            CacheGame.SetBuyInfinityPack(1);
            CacheGame.SetNumGemGetToday(7);
            Scenes.gameServer = new GameServer("{ 'players': [ { 'code': 'V1', 'vip': 1 } ] }");
            PlayerPrefs.SetString("PvpCode", "V1");
        });
        // The reset has already run on start: today's gem count is back to 0, and today is saved
        // as the last day opened.
        Assert.Equal(0, PlayerPrefs.GetInt("NumGemGetToday"));
        Assert.Equal(CachePvp.dateTime.Day, CacheGame.GetLastDayOpenGame());
        // Within 1 s come 1000 gold, one life, one power-up and one spin ticket, with the gold and
        // the VIP ticket named in a single toast.
        PlayerLoop.Run(1f);
        Assert.Equal(1000, CacheGame.GetTotalCoin());
        Assert.Equal(new[] { 1, 1, 1 }, new[] { CacheGame.GetTotalItemLife(), CacheGame.GetTotalItemPowerUp(), ZaltebexCacheGame.GetSpinTickets() });
        Assert.Contains(TestGame.Toasts(), t => t.Contains("+ 1000 gold") && t.Contains("vip_daily_rewards : +1 lucky wheel ticket"));
        Assert.Equal("1000", TestGame.Find<PanelCoinGem>().lCoin.text);

        // On the same day, a second Home load leaves the gem count at 7 and the gold at 1000, so
        // neither the reset nor the rewards repeat.
        CacheGame.SetNumGemGetToday(7);
        SceneManager.LoadScene("Home");
        PlayerLoop.Run(1.5f);
        Assert.Equal(7, PlayerPrefs.GetInt("NumGemGetToday"));
        Assert.Equal(1000, CacheGame.GetTotalCoin());
    }

    [Fact]
    public void DailyLoginOpensByItselfOnceTheMaxLevelIsAboveTwo()
    {
        // A max Normal level of 3 is above two, so the daily login opens by itself within 0.2 s.
        TestGame.Start(() => CacheGame.SetMaxLevel("Normal", 3));
        HomeScene home = TestGame.Find<HomeScene>();
        Assert.False(home.popupDailyLoginObj.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(home.popupDailyLoginObj.activeSelf);
        Assert.True(home.dailyLoginBtn.GetComponent<ButtonTopRightHome>().canShow);
    }

    [Fact]
    public void PendingEndlessRequestOpensLevelSelectInstead()
    {
        TestGame.Start(() =>
        {
            // With an endless request pending, Home opens level select instead of the daily login
            // and sets the flag back to NotShow.
            CacheGame.SetMaxLevel("Normal", 3);
            GameContext.typeLoadPopupSelectEndless = GameContext.TypeLoadPopupSelectEndless.Show;
        });
        PlayerLoop.Run(0.3f);
        Assert.True(Singleton<PopupManagerDortalor>.Instance.IsActiveSelectLevelPopup());
        Assert.False(TestGame.Find<HomeScene>().popupDailyLoginObj.activeSelf);
        Assert.Equal(GameContext.TypeLoadPopupSelectEndless.NotShow, GameContext.typeLoadPopupSelectEndless);
    }

    [Fact]
    public void TryModeReturnOpensTheAircraftPickerFromHome()
    {
        TestGame.Start(() =>
        {
            // A return from try mode to Home's aircraft popup opens the picker at once, as if from
            // Home, and clears the scene flag.
            GameContext.typeOpenSceneFromTry = GameContext.TypeOpenSceneFromTry.Home;
            GameContext.typeOpenPopupFromTry = GameContext.TypeOpenPopupFromTry.Aircraft;
        });
        Assert.True(Singleton<PopupManagerDortalor>.Instance.IsActiveSelectAircraftPopup());
        Assert.Equal(SelectDeviceHandler.OpenSelectFromType.FromHome, PopupSelectAircraft.openSelectFromType);
        Assert.Equal(GameContext.TypeOpenSceneFromTry.NotShow, GameContext.typeOpenSceneFromTry);
    }

    [Fact]
    public void BackKeyClosesOnePopupPerPressThenAsksToExit()
    {
        TestGame.Start();
        // At 1 s, past the popup hold.
        PlayerLoop.Run(1f);
        PopupManagerDortalor popups = Singleton<PopupManagerDortalor>.Instance;
        popups.ShowShopPopup();
        popups.ShowSettingPopup();
        // The first press closes the shop, which was opened first, and leaves the settings open.
        Input.Press(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.False(popups.IsActiveShopPopup());
        Assert.True(popups.IsActiveSettingPopup());
        // A press right after another is ignored; 0.4 s later the next press works.
        Input.Press(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.True(popups.IsActiveSettingPopup());
        PlayerLoop.Run(0.4f);
        Input.Press(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.False(popups.IsActiveSettingPopup());
        PlayerLoop.Run(0.4f);
        // With no popup left, Back asks to exit; No closes that popup, and Yes sets
        // Application.quitRequested.
        Input.Press(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.True(popups.IsActiveExitGamePopup());
        TestGame.Tap("ExitPopup.ButtonNo");
        Assert.False(popups.IsActiveExitGamePopup());
        popups.ShowExitGamePopup();
        TestGame.Tap("ExitPopup.ButtonYes");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PlayShowsTheLoadingPercentThenLoadsLevelSelect()
    {
        TestGame.Start();
        TestGame.Tap("HomeButton.ButtonPlay");
        LoadingSceneManager loading = LoadingSceneManager.Instance;
        // The label shows a percent while loading; at most 10 frames are stepped for it to reach
        // 100%.
        Assert.EndsWith("%", loading.GetComponentInChildren<UILabel>(false).text);
        for (int i = 0; i < 10 && loading.GetComponentInChildren<UILabel>(false).text != "100%"; i++) PlayerLoop.Step();
        Assert.Equal("100%", loading.GetComponentInChildren<UILabel>(false).text);
        PlayerLoop.Run(0.1f);
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);

        // Without its percent label the loading still ends in the scene.
        typeof(LoadingSceneManager).GetField("percentText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(LoadingSceneManager.Instance, null);
        // Even with the private percentText field set to null on the live instance, the same load
        // tap reaches Home within 0.5 s.
        TestGame.Tap("LoadingSceneManager.LoadSceneMainUI", "Home");
        PlayerLoop.Run(0.5f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HomeButtonsOpenTheirPopupsOnceReady()
    {
        TestGame.Start(() => CacheGame.SetMaxLevel("Normal", 3));
        PopupManagerDortalor popups = Singleton<PopupManagerDortalor>.Instance;
        // Before the popup hold lifts, the shop tap does nothing; after 1 s it opens the shop on
        // its upgrade panel.
        TestGame.Tap("HomeButton.ButtonShop");
        Assert.False(popups.IsActiveShopPopup());
        PlayerLoop.Run(1f);
        TestGame.Tap("HomeButton.ButtonShop");
        Assert.True(popups.IsActiveShopPopup());
        Assert.True(TestGame.Find<PopupShop>().panelUpgrade.activeSelf);
        TestGame.Tap("HomeButton.OnClickButtonExtra");
        Assert.True(TestGame.Find<HomeScene>().popupExtra.activeSelf);
        TestGame.Tap("HomeButton.ButtonSetup");
        Assert.True(popups.IsActiveSettingPopup());
        TestGame.Tap("HomeButton.Button_ShowVip");
        Assert.True(PersistentSingleton<PopupManager>.Instance.IsVipPopupActive());
    }

    [Fact]
    public void TestButtonsChangeSavedData()
    {
        TestGame.Start();
        // These debug buttons write straight to saved data: 1000 gold with 500 gems, cards, all 63
        // Normal levels, and then a full clear.
        TestGame.Tap("HomeButton.Get1000Gold");
        Assert.Equal(1000, CacheGame.GetTotalCoin());
        Assert.Equal(500, CacheGame.GetTotalGem());
        Assert.Equal("500", TestGame.Find<PanelCoinGem>().lGem.text);
        TestGame.Tap("HomeButton.Button_AddCard_Test");
        Assert.Equal(10, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.BataFD));
        Assert.Equal(5, ZaltebexCacheGame.GetSpaceShipGeneralCards());
        TestGame.Tap("HomeButton.ButtonUnlockTotalLevel");
        Assert.Equal(63, CacheGame.GetMaxLevel("Normal"));
        TestGame.Tap("HomeButton.ButtonClearData");
        Assert.Equal(0, CacheGame.GetTotalCoin());
        // SaleGem shows a notify popup, and the item button fills the reward popup, whose second
        // line reads Gem x11.
        TestGame.Tap("HomeButton.SaleGem");
        Assert.True(PersistentSingleton<PopupManager>.Instance.IsNotifyPopupActive());
        TestGame.Tap("HomeButton.TestPopupShowItem");
        Assert.Equal("Gem x11", TestGame.Find<PopupItemReward>().lItems[1].text);
    }

    [Fact]
    public void ToastTakesItselfAwayAfterItsTime()
    {
        TestGame.Start();
        // The toast's time is 1 s, so it is gone by 1.1 s.
        Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast("hello", true, 1f);
        Assert.Equal(new[] { "hello" }, TestGame.Toasts());
        PlayerLoop.Run(1.1f);
        Assert.Empty(TestGame.Toasts());
    }
}
