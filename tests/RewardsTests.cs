/*
 * Exercises rewards reached from Home: the lucky wheel, the card box roll, the Extra menu's modes
 * and PvP entry, and the Halloween event's candy shop, exchange and milestone. Wheel tests open
 * the popup through OpenWheel and fix the outcome with OnlySlot, which rewrites PrizeWheel's slot
 * probabilities so one slot is certain. Field reads private serialized fields by reflection, so
 * sprites and labels wired in the scene can be checked. Halloween tests go through OpenHalloween,
 * which starts the game, opens Extra and the event popup and picks a tab.
 */
using System;
using AdNetwork;
using DorleNoGame.Tools;
using EasyMobile;
using I2.MiniGames;
using SkyGameKit;
using UnityEngine;
using Xunit;

public class RewardsTests
{
    /// <summary>Home, with the lucky wheel opened through its button and its slots loaded.</summary>
    static PopupLuckyWheel OpenWheel(Action prepare = null)
    {
        // prepare is passed to TestGame.Start, and a second of frames runs before the wheel's
        // button is tapped.
        TestGame.Start(prepare);
        PlayerLoop.Run(1f);
        TestGame.Tap("PopupLuckyWheel.ShowPopupLuckyWheel");
        return TestGame.Find<PopupLuckyWheel>();
    }

    /// <summary>Only the given slot (1-based) can come up, whatever its rate in LuckyWheelConfig.</summary>
    static void OnlySlot(int slot)
    {
        // OnlySlot(4) sets index 3 to 1 and every other slot to 0. A slot beyond the list's count
        // leaves all at 0.
        PrizeWheel wheel = TestGame.Find<PrizeWheel>();
        for (int i = 0; i < wheel.mRewards.Count; i++)
            wheel.mRewards[i].Probability = i == slot - 1 ? 1f : 0f;
    }

    /// <summary>A serialized field of a component, as the scene wired it.</summary>
    static T Field<T>(object owner, string name)
    {
        // GetField with NonPublic | Instance searches the runtime type, where private fields
        // declared by base classes are not found. An unknown name gives null, so GetValue then
        // throws.
        return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
    }

    static string Sprite(PopupLuckyWheel popup, string field)
    {
        return Field<UISprite>(popup, field).spriteName;
    }

    [Fact]
    public void TicketSpinUsesATicketAndGrantsTheSlotItStopsOn()
    {
        // With two tickets, the spin takes one at once and sets the tutorial flag. Gold arrives
        // only after the 3.1 seconds the wheel is given to stop, and slot 4 pays 1000.
        OpenWheel(() => ZaltebexCacheGame.AddSpinTickets(2));
        OnlySlot(4);
        TestGame.Tap("PopupLuckyWheel.OnclickButtonSpin");
        Assert.Equal(1, ZaltebexCacheGame.GetSpinTickets());
        Assert.True(ZaltebexCacheGame.IsAlreadyShowTutorialLuckyWheel());
        Assert.Equal(0, CacheGame.GetTotalCoin());
        PlayerLoop.Run(3.1f);
        Assert.Equal(1000, CacheGame.GetTotalCoin());
        Assert.Equal("1000", TestGame.Find<PanelCoinGem>().lCoin.text);
        Assert.Contains("You have received 1000 Gold", TestGame.Toasts());
    }

    [Fact]
    public void WithoutTicketsTheWheelDoesNotTurn()
    {
        OpenWheel();
        // With no tickets the tap only toasts. 3.1 seconds later nothing has been taken or paid.
        TestGame.Tap("PopupLuckyWheel.OnclickButtonSpin");
        Assert.Contains("notifi_luckywheel_need_more_ticket", TestGame.Toasts());
        PlayerLoop.Run(3.1f);
        Assert.Equal(0, ZaltebexCacheGame.GetSpinTickets());
        Assert.Equal(0, CacheGame.GetTotalCoin());
    }

    [Fact]
    public void FreeAndVideoSpinsAreOncePerDay()
    {
        PopupLuckyWheel popup = OpenWheel();
        // Slot 2 pays one power-up per spin. The free spin stores today's day from
        // CachePvp.dateTime and greys its button.
        OnlySlot(2);
        TestGame.Tap("PopupLuckyWheel.OnClickButtonFreeSpin");
        Assert.Equal(CachePvp.dateTime.Day, CacheGame.GetDayUseFreeLuckyWheel());
        Assert.Equal("btn_free_d", Sprite(popup, "btnFreeSpinSprite"));
        PlayerLoop.Run(3.1f);
        Assert.Equal(1, CacheGame.GetTotalItemPowerUp());

        Advertisement.shown.Clear();
        // The video spin shows exactly one ad, stores its own day and greys its button.
        TestGame.Tap("PopupLuckyWheel.OnClickButtonVideoSpin");
        Assert.Equal(new[] { "btn_video_LuckyWheel" }, Advertisement.shown);
        Assert.Equal(CachePvp.dateTime.Day, CacheGame.GetDayUseVideoLuckyWheel());
        Assert.Equal("btn_free_d", Sprite(popup, "btnVideoSpinSprite"));
        PlayerLoop.Run(3.1f);
        Assert.Equal(2, CacheGame.GetTotalItemPowerUp());

        // A second free spin on the same day only toasts, and the power-up count stays at 2.
        TestGame.Tap("PopupLuckyWheel.OnClickButtonFreeSpin");
        Assert.Contains("notifi_comeback_tomorrow", TestGame.Toasts());
        PlayerLoop.Run(3.1f);
        Assert.Equal(2, CacheGame.GetTotalItemPowerUp());

        // After closing, moving CachePvp.dateTime a day on and reopening, both buttons are live
        // again. The popup found earlier is the one that reopens.
        TestGame.Tap("PopupLuckyWheel.OnClickButtonBack");
        CachePvp.dateTime = CachePvp.dateTime.AddDays(1);
        TestGame.Tap("PopupLuckyWheel.ShowPopupLuckyWheel");
        Assert.Equal("btn_free", Sprite(popup, "btnFreeSpinSprite"));
        Assert.Equal("btn_video_ads", Sprite(popup, "btnVideoSpinSprite"));
    }

    [Fact]
    public void PremiumPackOwnersSpinTheVideoSpinWithoutAnAd()
    {
        // For a premium pack owner, slot 7 pays one life, no ad is shown and the video button
        // still greys out for the day.
        PopupLuckyWheel popup = OpenWheel(() => ZaltebexCacheGame.SetAlreadyPurchasePremiumPack(true));
        OnlySlot(7);
        Advertisement.shown.Clear();
        TestGame.Tap("PopupLuckyWheel.OnClickButtonVideoSpin");
        PlayerLoop.Run(3.1f);
        Assert.Empty(Advertisement.shown);
        Assert.Equal(1, CacheGame.GetTotalItemLife());
        Assert.Equal("btn_free_d", Sprite(popup, "btnVideoSpinSprite"));
    }

    [Fact]
    public void BuyingTicketsIsUnpaidUntilTheStorePays()
    {
        OpenWheel();
        PlayerLoop.Run(5f);
        // The first purchase, with no payment queued, adds no tickets. After PayNextPurchase the
        // same tap adds 6.
        TestGame.Tap("PopupLuckyWheel.OnClickButtonPurchase");
        PlayerLoop.Run(1f);
        Assert.Equal(0, ZaltebexCacheGame.GetSpinTickets());

        InAppPurchasing.PayNextPurchase();
        TestGame.Tap("PopupLuckyWheel.OnClickButtonPurchase");
        PlayerLoop.Run(1f);
        Assert.Equal(6, ZaltebexCacheGame.GetSpinTickets());
    }

    [Fact]
    public void CardBoxAddsTheCardsOfTheRowTheRollFallsIn()
    {
        TestGame.Start();
        // A roll of 56-80 falls in row 3 of RateCardBoxSheet for BoxCard2: 2 SkyWraith cards, x2 bonus.
        int seed = 0;
        // Tries seeds from 0 until the first Range(1, 101) lands in 56-80; that draw is 1 to 100,
        // since the int overload excludes its maximum. Seeding again with the found seed makes the
        // next draw, made inside GetCardInBoxByRate, that same value.
        for (UnityEngine.Random.InitState(seed); UnityEngine.Random.Range(1, 101) is < 56 or > 80; UnityEngine.Random.InitState(++seed)) { }
        UnityEngine.Random.InitState(seed);
        GetCardInBox.GetCardInBoxByRate("LuckyWheel", "BoxCard2", 2);
        Assert.Equal(4, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.SkyWraith));
        Assert.Equal(0, ZaltebexCacheGame.GetSpaceShipGeneralCards());
        Assert.Equal(GameContext.TypeItemInPopupItemReward.Aircraft2Card, GetCardInBox.typeItemPopupItemReward);
        Assert.Equal(4, GetCardInBox.numItemPopupItemReward);
        Assert.Equal("4 SkyWraith Cards", GetCardInBox.textCardShowToast);
    }

    [Fact]
    public void ExtraMenuOpensEndlessHalloweenAndCoOp()
    {
        // Max level 7 is enough for Endless: it sets the mode, opens level select and closes
        // Extra. Halloween sets Events, and Co-Op, tapped next without reopening Extra, sets CoOp.
        TestGame.Start(() => CacheGame.SetMaxLevel("Normal", 7));
        PlayerLoop.Run(1f);
        HomeScene home = TestGame.Find<HomeScene>();
        PopupManagerDortalor popups = Singleton<PopupManagerDortalor>.Instance;

        TestGame.Tap("HomeButton.OnClickButtonExtra");
        TestGame.Tap("PopupExtra.OnClickBtnEndless");
        Assert.Equal(GameContext.ModeGamePlay.EndLess, GameContext.modeGamePlay);
        Assert.True(popups.IsActiveSelectLevelPopup());
        Assert.False(home.popupExtra.activeSelf);

        TestGame.Tap("HomeButton.OnClickButtonExtra");
        TestGame.Tap("PopupExtra.OnClickBtnHalloween");
        Assert.Equal(GameContext.ModeGamePlay.Events, GameContext.modeGamePlay);
        Assert.True(popups.IsActiveHalloweenPopup());

        TestGame.Tap("PopupExtra.OnClickBtnCoOp");
        Assert.Equal(GameContext.ModeGamePlay.CoOp, GameContext.modeGamePlay);
        Assert.True(TestGame.Find<CoOpModeManager>().coopPopupObj.activeSelf);
        // Put back to Normal because the mode is static and other tests read it.
        GameContext.modeGamePlay = GameContext.ModeGamePlay.Normal;
    }

    [Fact]
    public void EndlessStaysLockedUpToLevelSix()
    {
        // At max level 6 Endless stays locked: the mode stays Normal, Extra stays open and the
        // unlock toast shows. The unlock needs more than level 6.
        TestGame.Start(() => { CacheGame.SetMaxLevel("Normal", 6); GameContext.modeGamePlay = GameContext.ModeGamePlay.Normal; });
        TestGame.Tap("HomeButton.OnClickButtonExtra");
        TestGame.Tap("PopupExtra.OnClickBtnEndless");
        Assert.Equal(GameContext.ModeGamePlay.Normal, GameContext.modeGamePlay);
        Assert.True(TestGame.Find<HomeScene>().popupExtra.activeSelf);
        Assert.Contains("Unlocks at level 6", TestGame.Toasts());
    }

    [Fact]
    public void PvpChecksLevelAndCoinsThenAsksTheServer()
    {
        // The setup turns the PvP video popup flag off and clears the saved code and name. At the
        // starting level the PvP tap only toasts the unlock level.
        TestGame.Start(() => { CachePvp.isShowPopupVideo = false; CachePvp.Code = CachePvp.Name = string.Empty; });
        TestGame.Tap("HomeButton.OnClickButtonExtra");
        TestGame.Tap("PopupExtra.OnClickBtnPvP");
        Assert.Equal(new[] { "Unlocks at level 6" }, TestGame.Toasts());

        CacheGame.SetMaxLevel("Normal", 7);
        // At max level 7 the first tap shows a notice popup, and the next one toasts for more
        // gold.
        TestGame.Tap("PopupExtra.OnClickBtnPvP");
        Assert.True(PersistentSingleton<PopupManager>.Instance.IsNotifyPopupActive());
        TestGame.Tap("PopupExtra.OnClickBtnPvP");
        Assert.Contains("notifi_pvp_more_gold", TestGame.Toasts());

        PlayerLoop.Run(2f);
        // With 100 gold after two seconds, the tap raises no toast and opens registration.
        CacheGame.SetTotalCoin(100);
        TestGame.Tap("PopupExtra.OnClickBtnPvP");
        PlayerLoop.Run(0.2f);
        Assert.Empty(TestGame.Toasts());
        Assert.True(PersistentSingleton<PopupManager>.Instance.IsRegisterPopupActive());
    }

    [Fact]
    public void PvpWithoutNetworkEndsAtTheNetworkToast()
    {
        TestGame.Start(() => CacheGame.SetMaxLevel("Normal", 7));
        // Set after the start and restored in finally, so later tests run online even when an
        // assert here fails.
        Application.internetReachability = NetworkReachability.NotReachable;
        try
        {
            TestGame.Tap("HomeButton.OnClickButtonExtra");
            TestGame.Tap("PopupExtra.OnClickBtnPvP");
            Assert.Equal(new[] { "notifi_network_not_found" }, TestGame.Toasts());
        }
        finally
        {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    [Fact]
    public void CandyBoughtWithGoldOrGemsShowsOnEveryCandyTotal()
    {
        // 1500 gold and 10 gems buy both offers for 15 candy, leaving 500 gold and no gems. The
        // new total shows in the buy popup, the exchange panel and, on the pumpkin tab, the
        // accumulated panel.
        TestGame.Start(() => { CacheGame.SetTotalCoin(1500); CacheGame.SetTotalGem(10); });
        TestGame.Tap("HomeButton.OnClickButtonExtra");
        TestGame.Tap("PopupExtra.OnClickBtnHalloween");
        TestGame.Tap("PopupHalloween.OnClickBtnAdd");
        BuyEventItem[] offers = TestGame.Find<PopupBuyEventItem>().GetComponentsInChildren<BuyEventItem>();

        offers[0].OnClickBtnBuy();
        offers[1].OnClickBtnBuy();
        Assert.Equal(15, ZaltebexCacheGame.GetEventResources("Halloween_2018"));
        Assert.Equal(500, CacheGame.GetTotalCoin());
        Assert.Equal(0, CacheGame.GetTotalGem());
        Assert.Equal("15", Field<UILabel>(TestGame.Find<PopupBuyEventItem>(), "lTotalItem").text);
        Assert.Equal("15", Field<UILabel>(TestGame.Find<PanelExchange>(), "lTotalresources").text);

        TestGame.Tap("PopupHalloween.OnClickBtnPumpkin");
        Assert.Equal("15", Field<UILabel>(TestGame.Find<PanelAccumulated>(), "lAccumulatedresources").text);
        Assert.False(Singleton<PopupManagerDortalor>.Instance.IsActiveQuestOpenIAPPopup());
        // With 500 gold and no gems left, the first offer opens the purchase prompt and the candy
        // stays 15.
        offers[0].OnClickBtnBuy();
        Assert.True(Singleton<PopupManagerDortalor>.Instance.IsActiveQuestOpenIAPPopup());
        Assert.Equal(15, ZaltebexCacheGame.GetEventResources("Halloween_2018"));
    }

    /// <summary>Home with the halloween popup open on the given tab.</summary>
    static T OpenHalloween<T>(string tab, Action prepare) where T : Component
    {
        // tab is the PopupHalloween handler to tap, and T is then found anywhere in the scene
        // after that tap.
        TestGame.Start(prepare);
        TestGame.Tap("HomeButton.OnClickButtonExtra");
        TestGame.Tap("PopupExtra.OnClickBtnHalloween");
        TestGame.Tap("PopupHalloween." + tab);
        return TestGame.Find<T>();
    }

    [Fact]
    public void ExchangeSpendsCandyForTheGiftWithinItsLimit()
    {
        // 25 candy, with 3 exchanges already used on gift 1.
        ElementExchange gold = OpenHalloween<ElementExchange>("OnClickBtnCandy", () =>
        {
            ZaltebexCacheGame.AddEventResources("Halloween_2018", 25);
            ZaltebexCacheGame.SetExchangeUsedTimesOfEvent("Halloween_2018", 1, 3);
        });
        // One exchange costs 10 candy (25 to 15), pays 2000 gold and counts a fourth use.
        TestGame.Tap("ElementExchange.OnClickBtnExchange");
        Assert.Equal(15, ZaltebexCacheGame.GetEventResources("Halloween_2018"));
        Assert.Equal(2000, CacheGame.GetTotalCoin());
        Assert.Equal(4, ZaltebexCacheGame.GetExchangeUsedTimesOfEvent("Halloween_2018", 1));
        Assert.Equal("Gold x2000", TestGame.Find<PopupItemReward>().lItems[0].text);
        Assert.Equal("15", Field<UILabel>(TestGame.Find<PanelExchange>(), "lTotalresources").text);

        // The first of these two taps takes 15 to 5 and reaches 5 uses. The second is refused with
        // a toast, so the limit is 5.
        TestGame.Tap("ElementExchange.OnClickBtnExchange");
        TestGame.Tap("ElementExchange.OnClickBtnExchange");
        Assert.Equal(5, ZaltebexCacheGame.GetExchangeUsedTimesOfEvent("Halloween_2018", 1));
        Assert.Equal(5, ZaltebexCacheGame.GetEventResources("Halloween_2018"));
        Assert.Contains("no_available_exchange", TestGame.Toasts());
    }

    [Fact]
    public void ExchangeNeedsEnoughCandy()
    {
        // 9 candy is under the cost of 10 seen above, so the exchange is refused with nothing
        // spent or counted.
        OpenHalloween<ElementExchange>("OnClickBtnCandy", () => ZaltebexCacheGame.AddEventResources("Halloween_2018", 9));
        TestGame.Tap("ElementExchange.OnClickBtnExchange");
        Assert.Equal(9, ZaltebexCacheGame.GetEventResources("Halloween_2018"));
        Assert.Equal(0, ZaltebexCacheGame.GetExchangeUsedTimesOfEvent("Halloween_2018", 1));
        Assert.Contains("notifi_not_enough_resources", TestGame.Toasts());
    }

    [Fact]
    public void AccumulatedMilestoneIsClaimedOnceWhenReached()
    {
        // Adding 30 then taking 30 leaves no candy on hand. The claim is still expected to pay
        // 1000 gold.
        OpenHalloween<ElementAccumulated>("OnClickBtnPumpkin", () =>
        {
            ZaltebexCacheGame.AddEventResources("Halloween_2018", 30);
            ZaltebexCacheGame.AddEventResources("Halloween_2018", -30);
        });
        TestGame.Tap("ElementAccumulated.OnClickBtnClaim");
        Assert.True(ZaltebexCacheGame.IsAlreadyClaimAccumulatedOfEvent("Halloween_2018", 1));
        Assert.Equal(1000, CacheGame.GetTotalCoin());
        Assert.Equal("Gold x1000", TestGame.Find<PopupItemReward>().lItems[0].text);

        // A second claim of the same milestone pays nothing and only toasts.
        TestGame.Tap("ElementAccumulated.OnClickBtnClaim");
        Assert.Equal(1000, CacheGame.GetTotalCoin());
        Assert.Contains("notifi_claimed_reward", TestGame.Toasts());
    }
}
