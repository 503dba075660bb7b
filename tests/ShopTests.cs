using System;
using EasyMobile;
using GameServerStandIn;
using Mp.Pvp;
using SkyGameKit;
using UnityEngine;
using Xunit;

/// <summary>
/// These tests change static state such as CachePvp flags and GameContext, which is why the
/// assembly turns off parallel test runs.
/// </summary>
public class ShopTests
{
    /// <summary>Starts Home and waits out the store's 5 s start gate.</summary>
    static PopupManagerDortalor Start(Action prepare = null)
    {
        // The prepare callback runs after saved data and the game server have been reset but
        // before the scenes load, so it can seed gems or swap in a configured server.
        TestGame.Start(prepare);
        // 5.2 s clears the 5 s gate with 0.2 s to spare; PurchaseBeforeTheStoreGateOpensIsIgnored
        // skips this wait on purpose.
        PlayerLoop.Run(5.2f);
        return Singleton<PopupManagerDortalor>.Instance;
    }

    static PopupShop OpenShop(string tab)
    {
        // The tab name is appended to "PopupShop." to form the handler, and the first PopupShop
        // found is returned.
        TestGame.Tap("HomeButton.ButtonShop");
        TestGame.Tap("PopupShop." + tab);
        return TestGame.Find<PopupShop>();
    }

    /// <summary>A test's own paid purchase through the button's handler.</summary>
    static void Pay(string handler)
    {
        PlayerLoop.Run(0.6f);
        // Only the next purchase is armed; a tap without this leaves coins at 0 and records no
        // receipt, as the gold-for-money test checks.
        InAppPurchasing.PayNextPurchase();
        TestGame.Tap(handler);
        // The 0.7 s run lets the paid purchase finish before the caller asserts on its grants.
        PlayerLoop.Run(0.7f);
    }

    [Fact]
    public void ShopTabsShowOnlyTheirPanelAndGlow()
    {
        Start();
        PopupShop shop = OpenShop("IAP_Gem_Button");
        Assert.True(shop.panelIAPGem.activeSelf && shop.glowSelectBtnIAPGem.activeSelf);
        TestGame.Tap("PopupShop.Upgrade_Button");
        Assert.True(shop.panelUpgrade.activeSelf && shop.glowSelectBtnUpgrade.activeSelf);
        // Switching tabs must also hide the panels and glows of the other tabs, not just show the
        // new one.
        Assert.False(shop.panelIAPGem.activeSelf || shop.glowSelectBtnIAPGem.activeSelf || shop.panelIAPGold.activeSelf);
        TestGame.Tap("PopupShop.IAP_Gold_Button");
        Assert.True(shop.panelIAPGold.activeSelf && shop.glowSelectBtnIAPGold.activeSelf);
        Assert.False(shop.panelUpgrade.activeSelf || shop.panelIAPGem.activeSelf);
        // The gold tab also lights the gold glow on the coin and gem panel outside the shop.
        Assert.True(TestGame.Find<PanelCoinGem>().glowBtnIapGold.activeSelf);
        TestGame.Tap("PopupShop.BackButton");
        Assert.False(Singleton<PopupManagerDortalor>.Instance.IsActiveShopPopup());
    }

    [Fact]
    public void GoldForGemsPaysGemsOrAsksToOpenTheGemShop()
    {
        // This static setting switches the gold packs to being paid for with gems; the finally
        // block sets it back to 1 so later tests keep the money path.
        CacheFireBase.GetTypeBuyGold = 0;
        try
        {
            PopupManagerDortalor popups = Start(() => CacheGame.SetTotalGem(500));
            PopupShop shop = OpenShop("IAP_Gold_Button");
            Assert.Equal("400", shop.GetComponentInChildren<PopupIAP>(false).lPrice_Inapp5Usd.text);
            TestGame.Tap("PopupIAP.Btn_InApp_5USD");
            // The player starts with 500 gems and the pack costs 400, so 100 gems are left and
            // 12000 gold is added.
            Assert.Equal(100, CacheGame.GetTotalGem());
            Assert.Equal(12000, CacheGame.GetTotalCoin());
            PlayerLoop.Run(0.6f);
            Assert.Contains("You have received +12000 gold", TestGame.Toasts());

            // With 100 gems the 400-gem price can't be paid, so the gem count stays the same and a
            // popup asks whether to open the gem shop.
            TestGame.Tap("PopupIAP.Btn_InApp_5USD");
            Assert.Equal(100, CacheGame.GetTotalGem());
            Assert.True(popups.IsActiveQuestOpenIAPPopup());
            Assert.Equal("notifi_not_enough_gem", popups.popupQuestOpenIAP.GetComponentInChildren<UILabel>(false).text);
            // Answering yes switches the open shop to the gem panel.
            TestGame.Tap("PopupQuestOpenIAP.Btn_Yes_OpenIAP");
            Assert.False(popups.IsActiveQuestOpenIAPPopup());
            Assert.True(shop.panelIAPGem.activeSelf && !shop.panelIAPGold.activeSelf);
        }
        finally
        {
            CacheFireBase.GetTypeBuyGold = 1;
        }
    }

    [Fact]
    public void GoldForMoneyIsUnpaidUnlessPaidThenGrantsAndCountsVipPoints()
    {
        Start();
        OpenShop("IAP_Gold_Button");
        TestGame.Tap("PopupIAP.Btn_InApp_10USD");
        PlayerLoop.Run(0.6f);
        Assert.Equal(0, CacheGame.GetTotalCoin());
        Assert.Null(InAppPurchasing.GetGooglePlayReceipt("inapp_10usd"));

        Pay("PopupIAP.Btn_InApp_10USD");
        Assert.Equal(25000, CacheGame.GetTotalCoin());
        Assert.Equal(10, CachePvp.myVipPoint);
        // The VIP points also reach the server's record for this player, which is keyed by
        // CachePvp.Code.
        Assert.Equal(10, (int)Scenes.gameServer.Player(CachePvp.Code)["vip"]);
        Assert.Equal(1, PlayerPrefs.GetInt("UsedInapp"));
        Assert.Contains("You have received +25000 gold", TestGame.Toasts());
    }

    [Fact]
    public void EachEnableOrdersThePacksAndMarksTheX2PacksAsTheServerSays()
    {
        // Each entry of listOrdersGem is a 1-based pack number, and its index is the slot the pack
        // takes: pack 3, which is listPack[2], goes to slot 0, and pack 2 goes to slot 2.
        // listPromotionsGem marks pack 2, which is listPack[1], with the promotion sprite and sale
        // badge.
        Start(() => Scenes.gameServer = new GameServer("{ 'shop': { 'listOrdersGem': [3, 1, 2], 'listPromotionsGem': [2] } }"));
        PopupIAPGem gem = OpenShop("IAP_Gem_Button").GetComponentInChildren<PopupIAPGem>(false);
        Assert.Equal(gem.listPosOrigi[0], gem.listPack[2].transform.localPosition);
        Assert.Equal(gem.listPosOrigi[2], gem.listPack[1].transform.localPosition);
        Assert.Equal("IAP_itemBG4", gem.listPack[1].GetComponent<UISprite>().spriteName);
        Assert.Equal("IAP_itemBG4_2", gem.listPack[0].GetComponent<UISprite>().spriteName);
        Assert.True(gem.listItemSaleAllPack[1].activeSelf && !gem.listItemSaleAllPack[0].activeSelf);
        Pay("PopupIAPGem.Btn_InApp_5USD");
        Assert.Equal(900, CacheGame.GetTotalGem());

        // Leaving the gem tab and coming back makes the panel read this flag again, so every pack
        // shows the sale badge.
        CachePvp.serverX2PurchaseGem = 1;
        TestGame.Tap("PopupShop.Upgrade_Button");
        TestGame.Tap("PopupShop.IAP_Gem_Button");
        Assert.All(gem.listItemSaleAllPack, b => Assert.True(b.activeSelf));
        Pay("PopupIAPGem.Btn_InApp_1USD");
        // The 1 USD pack adds 160 gems here, taking 900 to 1060.
        Assert.Equal(1060, CacheGame.GetTotalGem());
    }

    [Fact]
    public void PurchaseBeforeTheStoreGateOpensIsIgnored()
    {
        // This test skips Start's wait on purpose, so only the 0.1 s run inside TestGame.Start has
        // passed.
        TestGame.Start();
        InAppPurchasing.PayNextPurchase();
        PlayerLoop.Run(0.7f);
        OpenShop("IAP_Gold_Button");
        TestGame.Tap("PopupIAP.Btn_InApp_1USD");
        // About 1.4 s have passed, which is inside the 5 s gate, so the tap grants nothing.
        PlayerLoop.Run(0.6f);
        Assert.Equal(0, CacheGame.GetTotalCoin());
        // This brings the total to about 5.4 s, past the gate. The purchase armed earlier was not
        // used up by the ignored tap, so the next tap pays 2000 gold.
        PlayerLoop.Run(4f);
        TestGame.Tap("PopupIAP.Btn_InApp_1USD");
        PlayerLoop.Run(0.1f);
        Assert.Equal(2000, CacheGame.GetTotalCoin());
    }

    [Fact]
    public void StarterPackGrantsItsGiftsOnceAndHidesItsButtons()
    {
        PopupManagerDortalor popups = Start();
        TestGame.Tap("PopupManagerDortalor.ShowStarterPackPopup");
        PopupStarterPack pack = TestGame.Find<PopupStarterPack>();
        Assert.Equal("$0.99", pack.lPrice_StartPack.text);
        Assert.Equal("$4.99", pack.lPrice_BeforeSale.text);
        Pay("PopupStarterPack.Btn_BuyStarterPack");
        Assert.Equal(1, CacheGame.GetSpaceShipIsUnlocked(2));
        Assert.Equal(1, CacheGame.GetPurchasedStarterPack());
        Assert.Equal(5000, CacheGame.GetTotalCoin());
        Assert.Equal(50, CacheGame.GetTotalGem());
        Assert.False(pack.btnBuyPack.activeSelf);
        Assert.False(TestGame.Find<PanelBtnPack>().btnStarterPack.activeSelf);
        Assert.Equal(1, CachePvp.myVipPoint);
        // Its hidden button opens the popup no more.
        TestGame.Tap("PopupStarterPack.Btn_Back");
        TestGame.Tap("PopupManagerDortalor.ShowStarterPackPopup");
        Assert.False(popups.popupStarterPack.activeSelf);
    }

    [Fact]
    public void VipPackSellsTheServersSaleProductAndGrantsItsGifts()
    {
        PopupManagerDortalor popups = Start();
        GameContext.serverSaleVipPack = true;
        // A closed popup's handler is out of a finger's reach.
        Assert.Throws<ArgumentException>(() => TestGame.Tap("PopupVipPack.Btn_BuyVipPack"));
        TestGame.Tap("PopupManagerDortalor.ShowVipPackPopup");
        PopupVipPack pack = TestGame.Find<PopupVipPack>();
        Assert.Equal("-75%", pack.discountPercent.text);
        Assert.True(pack.objButtonSale15Usd.activeSelf && !pack.objButton20Usd.activeSelf);
        Pay("PopupVipPack.Btn_BuyVipPack");
        Assert.Equal(1, CacheGame.GetSpaceShipIsUnlocked(7));
        Assert.Equal(1, PlayerPrefs.GetInt("WingManIsUnlocked_3"));
        Assert.Equal(10, CacheGame.GetTotalItemActiveSkill());
        Assert.Equal(50000, CacheGame.GetTotalCoin());
        Assert.Equal(1, CacheGame.GetPurchasedVIPPack());
        Assert.False(pack.objButtonSale15Usd.activeSelf || pack.objButton20Usd.activeSelf);
        Assert.Equal(20, CachePvp.myVipPoint);
    }

    [Fact]
    public void PremiumPackCountsDownSevenDaysThenSellsAgain()
    {
        PopupManagerDortalor popups = Start();
        popups.ShowPremiumPackPopup();
        PopupPremiumPack pack = TestGame.Find<PopupPremiumPack>();
        Pay("PopupPremiumPack.Btn_BuyPremiumPack");
        Assert.True(ZaltebexCacheGame.IsAlreadyPurchasePremiumPack());
        Assert.Equal(10, CacheGame.GetTotalItemPowerUp());
        Assert.Equal(10000, CacheGame.GetTotalCoin());
        Assert.False(pack.btnBuyPack.activeSelf);
        // The pack lasts seven days, which is 168 hours, and a few seconds have already passed
        // since the purchase, so the countdown reads 167:59.
        Assert.StartsWith("Available again in 167:59:", Array.Find(pack.GetComponentsInChildren<UILabel>(), l => l.gameObject.name == "countdownTimeText").text);

        TestGame.Tap("PopupPremiumPack.OnClickButtonBack");
        // Moving the expiry one second into the past, then showing the popup and taking one step,
        // is enough to clear the purchased state and bring the buy button back.
        ZaltebexCacheGame.SetPremiumPackExpiredTime(DateTime.Now.AddSeconds(-1));
        popups.ShowPremiumPackPopup();
        PlayerLoop.Step();
        Assert.True(pack.btnBuyPack.activeSelf);
        Assert.False(ZaltebexCacheGame.IsAlreadyPurchasePremiumPack());
    }

    [Fact]
    public void SalePackGrantsTwiceThePack()
    {
        PopupManagerDortalor popups = Start();
        popups.ShowPopupSaleGoldGem(PopupSaleGoldGem.TYPE_SHOW_GEM, 3);
        PopupSaleGoldGem sale = TestGame.Find<PopupSaleGoldGem>();
        // Gem sale type 3 shows its amount with a dot as the thousands separator, while the toast
        // shows the plain 2000.
        Assert.Equal("+ 2.000", sale.valueSaleGet.text);
        Assert.Equal("$9.99", sale.priceIAP.text);
        Pay("PopupSaleGoldGem.Btn_Buy_InApp");
        Assert.Equal(2000, CacheGame.GetTotalGem());
        Assert.Contains("You have received +2000 gem", TestGame.Toasts());
    }

    [Fact]
    public void ToolTipShowsAtThePositionAndHidesOnAPress()
    {
        Start();
        OpenShop("Upgrade_Button");
        ToolTipShop toolTip = TestGame.Find<PopupShop>().GetComponentInChildren<ToolTipShop>(true);
        // The tooltip is switched on by hand before it is positioned. One step later it is still
        // shown, and only the press makes the next step hide it.
        toolTip.gameObject.SetActive(true);
        toolTip.ChangeToolTipOpen(new Vector3(10f, 20f, 0f), "tip_damage");
        Assert.Equal(new Vector3(10f, 20f, 0f), toolTip.transform.localPosition);
        Assert.Equal("tip_damage", toolTip.lToolTip.text);
        PlayerLoop.Step();
        Assert.True(toolTip.gameObject.activeSelf);
        Input.SetMouse(Vector3.zero, true, true, false);
        PlayerLoop.Step();
        Assert.False(toolTip.gameObject.activeSelf);
    }
}
