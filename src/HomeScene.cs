/*
 * Drives the home scene. Awake picks which extra button to show from the event end date. Start
 * then resets the popup gate, starts the home music, applies a once-a-day reset with delayed VIP
 * rewards, sets the top-right buttons and auto-opens at most one entry popup chosen by one-shot
 * flags in GameContext. GameContext.readyClickShowPopup is the shared gate: Start clears it, and
 * both a 0.68 s coroutine and a 1 s delay set it again. HomeButton and the back key handler check
 * it before acting. The scene subscribes to RestAPIClient.WhenHasOfferWall in Start and
 * unsubscribes in OnDestroy. Each frame, Update turns the Escape key into closing the topmost
 * known popup, or into showing the exit popup when no popup is open.
 */
using I2.Loc;
using DorleNoGame.Tools;
using SkyGameKit;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class HomeScene : MonoBehaviour {
    public GameObject btnNormalExtra;
    public GameObject btnHalloweenExtra;
    public GameObject popupExtra;
    public GameObject popupLuckyBox_Invi;
    public GameObject popupDailyLoginObj;
    public PopupThirtyDaysLogin popupThirtyDaysLogin;
    public PopupDailyLogin scripDailyLogin;
    public GameObject dailyLoginBtn;
    public GameObject popupCommunity;
    public GameObject popupLuckyWheel;
    public GameObject btnLuckyWheelObj;
    public GameObject btnOfferWallObj;
    public UISprite sBtnEndless;

    /// <summary>
    /// Holds the daily reward toast text. It stays empty unless a daily reward is added, and the
    /// toast is shown only when it is non-empty.
    /// </summary>
    private string notifi = string.Empty;
    private static HomeScene _instance;
    /// <summary>
    /// Finds the scene's HomeScene on first use and caches it. Unity's null check on a destroyed
    /// object triggers a fresh search, and the result is null if no HomeScene is loaded.
    /// </summary>
    public static HomeScene Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<HomeScene>();
            }
            return _instance;
        }
    }

    private bool readyClickBack;

    /// <summary>
    /// Runs before Start, so the correct extra button is already active before the scene's first
    /// frame.
    /// </summary>
    private void Awake()
    {
        GameContext.isInGameCampaign = false;
        CheckToShowButtonHalloween();
    }

    private void CheckToShowButtonHalloween()
    {
        // The event ends at midnight on the day after the configured day in November 2018 (the
        // last day of the month ends it on December 1). Both server time and device time must be
        // earlier than this for the halloween button to show.
        DateTime dateTimeFinishEventHalloween = new DateTime(2018, 11, 1, 0, 0, 0).AddDays(CacheFireBase.GetDayFinishEvent);
        // Both clocks are checked, so changing the device clock alone cannot keep the button
        // showing once the server time has passed the end date.
        if (CachePvp.dateTime < dateTimeFinishEventHalloween && DateTime.Now < dateTimeFinishEventHalloween)
        {
            btnHalloweenExtra.SetActive(true);
            btnNormalExtra.SetActive(false);
        }
        else
        {
            btnHalloweenExtra.SetActive(false);
            btnNormalExtra.SetActive(true);
        }
    }

    /// <summary>
    /// Steps run in this order: the gate is cleared, the daily reset is applied, the buttons are
    /// set up, and then the entry popup is chosen.
    /// </summary>
    void Start()
    {
        readyClickBack = true;
        // Cleared so that taps during the scene transition do not open popups. Both the coroutine
        // and the Delay in LoadDataStart set it back to true later.
        GameContext.readyClickShowPopup = false;
        StartCoroutine("ReadyClickButtonShowPopup");
        // The coroutine above waits in scaled time. Setting the scale to 1 in the same frame keeps
        // that wait from stalling if a previous scene left time paused.
        Time.timeScale = 1f;
        TCore.SoundManager.StopMainBG();
        TCore.SoundManager.StopMain2BG();
        TCore.SoundManager.PlayHomeBG();
        // Runs before AutoShowPopupStart, so the daily counters are reset before any popup reads
        // them.
        ChangeDataByDate();
        LoadDataStart();
        AutoShowPopupStart();
        GameContext.typeShowBarFromScene = GameContext.TypeShowBarFromScene.Home;
        // The handler is bound to a static event, so OnDestroy must remove it. Otherwise the event
        // would keep calling into this destroyed scene.
        RestAPIClient.WhenHasOfferWall += WhenHasOfferWall;
        new Mp.Pvp.CSSceneLoaded(0).Send(false);
    }
    /// <summary>
    /// Fired whenever RestAPIClient reports offer wall availability. The button can be turned on or
    /// off from here, but only when the level and version condition passes. Otherwise the button is
    /// left as it is.
    /// </summary>
    private void WhenHasOfferWall(bool hasOfferWall)
    {
        // The same unlock condition appears in SetActiveBtnOfferWall and must stay in step with
        // it. For example, an unlock level of 10 requires a max level of at least 11.
        if (CacheGame.GetMaxLevel3Difficult() > CacheFireBase.GetLevelUnlockOfferWall && CacheFireBase.GetVersionUnlockOfferWall <= 2)
        {
            btnOfferWallObj.SetActive(hasOfferWall);
            btnOfferWallObj.GetComponent<ButtonTopRightHome>().canShow = hasOfferWall;
        }
    }
    private void OnDestroy()
    {
        RestAPIClient.WhenHasOfferWall -= WhenHasOfferWall;
    }

    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so a held key is one step. The
        // 0.38 s gate in ReadyClickBack keeps quick presses apart.
        if (Input.GetKeyDown(KeyCode.Escape) && readyClickBack && GameContext.readyClickShowPopup)
        {
            // The 0.38 s cooldown and the sound start before the popup checks, so even a press
            // that returns early uses up the cooldown.
            StartCoroutine("ReadyClickBack");
            TCore.SoundManager.PlayShowPopup();
            // The chain is ordered by priority and only the first matching popup is handled. A
            // return leaves the matching popup open and skips everything below, so back does
            // nothing while a sync, notify, claim, clan or glory chest popup is active.
            if (PersistentSingleton<PopupManager>.Instance.IsSyncPopupActive())
            {
                return;
            }
            if (PersistentSingleton<PopupManager>.Instance.IsNotifyPopupActive())
            {
                return;
            }
            if (Singleton<PopupManagerDortalor>.Instance.IsActiveShopPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideShopPopup();
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsClaimPopupActive())
            {
                return;
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsVideoRewardPopupActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideVideoRewardPopup();
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsInvitePopupActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideInvitePopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveGiftCodePopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideGiftCodePopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveSettingPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideSettingPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveQAPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideQAPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveStarterPackPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideStarterPackPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveVipPackPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideVipPackPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActivePremiumPackPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HidePremiumPackPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveQuestOpenIAPPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideQuestOpenIAPPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveSelectAircraftPopup())
            {
                // When the aircraft selector was opened from the level selector, back reopens the
                // level selector before hiding the aircraft selector, returning the player to
                // where they came from.
                if (PopupSelectAircraft.openSelectFromType == SelectDeviceHandler.OpenSelectFromType.FromSelectLevel)
                {
                    Singleton<PopupManagerDortalor>.Instance.ShowSelectLevelPopup();
                }
                Singleton<PopupManagerDortalor>.Instance.HideSelectAircraftPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveSelectWingmanPopup())
            {
                if (PopupSelectWingman.openSelectFromType == SelectDeviceHandler.OpenSelectFromType.FromSelectLevel)
                {
                    Singleton<PopupManagerDortalor>.Instance.ShowSelectLevelPopup();
                }
                Singleton<PopupManagerDortalor>.Instance.HideSelectWingmanPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveSelectLevelPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideSelectLevelPopup();
            }
            else if (popupLuckyWheel.activeInHierarchy)
            {
                popupLuckyWheel.SetActive(false);
            }
            else if (popupCommunity.activeInHierarchy)
            {
                popupCommunity.SetActive(false);
            }
            else if (popupDailyLoginObj.activeInHierarchy)
            {
                popupDailyLoginObj.SetActive(false);
            }
            else if (popupThirtyDaysLogin.gameObject.activeInHierarchy)
            {
                // While the reward panel is showing, this branch still matches, so back does
                // nothing rather than falling through to other popups.
                if (!ThirtyDaysRewardPanel.isShowed)
                {
                    popupThirtyDaysLogin.gameObject.SetActive(false);
                }                
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveSelectAircraftPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideSelectAircraftPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveSelectWingmanPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideSelectWingmanPopup();
            }
            else if (popupLuckyBox_Invi.activeInHierarchy)
            {
                // Same rule as the thirty-day popup: back is ignored while the lucky box reward
                // panel is showing.
                if(!PanelReward.isShowed)
                {
                    popupLuckyBox_Invi.SetActive(false);
                }                
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsClanPopupActive())
            {
                return;
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsGloryChestPopupActive())
            {
                return;
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsProfilePopupActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideProfilePopup();
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsRankingPopupActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideRankingPopup();
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsRegisterPopupActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideRegisterPopup();
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsInvitePopupActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideInvitePopup();
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsVipInfoActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideVipInfo();
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsVipPopupActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideVipPopup();
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsCongratulationVipActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideCongratulationVip();
            }
            else if (PersistentSingleton<PopupManager>.Instance.IsMailPopupActive())
            {
                PersistentSingleton<PopupManager>.Instance.HideMailPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveBuyEventItemPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideBuyEventItemPopup();
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveHalloweenPopup())
            {
                Singleton<PopupManagerDortalor>.Instance.HideHalloweenPopup();
            }
            else if (popupExtra.activeInHierarchy)
            {
                popupExtra.SetActive(false);
            }
            else if (Singleton<PopupManagerDortalor>.Instance.IsActiveExitGamePopup())
            {
                // When the exit popup is already open, back closes it. Pressing again reopens it
                // through the final branch.
                Singleton<PopupManagerDortalor>.Instance.HideExitGamePopup();
            }
            else
            {
                // Reached only when none of the checked popups is active.
                Singleton<PopupManagerDortalor>.Instance.ShowExitGamePopup();
            }
        }
    }

    IEnumerator ReadyClickBack()
    {
        readyClickBack = false;
        // Real time is used so the cooldown still ends when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.38f);
        readyClickBack = true;
    }

    IEnumerator ReadyClickButtonShowPopup()
    {
        // Scaled time is used here. This works because Start has set timeScale to 1 before any
        // time passes.
        yield return new WaitForSeconds(0.68f);
        GameContext.readyClickShowPopup = true;
    }

    public void SetActiveBtnLuckyWheel()
    {
    }

    /// <summary>
    /// Can only turn the button on. When no offer wall is known yet at start, WhenHasOfferWall
    /// shows the button once one is reported.
    /// </summary>
    private void SetActiveBtnOfferWall()
    {
        if (OfferWallController.Instance != null && OfferWallController.Instance.isHasOfferWall)
        {
            if (CacheGame.GetMaxLevel3Difficult() > CacheFireBase.GetLevelUnlockOfferWall && CacheFireBase.GetVersionUnlockOfferWall <= 2)
            {
                btnOfferWallObj.SetActive(true);
                btnOfferWallObj.GetComponent<ButtonTopRightHome>().canShow = true;
            }
        }
    }

    void LoadDataStart()
    {
        SetActiveBtnLuckyWheel();
        SetActiveBtnOfferWall();
        // The daily login button may show only once the max level is above 2, so a value of 2
        // hides it and 3 allows it.
        if (CacheGame.GetMaxLevel3Difficult() > 2)
        {
            dailyLoginBtn.GetComponent<ButtonTopRightHome>().canShow = true;
        }
        else
        {
            dailyLoginBtn.GetComponent<ButtonTopRightHome>().canShow = false;
        }

        // Sets the same gate as ReadyClickButtonShowPopup, but after a full second of scaled time.
        this.Delay(1f, () =>
        {
            GameContext.readyClickShowPopup = true;
        });
    }




    /// <summary>
    /// At most one entry path runs, in this order: endless level select, event level select, the
    /// selector reopened after a try, and finally the daily login or thirty-day popup. Each
    /// GameContext flag is reset after use, so coming back to home does not open the same popup
    /// again.
    /// </summary>
    void AutoShowPopupStart()
    {
        switch (GameContext.typeLoadPopupSelectEndless)
        {
            case GameContext.TypeLoadPopupSelectEndless.Show:
                Singleton<PopupManagerDortalor>.Instance.ShowSelectLevelPopup();
                GameContext.typeLoadPopupSelectEndless = GameContext.TypeLoadPopupSelectEndless.NotShow;
                return;
        }

        switch (GameContext.typeLoadPopupSelectEvent)
        {
            case GameContext.TypeLoadPopupSelectEvent.Show:
                // The mode is set before both popups open, so the level selector opens in event
                // mode.
                GameContext.modeGamePlay = GameContext.ModeGamePlay.Events;
                Singleton<PopupManagerDortalor>.Instance.ShowHalloweenPopup();
                Singleton<PopupManagerDortalor>.Instance.ShowSelectLevelPopup();
                GameContext.typeLoadPopupSelectEvent = GameContext.TypeLoadPopupSelectEvent.NotShow;
                return;
        }

        if (GameContext.typeOpenSceneFromTry == GameContext.TypeOpenSceneFromTry.Home)
        {
            switch (GameContext.typeOpenPopupFromTry)
            {
                case GameContext.TypeOpenPopupFromTry.Aircraft:
                    Singleton<PopupManagerDortalor>.Instance.ShowSelectAircraftPopup(SelectDeviceHandler.OpenSelectFromType.FromHome, true);
                    break;
                case GameContext.TypeOpenPopupFromTry.Wingman:
                    Singleton<PopupManagerDortalor>.Instance.ShowSelectWingmanPopup(WingmanPosType.None, SelectDeviceHandler.OpenSelectFromType.FromHome, true);
                    break;
                default:
                    break;
            }
            // Reset even when the popup type matched no case, so the try state is consumed once.
            GameContext.typeOpenSceneFromTry = GameContext.TypeOpenSceneFromTry.NotShow;
        }
        else
        {
            // Login data is prepared only below the all-claimed state and only past level 2, which
            // matches the rule for the daily login button.
            if (CacheGame.GetClaimedAllGiftDailyLogin() != 1)
            {
                if (CacheGame.GetMaxLevel3Difficult() > 2)
                {
                    scripDailyLogin.SetDataStartPopup();
                    // The popup auto-opens only if the session flag is still set, the current
                    // day's claim status is 2 and fewer than 8 days have been counted. For
                    // example, day 8 never auto-opens.
                    if (GameContext.showPopupDailyLogin &&
                      CacheGame.GetStatusClaimDailyLogin(CacheGame.GetTotalDayLogin()) == 2 &&
                      CacheGame.GetTotalDayLogin() < 8)
                    {
                        // The 0.2 s delay lets popups opened in the same start settle. The daily
                        // popup then opens only if neither the starter pack nor the level selector
                        // is showing.
                        this.Delay(0.2f, () =>
                        {
                            if (!Singleton<PopupManagerDortalor>.Instance.IsActiveStarterPackPopup() &&
                              !Singleton<PopupManagerDortalor>.Instance.IsActiveSelectLevelPopup())
                            {
                                // The flag is cleared only when the popup actually opens, so a
                                // blocked attempt can be retried on a later return to home.
                                GameContext.showPopupDailyLogin = false;
                                popupDailyLoginObj.SetActive(true);
                            }
                        });
                    }
                }
            }
            else
            {
                // Once every daily gift is claimed, the thirty-day popup decides for itself
                // whether to open.
                popupThirtyDaysLogin.CheckToAutoShowPopup();
            }
        }
    }

    void ChangeDataByDate()
    {
        // Compares the stored day of the month with the server date's day. For example, a stored
        // 14 and a server day of 15 trigger the reset.
        if (CacheGame.GetLastDayOpenGame() != CachePvp.dateTime.Day)
        {
            CacheGame.SetTotalShowX3Coin(0);
            CacheGame.SetNumUseHourlyRewardOneDay(0);
            CacheGame.SetNumShowStarterPackInLose(0);
            // Counters are reset to their daily starting values. Most go to zero, but ad packs
            // start at 5 and endless plays at 5, and a new first end-game video index is drawn
            // from 1 to 5.
            CacheGame.SetRemainWatchAdsToGetPackToday(5);
            CacheGame.SetNumGemGetToday(0);
            CacheGame.SetNumCardGetToday(0);
            CacheGame.SetNumUseVideoEndGameOneDay(0);
            CacheGame.SetIndexRandomVideoEndGameFirst(UnityEngine.Random.Range(1, 6));
            CacheGame.SetTotalPlayEndless(5);

            // Rewards are granted one second after Start returns, once the rest of the scene has
            // run its own Start. The coin panel is still null-checked because the coins are added
            // through it.
            this.Delay(1f, () =>
            {
                if (CacheGame.GetBuyInfinityPack() == 1)
                {
                    if (Singleton<PanelCoinGem>.Instance != null)
                    {
                        Singleton<PanelCoinGem>.Instance.AddCoinTop(1000, "IAP", "inapp_gold_infinitypack_new");
                    }
                    // This assignment replaces the field, and the later lines append to it, so the
                    // infinity pack line always comes first in the toast.
                    notifi = ScriptLocalization.notifi_get_gold_infinity_pack + " : + 1000 gold" + Environment.NewLine;
                }

                if (VipBonusValue.itemLife > 0)
                {
                    CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + VipBonusValue.itemLife);
                    notifi += Environment.NewLine + ScriptLocalization.vip_daily_rewards + " : + 1life";
                }
                if (VipBonusValue.itemPowerUp > 0)
                {
                    CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + VipBonusValue.itemPowerUp);
                    notifi += Environment.NewLine + ScriptLocalization.vip_daily_rewards + " : + 1 PowerUp";
                }
                if (VipBonusValue.ticketLuckyWheel > 0)
                {
                    ZaltebexCacheGame.AddSpinTickets(VipBonusValue.ticketLuckyWheel);
                    notifi += Environment.NewLine + ScriptLocalization.vip_daily_rewards + " : +1 lucky wheel ticket";
                }
                // The toast appears only when at least one reward line was added.
                if (notifi != string.Empty)
                {
                    Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(notifi, true, 4f, 0.1f);
                }
            });
            // The day is saved right away, before the delayed rewards run, so reloading the scene
            // on the same day neither resets the counters again nor grants the rewards twice.
            CacheGame.SetLastDayOpenGame(CachePvp.dateTime.Day);
        }
    }
}
