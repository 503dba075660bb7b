/*
 * Drives the gift-code popup against a local gift-code service. Open starts the PVP game, points
 * CacheFireBase's gift-code URL at TestGame.GiftCodePort and shows the popup. Code builds a
 * GiftCode with its gifts for Scenes.giftCodeServer, and Submit types a code and taps submit. Each
 * submission gets 0.2 s for the reply to arrive and for the popup to grant gifts or show its
 * toast.
 */
using GameServerStandIn;
using GiftCodeService;
using SkyGameKit;
using UnityEngine;
using Xunit;

public class GiftCodeTests
{
    static void Submit(string code)
    {
        TestGame.Find<PopupGiftCode>().uiInputScript.value = code;
        TestGame.Tap("PopupGiftCode.ButtonSubmit");
        PlayerLoop.Run(0.2f);
    }

    static void Open(GameServer server = null)
    {
        // Passing the same server to a second Open restarts the game against the data that server
        // kept.
        PvpGame.Start(server);
        CacheFireBase.GetUrlGiftCode = "http://127.0.0.1:" + TestGame.GiftCodePort + "/service";
        Singleton<PopupManagerDortalor>.Instance.ShowGiftCodePopup();
        PlayerLoop.Step();
    }

    static GiftCode Code(string code, params (string, int)[] gifts)
    {
        GiftCode giftCode = new GiftCode { code = code };
        // Gifts are name and count pairs; ("Gold", 500), for example, becomes a Gift of 500 Gold.
        foreach ((string name, int number) in gifts) giftCode.gifts.Add(new Gift { giftName = name, giftNumber = number });
        return giftCode;
    }

    [Fact]
    public void GoodCodeGrantsEachGiftAndTellsTheServiceItWasUsed()
    {
        Open();
        Scenes.giftCodeServer.Put(Code("GOODCODE1", ("Gold", 500), ("Gem", 20), ("PowerUp", 1), ("EMP", 2), ("Life", 3),
            ("Plane", 2), ("Wingman", 3), ("InfinityPack", 1), ("VipPoint", 5), ("LuckywheelTicket", 4),
            ("CardAircraft6", 6), ("PremiumPack", 1), ("RemoveAds", 1)));
        // One code covers every gift kind, and each one lands in its own saved value below.
        Submit("GOODCODE1");
        Assert.Equal(500, CacheGame.GetTotalCoin());
        Assert.Equal(20, CacheGame.GetTotalGem());
        Assert.Equal(new[] { 1, 2, 3 }, new[] { CacheGame.GetTotalItemPowerUp(), CacheGame.GetTotalItemActiveSkill(), CacheGame.GetTotalItemLife() });
        Assert.Equal(1, PlayerPrefs.GetInt("SpaceShipIsUnlocked_2"));
        Assert.Equal(3, PlayerPrefs.GetInt("WingManLeftUserSelected"));
        Assert.Equal(1, CacheGame.GetBuyInfinityPack());
        Assert.Equal(5, CachePvp.myVipPoint);
        Assert.Equal(4, ZaltebexCacheGame.GetSpinTickets());
        Assert.Equal(6, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.MacBird));
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyPurchasePremiumPack"));
        Assert.Equal(1, PlayerPrefs.GetInt("UsedInapp"));
        Assert.Contains(TestGame.Toasts(), t => t.Contains("500 gold") && t.Contains("Unlock Sky Wraith") && t.Contains("Premium Pack"));
        TestGame.NoErrors();
        // The service was told: the code is used now.
        Submit("GOODCODE1");
        Assert.Contains("notifi_giftcode_used", TestGame.Toasts());
        // The used reply grants nothing more: the coins stay at 500.
        Assert.Equal(500, CacheGame.GetTotalCoin());
    }

    [Fact]
    public void NextStartKnowsTheCodesVipPointsOnlyOnceTheServerIsTold()
    {
        GameServer server = new GameServer(PvpGame.Data);
        Open(server);
        Scenes.giftCodeServer.Put(Code("VIPCODE1", ("VipPoint", 5)));
        Scenes.giftCodeServer.Put(Code("VIPCODE2", ("VipPoint", 5)));
        // The first code's 5 VIP points are granted but never sent, so after the restart the
        // player has 0.
        Submit("VIPCODE1");
        Open(server);
        Assert.Equal(0, CachePvp.myVipPoint);
        Submit("VIPCODE2");
        // This time the update is sent, so the restart loads 5, which is only the second code's
        // points.
        PvpUtil.SendUpdatePlayer();
        Open(server);
        Assert.Equal(5, CachePvp.myVipPoint);
    }

    [Fact]
    public void ShortUnknownUnpublishedAndUsedCodesGetTheirToasts()
    {
        Open();
        Scenes.giftCodeServer.Put(new GiftCode { code = "LATERCODE", published = false });
        Scenes.giftCodeServer.Put(new GiftCode { code = "SPENTCODE", usedBy = "P1" });
        Submit("ABCDE");
        Submit("NOSUCHCODE");
        Submit("LATERCODE");
        Submit("SPENTCODE");
        // Toasts come back in submission order: five letters, not in the service, published false,
        // and usedBy set; none of them grants coins.
        Assert.Equal(new[] { "notifi_enter_giftcode", "notifi_giftcode_notfound", "The giftcode is unpublished", "notifi_giftcode_used" }, TestGame.Toasts());
        Assert.Equal(0, CacheGame.GetTotalCoin());
    }

    [Fact]
    public void NoServiceGivesTheNetworkErrorToast()
    {
        PvpGame.Start();
        // Unlike Open, this URL's port is not TestGame.GiftCodePort, so no gift-code service
        // answers the request.
        CacheFireBase.GetUrlGiftCode = "http://127.0.0.1:9/service";
        Singleton<PopupManagerDortalor>.Instance.ShowGiftCodePopup();
        PlayerLoop.Step();
        Submit("GOODCODE1");
        Assert.Equal(new[] { "notifi_network_error" }, TestGame.Toasts());
    }
}
