/*
 * Holds the home screen's button handlers. Each one is invoked from UI and works through shared
 * singletons and caches rather than its own state. The player-facing handlers for play, extra,
 * settings, shop, daily login and VIP play a sound, open a scene or popup and log the click. Shop
 * and daily login act only once GameContext.readyClickShowPopup has been set by HomeScene after
 * the scene starts. Their click log is sent either way. The remaining handlers are test helpers
 * that add cards, coins and gems, unlock levels, wipe PlayerPrefs, show sample notify popups or
 * fill the item reward popup with fixed items.
 */
using DorleNoGame.Tools;
using SkyGameKit;
using System.Collections.Generic;
using UnityEngine;

public class HomeButton : MonoBehaviour {
    private UI2DSprite sprite2D;

    /// <summary>
    /// Counters appended after a fixed prefix to form the second argument of ShowNotifyPopup. Each
    /// press increments its own counter, so repeated presses send 1, 2, 3 and so on.
    /// </summary>
    private int indexTest = 1;

    private int indexTest2 = 1;
    public int id;

    public string urlImage;

    public int type;

    public List<PromotionItem> promotionItems;
    private int addlist;
    public int url2 = 1;

    public void ButtonPlay()
    {
        TCore.SoundManager.PlayClickButton();
        FirebaseLogSpaceWar.LogClickButton("PlayHome");
        LoadingSceneManager.Instance.LoadSceneHomeUI("SelectLevel");
    }

    public void OnClickButtonExtra()
    {
        TCore.SoundManager.PlayClickButton();
        HomeScene.Instance.popupExtra.SetActive(true);
        FirebaseLogSpaceWar.LogClickButton("ExtraHome");
    }

    public void ButtonSetup()
    {
        TCore.SoundManager.PlayShowPopup();
        Singleton<PopupManagerDortalor>.Instance.ShowSettingPopup();
        FirebaseLogSpaceWar.LogClickButton("Setting");
    }

    /// <summary>
    /// Before the ready flag is set, the press only logs the click and opens nothing.
    /// </summary>
    public void ButtonShop()
    {
        if (GameContext.readyClickShowPopup)
        {
            TCore.SoundManager.PlayShowPopup();
            Singleton<PopupManagerDortalor>.Instance.ShowShopPopup();
            // Instance is checked after ShowShopPopup, because the shop instance may only exist
            // once the popup has been shown.
            if (Singleton<PopupShop>.Instance != null)
            {
                if (CachePvp.FirstTabIndex == 1)
                    Singleton<PopupShop>.Instance.ShowPanelInShop(TypePanelShowInShop.Upgrade);
                else
                    Singleton<PopupShop>.Instance.ShowPanelInShop(TypePanelShowInShop.Upgrade);
                        
            }
        }
        FirebaseLogSpaceWar.LogClickButton("Upgrade");
    }

    public void Button_DailyLogin()
    {
        if (GameContext.readyClickShowPopup)
        {
            TCore.SoundManager.PlayShowPopup();
            // A value of 1 means every daily gift has been claimed. In that case the thirty-day
            // popup opens instead of the daily login popup.
            if (CacheGame.GetClaimedAllGiftDailyLogin() != 1)
            {
                HomeScene.Instance.popupDailyLoginObj.SetActive(true);
                // The data is set after the popup object is activated, so the popup is refreshed
                // each time it opens.
                HomeScene.Instance.scripDailyLogin.SetDataStartPopup();
            }
            else
            {
                HomeScene.Instance.popupThirtyDaysLogin.ShowPopup();
            }
        }
        FirebaseLogSpaceWar.LogClickButton("DailyLogin");
    }

    public void Button_ShowVip()
    {
        PersistentSingleton<PopupManager>.Instance.ShowVipPopup();
    }

    /// <summary>
    /// Adds 10 cards to each AircraftTypeEnum value from 0 to 7, then 5 general aircraft cards.
    /// Each total is a read, add and write.
    /// </summary>
    public void Button_AddCard_Test()
    {
        for (int i = 0; i < 8; i++)
        {
            ZaltebexCacheGame.SetSpaceShipCards((AircraftTypeEnum)i, ZaltebexCacheGame.GetSpaceShipCards((AircraftTypeEnum)i) + 10, "test", "test", "test");
        }

        ZaltebexCacheGame.SetSpaceShipGeneralCards(ZaltebexCacheGame.GetSpaceShipGeneralCards() + 5, "test", "test");
    }

    public void ButtonTestVideoAds()
    {
        if (PersistentSingleton<OsAdsManager>.Instance.isRewardedVideoAvailable())
        {
            // Both listeners are registered before the ad is shown so the callbacks are attached
            // when it finishes or closes. Nothing happens when no rewarded video is available.
            PersistentSingleton<OsAdsManager>.Instance.AddRewardedListenner(CallBackFinishVideoAds);
            PersistentSingleton<OsAdsManager>.Instance.AddClosedListenner(CallBackClosedVideoAds);
            PersistentSingleton<OsAdsManager>.Instance.ShowRewardedAds(OsAdsManager.LocationClickVideo.btn_video_Top);
        }
    }

    void CallBackFinishVideoAds()
    {
        Debug.Log("CallBackFinishVideoAds");
    }

    void CallBackClosedVideoAds()
    {
        Debug.Log("CallBackClosedVideoAds");
    }

    public void ButtonUnlockTotalLevel()
    {
        // Sets the Normal max level to 63 and calls SetNumStarLevel with fixed arguments for
        // levels 1 to 20.
        CacheGame.SetMaxLevel("Normal", 63);
        for (int i = 1; i <= 20; i++)
        {
            CacheGame.SetNumStarLevel(i, 1, 1, "Normal");
        }
    }

    public void ButtonClearData()
    {
        // Removes every PlayerPrefs key, not only keys written by this class.
        PlayerPrefs.DeleteAll();
    }
    public void Get1000Gold()
    {
        // The stored totals are raised directly: 1000 coins here and 500 gems below. The panel
        // calls pass 0, so the panel is not asked to add a further amount on top.
        CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + 1000);
        if (Singleton<PanelCoinGem>.Instance != null)
        {
            Singleton<PanelCoinGem>.Instance.AddCoinTop(0, "unknown", "unknown");
        }
        CacheGame.SetTotalGem(CacheGame.GetTotalGem() + 500);
        if (Singleton<PanelCoinGem>.Instance != null)
        {
            Singleton<PanelCoinGem>.Instance.AddGemTop(0, "unknown", "unknown");
        }
    }

	/// <summary>
	/// Each press opens a notify popup with the id and promotionItems set in the inspector, then
	/// advances indexTest.
	/// </summary>
	public void SaleGem ()
	{
        Debug.LogError("indexTest: 25," + indexTest);
        PersistentSingleton<PopupManager>.Instance.ShowNotifyPopup(id, "25," + indexTest, "test mess", string.Empty, 1, promotionItems);
        indexTest++;
        CachePvp.timeFromServer += 0;
    }

    public void SaleGold ()
	{
        Debug.LogError("indexTest: 25," + indexTest);
        PersistentSingleton<PopupManager>.Instance.ShowNotifyPopup(id, "26," + indexTest2, "test mess", string.Empty, 1, promotionItems);
        indexTest2++;
        CachePvp.timeFromServer += 0;
    }

    /// <summary>
    /// ShowItemRewardPopup runs first so the popup is active before its component is fetched from
    /// popupsDictionary by key.
    /// </summary>
    public void TestPopupShowItem()
    {
        Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();
        PopupItemReward popupItemReward = Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"].GetComponent<PopupItemReward>();
        // ShowListItem(5) is called before the five ShowOneItem calls fill slots 1 to 5 with a
        // type and an amount each.
        popupItemReward.ShowListItem(5);
        popupItemReward.ShowOneItem(1, GameContext.TypeItemInPopupItemReward.Aircraft1Card, 1);
        popupItemReward.ShowOneItem(2, GameContext.TypeItemInPopupItemReward.Gem, 11);
        popupItemReward.ShowOneItem(3, GameContext.TypeItemInPopupItemReward.EMP, 21);
        popupItemReward.ShowOneItem(4, GameContext.TypeItemInPopupItemReward.AircraftGeneralCard, 31);
        popupItemReward.ShowOneItem(5, GameContext.TypeItemInPopupItemReward.Aircraft7Card, 2);
    }
}
