/*
 * Runs the lucky-wheel popup, which offers three ways to spin: a paid ticket, a daily video spin
 * that needs no ad for premium-pack owners, and a daily free spin. Start hooks InitData to the
 * minigame controller's start event, and InitData copies the LuckyWheelConfig entries Slot1..SlotN
 * onto the prize wheel's rewards. Every spin path ends in DoSpin, which sets isSpinning and lets
 * the controller play one round. The controller's result reaches OnSpinReward, which clears the
 * lock and grants the slot's reward through AddGiftToPlayer. Daily availability is decided in
 * OnEnable by comparing stored day-of-month values with CachePvp.dateTime. Ticket purchases arrive
 * through the IAP success event, which is subscribed only while the popup is enabled.
 */
using DG.Tweening;
using DorleNoGame;
using DorleNoGame.Tools;
using EasyMobile;
using I2.MiniGames;
using I2.Loc;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using TCore;
using SkyGameKit;

public class PopupLuckyWheel : MonoBehaviour
{
    /// <summary>
    /// Mirrors whether the video button is usable today; it is set together with that button's
    /// sprite.
    /// </summary>
    private bool isEnableVideoSpin = false;
    private bool isEnableFreeSpin = false;
    [SerializeField] private UILabel priceIap;
    [SerializeField] private UISprite btnVideoSpinSprite;
    [SerializeField] private UISprite btnFreeSpinSprite;
    [SerializeField] private UILabel labelCurrentTickets;
    [SerializeField] private PrizeWheel prizeWheel;
    [SerializeField] private MiniGame_Controller minigameController;
    [SerializeField] private TweenScale btnSpinTweenScale;
    [SerializeField] private GameObject highLightReward;
    [SerializeField] private UILabel labelBtnVideo;
    [SerializeField] private int videoCountdownTime = 8;
    [SerializeField] private int freeCountdownTime = 24;
    [SerializeField] private Animator tutAnimator;

    /// <summary>
    /// Blocks new spins from the time DoSpin starts a round until OnSpinReward or OnDisable clears
    /// it.
    /// </summary>
    private bool isSpinning;
    /// <summary>
    /// Parallel to prizeWheel.mRewards: entry i holds the config for slot key i+1.
    /// </summary>
    private LuckyWheelConfig[] rewardInfos;

    /// <summary>
    /// A single effect object that InitData reparents onto the Gold3 slot.
    /// </summary>
    public GameObject fxVipItem;

    // Use this for initialization
    void Start()
    {
        minigameController._OnStartPlaying.AddListener(InitData);
        // If the store has no localized data for the product, the price label keeps its inspector
        // text.
        if (EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_luckywheel") != null)
        {
            priceIap.text = "" + EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_luckywheel").localizedPriceString;          
        }
        ChangeBtnVideoByPPack();
    }

    private void ChangeBtnVideoByPPack(){        
        // Evaluated only in Start. It matches OnClickButtonVideoSpin, which skips the ad for
        // premium-pack owners.
        if (ZaltebexCacheGame.IsAlreadyPurchasePremiumPack())
        {
            labelBtnVideo.text = ScriptLocalization.free;
        }
        else
        {
            labelBtnVideo.text = ScriptLocalization.video;
        }
    }

    private void OnDestroy()
    {
        // Pairs with the listener added in Start, so a destroyed popup is not called when a round
        // starts.
        minigameController._OnStartPlaying.RemoveListener(InitData);
    }

    private void InitData()
    {
        rewardInfos = new LuckyWheelConfig[prizeWheel.mRewards.Count];
        for (int i = 0; i < prizeWheel.mRewards.Count; i++)
        {
            // Config keys are one-based, so reward index 0 reads Slot1, and eight rewards read
            // Slot1 through Slot8. Each slot's probability, sprite, count and type all come from
            // that entry.
            rewardInfos[i] = LuckyWheelConfig.Get(("Slot" + (i+1)));
            prizeWheel.mRewards[i].Probability = rewardInfos[i].rate;
            LuckyWheelElement rewardElement = prizeWheel.mRewards[i].GetComponent<LuckyWheelElement>();
            rewardElement.SetSprite(GetRewardSpriteName(rewardInfos[i].nameItem));
            rewardElement.SetNumber(rewardInfos[i].numItem);
            rewardElement.SetType(rewardInfos[i].nameItem);
            // There is one effect object, so if several slots are Gold3 it ends up on the last
            // one. The offset is local to that slot.
            if (rewardInfos[i].nameItem == "Gold3")
            {
                fxVipItem.SetActive(true);
                fxVipItem.transform.parent = rewardElement.gameObject.transform;
                fxVipItem.transform.localPosition = new Vector3(31f, 111f, 0);
            }
        }
        labelCurrentTickets.text = ZaltebexCacheGame.GetSpinTickets().ToString();
    }

    private string GetRewardSpriteName(string type)
    {
        switch (type)
        {
            // All four BoxCard types share one sprite; an unknown type yields an empty sprite
            // name.
            case "Gold1":
                return "item_lw_coin1";
            case "Gold2":
                return "item_lw_coin2";
            case "Gold3":
                return "item_lw_coin3";
            case "PowerUp":
                return "item_lw_pwup";
            case "ActiveSkill":
                return "item_lw_ENG";
            case "Life":
                return "item_lw_life";
            case "Gem":
                return "3gem";
            case "BoxCard1":
                return "item_lw_card";
            case "BoxCard2":
                return "item_lw_card";
            case "BoxCard3":
                return "item_lw_card"; 
            case "BoxCard4":
                return "item_lw_card";
        }
        return string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        // Removed again in OnDisable, so a purchase that completes while the popup is closed does
        // not refresh its label here.
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
        // handle video spin
        if (CacheGame.GetDayUseVideoLuckyWheel() != CachePvp.dateTime.Day)
        {
            ActiveVideoSpin();
        }
        else
        {
            DeactiveVideoSpin();
        }
        // handle free spin
        Debug.LogError("GetDayUseFreeLuckyWheel: " + CacheGame.GetDayUseFreeLuckyWheel() + "----CachePvp.dateTime:" + CachePvp.dateTime);
        if (CacheGame.GetDayUseFreeLuckyWheel() != CachePvp.dateTime.Day)
        {
            ActiveFreeSpin();
        }
        else
        {
            DeactiveFreeSpin();
        }
        CheckToShowTutorial();
    }

    void OnDisable()
    {
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
        // Resetting the lock and stopping the wheel means a spin interrupted by closing does not
        // leave the popup blocked when it reopens.
        isSpinning = false;
        prizeWheel.StopPlay();
    }

    public void ShowPopupLuckyWheel()
    {
        SoundManager.PlayShowPopup();
        // Activation runs OnEnable, which re-evaluates the daily buttons and the tutorial.
        gameObject.SetActive(true);
        // firebase log
        FirebaseLogSpaceWar.LogClickButton("LuckyWheel");
    }

    void DoSpin()
    {
        // The lock is taken before the round is allowed, so a click that arrives during the round
        // is rejected by the isSpinning checks. The spin button's pulse and the reward highlight
        // stay off until OnSpinReward turns them back on.
        isSpinning = true;
        btnSpinTweenScale.enabled = false;
        highLightReward.SetActive(false);
        minigameController.AllowRound();
        // The first spin of any kind marks the tutorial as seen, so CheckToShowTutorial stops
        // showing it.
        ZaltebexCacheGame.SetAlreadyShowTutorialLuckyWheel();
        tutAnimator.gameObject.SetActive(false);
    }

    private void ActiveVideoSpin()
    {
        isEnableVideoSpin = true;
        btnVideoSpinSprite.spriteName = "btn_video_ads";
    }
    private void ActiveFreeSpin()
    {
        isEnableFreeSpin = true;
        btnFreeSpinSprite.spriteName = "btn_free";
    }
    private void DeactiveVideoSpin()
    {
        isEnableVideoSpin = false;
        // Both daily buttons share the same disabled sprite.
        btnVideoSpinSprite.spriteName = "btn_free_d";
    }
    private void DeactiveFreeSpin()
    {
        isEnableFreeSpin = false;
        btnFreeSpinSprite.spriteName = "btn_free_d";
    }

    public void OnclickButtonSpin()
    {
        SoundManager.PlayClickButton();
        // Returning before the ticket check keeps a click during a spin from consuming a ticket.
        if (isSpinning)
            return;
        if (ZaltebexCacheGame.GetSpinTickets() > 0)
        {
            // The ticket is removed and the label refreshed before the spin starts.
            ZaltebexCacheGame.RemoveSpinTickets(1);
            labelCurrentTickets.text = ZaltebexCacheGame.GetSpinTickets().ToString();
            DoSpin();
        }
        else
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_luckywheel_need_more_ticket, duration: 1.5f,
                fadeDuration: 0.1f);
        }
    }

    public void OnClickButtonVideoSpin()
    {
        SoundManager.PlayClickButton();
        // The checks run in order: daily use already spent, spin in progress, premium shortcut,
        // then ad availability.
        if (!isEnableVideoSpin)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_comeback_tomorrow, duration: 1.5f,
                fadeDuration: 0.1f);
            return;
        }
        if (isSpinning)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_luckywheel_wait_spin, duration: 1.5f,
                fadeDuration: 0.1f);
            return;
        }
        if (ZaltebexCacheGame.IsAlreadyPurchasePremiumPack())
        {
            CallBackFinishVideoAds();
            return;
        }
        // show video
        if (PersistentSingleton<OsAdsManager>.Instance.isRewardedVideoAvailable())
        {
            // The wheel spins only through the rewarded callback, so closing the ad without
            // earning the reward does not spin.
            PersistentSingleton<OsAdsManager>.Instance.AddRewardedListenner(CallBackFinishVideoAds);
            PersistentSingleton<OsAdsManager>.Instance.AddClosedListenner(CallBackClosedVideoAds);
            PersistentSingleton<OsAdsManager>.Instance.ShowRewardedAds(OsAdsManager.LocationClickVideo.btn_video_LuckyWheel);
        }
        else
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_ads_not_available, duration: 1.5f,
                fadeDuration: 0.1f);
        }
    }

    public void OnClickButtonFreeSpin()
    {
        SoundManager.PlayClickButton();
        if (!isEnableFreeSpin)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_comeback_tomorrow, duration: 1.5f,
                fadeDuration: 0.1f);
            return;
        }
        if (isSpinning)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_luckywheel_wait_spin, duration: 1.5f,
                fadeDuration: 0.1f);
            return;
        }
        // The countdown and the day of use are recorded before spinning, so reopening during the
        // spin still shows the free spin as used.
        ZaltebexCacheGame.SetCoundownFreeTime(CachePvp.dateTime);
        CacheGame.SetDayUseFreeLuckyWheel(CachePvp.dateTime.Day);
        DeactiveFreeSpin();
        DoSpin();
    }

    public void OnClickButtonPurchase()
    {
        SoundManager.PlayClickButton();
        // Tickets are granted in OnPurchaseSuccessed, not here, and only if the popup is still
        // enabled when the store reports success.
        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_luckywheel");
    }

    public void OnClickButtonBack()
    {
        SoundManager.PlayClickButton();
        gameObject.SetActive(false);
    }

    void CheckToShowTutorial()
    {
        // Shown each time the popup is enabled until the first spin sets the flag.
        if (!ZaltebexCacheGame.IsAlreadyShowTutorialLuckyWheel())
        {
            tutAnimator.gameObject.SetActive(true); 
        }
    }

    void CallBackFinishVideoAds()
    {
        // Shared by the rewarded-ad path and the premium shortcut, so both use up the day's video
        // spin.
        ZaltebexCacheGame.SetCoundownVideoTime(CachePvp.dateTime);
        CacheGame.SetDayUseVideoLuckyWheel(CachePvp.dateTime.Day);
        DeactiveVideoSpin();
        DoSpin();
    }

    void CallBackClosedVideoAds()
    {

    }

    void OnPurchaseSuccessed(string productName)
    {
        // The shared IAP success event also fires for other products, which this check filters
        // out. One wheel purchase adds 6 tickets and then syncs the player to the server.
        if (productName == "inapp_luckywheel")
        {
            ZaltebexCacheGame.AddSpinTickets(6);
            labelCurrentTickets.text = ZaltebexCacheGame.GetSpinTickets().ToString();
            PvpUtil.SendUpdatePlayer();
        }
    }

    // Callback khi quay xong -> Tặng quà
    // int index: vị trí đã quay ra
    // Quà sẽ là reward[indext]
    public void OnSpinReward(int index)
    {
        // Undoes DoSpin's UI changes, then pays out the type and count that InitData stored on the
        // winning element.
        isSpinning = false;
        btnSpinTweenScale.enabled = true;
        highLightReward.SetActive(true);
        MiniGame_Reward reward = prizeWheel.mRewards[index];
        AddGiftToPlayer(reward.GetComponent<LuckyWheelElement>().ElementType, reward.GetComponent<LuckyWheelElement>().ElementNumber);
    }

    void AddGiftToPlayer(string giftType, int numGift)
    {
        // Gold and gems are added through PanelCoinGem only when that panel exists, while the
        // toast is shown either way. Item rewards add numGift to their CacheGame counters. An
        // unrecognised type grants nothing.
        switch (giftType)
        {
            case "Gold1":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(numGift, "LuckyWheel", "unknown");
                }
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " " + numGift + " Gold"), true,
                    duration: 1.8f,fadeDuration: 0.1f);
                break;
            case "Gold2":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(numGift, "LuckyWheel", "unknown");
                }
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " " + numGift + " Gold"), true,
                    duration: 1.8f, fadeDuration: 0.1f);
                break;
            case "Gold3":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(numGift, "LuckyWheel", "unknown");
                }
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " " + numGift + " Gold"), true,
                    duration: 1.8f, fadeDuration: 0.1f);
                break;
            case "PowerUp":
                CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + numGift);
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " " + numGift + " Power-up item"), true,
                    duration: 1.8f,
                    fadeDuration: 0.1f);
                TCore.SoundManager.SoundItemShow();
                break;
            case "ActiveSkill":
                CacheGame.SetTotalItemActiveSkill(CacheGame.GetTotalItemActiveSkill() + numGift);

                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " " + numGift + " ActiveSkill item"), true,
                    duration: 1.8f, fadeDuration: 0.1f);
                TCore.SoundManager.SoundItemShow();
                break;
            case "Life":
                CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + numGift);
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " " + numGift + " Life item"), true,
                    duration: 1.8f, fadeDuration: 0.1f);
                TCore.SoundManager.SoundItemShow();
                break;
            case "Gem":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(numGift, "LuckyWheel", "unknown");
                }
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " " + numGift + " Gem"), true,
                    duration: 1.8f, fadeDuration: 0.1f);
                TCore.SoundManager.SoundItemShow();
                break;
            case "BoxCard1":
                // The toast reads GetCardInBox.textCardShowToast, which must be set by this call
                // first, so the two lines must stay in this order.
                GetCardInBox.GetCardInBoxByRate("LuckyWheel", "BoxCard1", 1);
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + GetCardInBox.textCardShowToast), true,
                    duration: 3f, fadeDuration: 0.1f);
                break;
            case "BoxCard2":
                GetCardInBox.GetCardInBoxByRate("LuckyWheel", "BoxCard2", 1);
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + GetCardInBox.textCardShowToast), true,
                    duration: 3f, fadeDuration: 0.1f);
                break;
            case "BoxCard3":
                GetCardInBox.GetCardInBoxByRate("LuckyWheel", "BoxCard3", 1);
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + GetCardInBox.textCardShowToast), true,
                    duration: 3f, fadeDuration: 0.1f);
                break;
            case "BoxCard4":
                GetCardInBox.GetCardInBoxByRate("LuckyWheel", "BoxCard4", 1);
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + GetCardInBox.textCardShowToast), true,
                    duration: 3f, fadeDuration: 0.1f);
                break;
        }
    }
    [Sirenix.OdinInspector.Button(ButtonSizes.Small)]
    public void ClearData()
    {
        // The inspector button deletes every PlayerPrefs key, not only the wheel's keys.
        PlayerPrefs.DeleteAll();
    }
}
