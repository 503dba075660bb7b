/*
 * Runs the level-complete popup: on Start it places the panels, raises the saved max level, sends
 * analytics and schedules two delayed blocks. The 1.6 second block awards and saves stars and logs
 * the end of level; the 5.8 second block shows the top panels, may open the rate or end-game video
 * popup, may turn on the x4 offer and counts up score and coins. A rewarded video then pays extra
 * coins worked out from the coins collected and valueNhanCoin, which is 2 or 4. The remaining
 * buttons reset time scale and load another scene.
 */
using SkyGameKit;
using UnityEngine;
using DG.Tweening;
using DorleNoGame.Tools;

public class PopupGameComplete : MonoBehaviour
{
    public GameObject panelFirstRewardsLevel;
    public GameObject panelObjective;
    public GameObject panelSumary;

    public UISprite sStar1, sStar2, sStar3;
    public UILabel lGetStar1, lGetStar2, lGetStar3, lNumScore, lNumCoin, lNumLevel;

    public UI2DSprite btnVideoAdsSpr;
    public BoxCollider btnVideoAdsBox;
    public GameObject fxVideoAds;
    public UILabel lTextInBtnVideoAds, lNumGoldAddBtnVideoAds;
                
    public Sprite spriteHideBtnAds;
    /// <summary>
    /// Extra coins from the video: collected coins times the multiplier minus the collected coins,
    /// e.g. 150 coins at x2 gives 150 more.
    /// </summary>
    int numCoinAddVideoAds;

    public GameObject objIconVideoAds;

    string starShow;
    int valueRandom;

    /// <summary>
    /// Coin multiplier for the video, 2 unless RandomShowX4Coin sets it to 4; values above 2 also
    /// pick the x4 log events and source tag.
    /// </summary>
    int valueNhanCoin = 2;

    void Start()
    {
        // Runs before the max level is raised below, so it compares against the max level as it
        // was when the level was won.
        SetShowFirstRewards();

        // Unlocks the next level only when the furthest level was just beaten and it is below 64,
        // e.g. current 10 with max 10 makes max 11, while level 64 leaves max at 64.
        if (CacheGame.GetCurrentLevel() == CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign())
            && CacheGame.GetCurrentLevel() < 64)
        {
            CacheGame.SetMaxLevel(CacheGame.GetDifficultCampaign(), CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign())+1);
        }
        FirebaseLogSpaceWar.LogLevelComplete();
        FirebaseLogSpaceWar.LogLevelCompleteLv5();
        FirebaseLogSpaceWar.LogLevelCompleteLv10();
        FirebaseLogSpaceWar.LogTimePlayLevel(string.Empty + CacheGame.GetCurrentLevel(), Singleton<MainScene>.Instance.timePlayLevel);
        FirebaseLogSpaceWar.LogGoldIn(Singleton<PanelUITop>.Instance.curCoin, "Mission", "level" + CacheGame.GetCurrentLevel());
        FirebaseLogSpaceWar.LogGemIn(Singleton<PanelUITop>.Instance.curGem, "Mission", "level" + CacheGame.GetCurrentLevel());

        this.Delay(5.8f, () =>
        {
            if (CacheGame.GetMaxLevel3Difficult() > 2)
            {
                Singleton<PopupManagerDortalor>.Instance.ShowPanelBtnVideoTop();
            }
            Singleton<PopupManagerDortalor>.Instance.ShowPanelCoinGem();

            if (Singleton<PanelCoinGem>.Instance != null)
            {
                Singleton<PanelCoinGem>.Instance.AddCoinTop(0, "unknown", "unknown");
                Singleton<PanelCoinGem>.Instance.AddGemTop(0, "unknown", "unknown");
            }
            ChangeUiCampaign();
        }, true);

        // This block runs before the 5.8 second one, so the stars are saved before the popups and
        // the coin count-up appear.
        this.Delay(1.6f, () =>
        {
            SetNumStar();

            // Read after SetNumStar has saved new stars, so the log carries this run's result as
            // three 0/1 values, e.g. "1,0,1".
            string allStarStr = CacheGame.GetNumStarLevel(CacheGame.GetCurrentLevel(), 1, CacheGame.GetDifficultCampaign())
            + "," + CacheGame.GetNumStarLevel(CacheGame.GetCurrentLevel(), 2, CacheGame.GetDifficultCampaign())
            + "," + CacheGame.GetNumStarLevel(CacheGame.GetCurrentLevel(), 3, CacheGame.GetDifficultCampaign());
            CachePvp.Instance.LogEndLevel(CacheGame.GetCurrentLevel(), 1, Singleton<MainScene>.Instance.timePlayLevel, DortalorUtils.ChangeDifficultCampaignToInt(), allStarStr);
        }, true);
        
        // Runs at once, not delayed, so the ad icon matches the premium state from the first
        // frame.
        ChangeBtnVideoByPPack();
    }

    void ChangeBtnVideoByPPack()
    {
        if (ZaltebexCacheGame.IsAlreadyPurchasePremiumPack())
        {
            objIconVideoAds.SetActive(false);
        }
        else
        {
            objIconVideoAds.SetActive(true);
        }
    }

    void SetShowFirstRewards()
    {
        // The first-reward panel is shown only on Normal difficulty at the furthest level; the
        // other two panels are moved down 125 units to make room for it.
        if (CacheGame.GetCurrentLevel() == CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign()) && CacheGame.GetDifficultCampaign() == "Normal")
        {
            panelFirstRewardsLevel.SetActive(true);
            panelObjective.transform.localPosition = new Vector3(0, -75, 0);
            panelSumary.transform.localPosition = new Vector3(0, -450, 0);
        }
        else
        {
            panelFirstRewardsLevel.SetActive(false);
            panelObjective.transform.localPosition = new Vector3(0, 50, 0);
            panelSumary.transform.localPosition = new Vector3(0, -325, 0);
        }
    }

    void ChangeUiCampaign()
    {
        AutoShowOtherPopup();

        // Must run before the coin count-up ends, since that OnComplete reads valueNhanCoin for
        // the bonus label.
        if(CacheGame.GetTotalShowX3Coin() < 5 && CacheGame.GetMaxLevel3Difficult() > 2)
        {
            RandomShowX4Coin();
        }

        lNumLevel.text = I2.Loc.ScriptLocalization.level_upgrade + " : " + CacheGame.GetCurrentLevel();
        lNumScore.DOUILabelInt(0, Singleton<PanelUITop>.Instance.curScore, 2f).SetDelay(0.3f);
        lNumCoin.DOUILabelInt(0, Singleton<PanelUITop>.Instance.curCoin, 2f).SetDelay(0.5f).OnComplete(() =>
        {
            lNumGoldAddBtnVideoAds.gameObject.SetActive(true);
            // E.g. 120 coins at x4 gives 120 * 4 - 120 = 360, shown as "+360 Gold".
            numCoinAddVideoAds = Singleton<PanelUITop>.Instance.curCoin * valueNhanCoin - Singleton<PanelUITop>.Instance.curCoin;
            lNumGoldAddBtnVideoAds.text = "+" + numCoinAddVideoAds + " Gold";
        });
        TCore.SoundManager.PlayGameWinPopup();
    }
    void AutoShowOtherPopup()
    {
        // kiểm tra điều kiện có hiển thị popup rate ko sẽ hiển thị và return luôn ko cần check video end game nữa
        if (Singleton<MainScene>.Instance.CanShowPopupRate())
        {
            Singleton<PopupManagerDortalor>.Instance.ShowRatePopup();
        }
        else
        {
            Debug.LogError("timePlayLevel: " + Singleton<MainScene>.Instance.timePlayLevel);
            // The end-game video popup needs all four: over 60 seconds of play, an ad ready, fewer
            // than 5 uses today and a max level above 4.
            if (Singleton<MainScene>.Instance.timePlayLevel > 60
                && PersistentSingleton<OsAdsManager>.Instance.isRewardedVideoAvailable()
                && CacheGame.GetNumUseVideoEndGameOneDay() < 5
                && CacheGame.GetMaxLevel3Difficult() > 4)
            {
                Singleton<PopupManagerDortalor>.Instance.ShowVideoEndgamePopup();
            }
        }
    }

    void SetNumStar()
    {
        int star1 = CacheGame.GetNumStarLevel(CacheGame.GetCurrentLevel(), 1, CacheGame.GetDifficultCampaign());
        int star2 = CacheGame.GetNumStarLevel(CacheGame.GetCurrentLevel(), 2, CacheGame.GetDifficultCampaign());
        int star3 = CacheGame.GetNumStarLevel(CacheGame.GetCurrentLevel(), 3, CacheGame.GetDifficultCampaign());

        // Difficulty picks the star sprite; any other value leaves starShow as it was.
        switch (CacheGame.GetDifficultCampaign())
        {
            case "Normal": starShow = "icon_bluestar_ingame"; break;
            case "Hard": starShow = "icon_goldstar_ingame"; break;
            case "Hell": starShow = "icon_redstar_ingame"; break;
            default:
                break;
        }

        // Each star earned in this run starts 0.5 seconds after the previous earned one, e.g.
        // stars 1 and 3 earned give 5.6 and 6.1 seconds, since a star already owned does not add
        // to the delay.
        float timeDelayShow = 5.6f;

        // Stars already saved appear at once, without animation or sound.
        if (star1 == 1)
        {
            sStar1.spriteName = starShow;
            lGetStar1.color = Color.white;
        }
        else
        {
            // Star 1 needs no condition beyond finishing the level, so it is saved at once and its
            // sprite swap and scale-up are set to the same delay.
            CacheGame.SetNumStarLevel(CacheGame.GetCurrentLevel(), 1, 1, CacheGame.GetDifficultCampaign());

            LeanTween.delayedCall(timeDelayShow, () =>
            {
                sStar1.spriteName = starShow;
            }).setIgnoreTimeScale(true);

            sStar1.transform.DOScale(2f, 0.6f).SetDelay(timeDelayShow).OnComplete(() =>
            {
                sStar1.transform.localScale = Vector3.one;
                lGetStar1.color = Color.white;
                TCore.SoundManager.SoundStarWin();
            });
            timeDelayShow += 0.5f;
        }

        if (star2 == 1)
        {
            sStar2.spriteName = starShow;
            lGetStar2.color = Color.white;
        }
        else
        {
            // Star 2 is earned only when the level was finished without dying.
            if (Singleton<MainScene>.Instance.completeWithoutDying)
            {
                CacheGame.SetNumStarLevel(CacheGame.GetCurrentLevel(), 2, 1, CacheGame.GetDifficultCampaign());

                LeanTween.delayedCall(timeDelayShow, () =>
                {
                    sStar2.spriteName = starShow;
                }).setIgnoreTimeScale(true);

                sStar2.transform.DOScale(2f, 0.6f).SetDelay(timeDelayShow).OnComplete(() =>
                {
                    sStar2.transform.localScale = Vector3.one;
                    lGetStar2.color = Color.white;
                    TCore.SoundManager.SoundStarWin();
                });
                timeDelayShow += 0.5f;
            }
        }

        if (star3 == 1)
        {
            sStar3.spriteName = starShow;
            lGetStar3.color = Color.white;
        }
        else
        {
            // Star 3 needs the kill count to reach the number of enemies that can die.
            if (Singleton<MainScene>.Instance.numEnemyKilled >= Singleton<MainScene>.Instance.totalEnemyCanDie)
            {
                CacheGame.SetNumStarLevel(CacheGame.GetCurrentLevel(), 3, 1, CacheGame.GetDifficultCampaign());

                LeanTween.delayedCall(timeDelayShow, () =>
                {
                    sStar3.spriteName = starShow;
                }).setIgnoreTimeScale(true);

                sStar3.transform.DOScale(2f, 0.6f).SetDelay(timeDelayShow).OnComplete(() =>
                {
                    sStar3.transform.localScale = Vector3.one;
                    lGetStar3.color = Color.white;
                    TCore.SoundManager.SoundStarWin();
                });
            }
        }
    }

    void RandomShowX4Coin()
    {
        // Range with int bounds returns 1 to 99, so values 71 to 99, 29 of the 99, turn on the x4
        // offer.
        valueRandom = UnityEngine.Random.Range(1, 100);
        if(valueRandom > 70)
        {
            lTextInBtnVideoAds.text = "x4 Gold";
            valueNhanCoin = 4;
            // The counter checked by ChangeUiCampaign rises only when the offer is turned on, so
            // it allows at most 5 showings in all.
            CacheGame.SetTotalShowX3Coin(CacheGame.GetTotalShowX3Coin() +1 );
            btnVideoAdsSpr.GetComponent<Animator>().enabled = true;

            FirebaseLogSpaceWar.LogOtherEvent("Ad_ActiveX4Coin");
        }
    }

    public void ButtonRetry()
    {
        TCore.SoundManager.PlayClickButton();
        Time.timeScale = 1f;
        GameContext.typeLoadPopupSelectCampaign = GameContext.TypeLoadPopupSelectCampaign.Main_Click_Retry;
        Singleton<MainScene>.Instance.LoadNewSceneFromMain("SelectLevel");
        PersistentSingleton<OsAdsManager>.Instance.ShowInterstitialAds(OsAdsManager.LocationClickInterstitial.btn_Inter_RetryWin);
    }
    public void ButtonNextLevel()
    {
        TCore.SoundManager.PlayClickButton();
        Time.timeScale = 1f;
        // The first time the player leaves while max level is 4, the game goes to Home and the
        // flag is set so later wins go to level selection.
        if (CacheGame.GetFirtSessionGame()!= 1 && CacheGame.GetMaxLevel3Difficult() == 4)
        {
            Singleton<MainScene>.Instance.LoadNewSceneFromMain("Home");
            CacheGame.SetFirtSessionGame(1);
        }
        else
        {
            GameContext.typeLoadPopupSelectCampaign = GameContext.TypeLoadPopupSelectCampaign.Main_Click_Next;
            Singleton<MainScene>.Instance.LoadNewSceneFromMain("SelectLevel");
            PersistentSingleton<OsAdsManager>.Instance.ShowInterstitialAds(OsAdsManager.LocationClickInterstitial.btn_Inter_NextWin);
        }
    }
    public void BackListLevel()
    {
        TCore.SoundManager.PlayClickButton();
        Time.timeScale = 1f;
        GameContext.typeLoadPopupSelectCampaign = GameContext.TypeLoadPopupSelectCampaign.NotShow;
        // Only Normal mode goes back to level selection; every other mode goes Home.
        if (GameContext.modeGamePlay != GameContext.ModeGamePlay.Normal)
        {
            Singleton<MainScene>.Instance.LoadNewSceneFromMain("Home");
        }
        else
        {
            Singleton<MainScene>.Instance.LoadNewSceneFromMain("SelectLevel");
        }
    }
    public void ButtonShop()
    {
        TCore.SoundManager.PlayClickButton();
        Singleton<PopupManagerDortalor>.Instance.ShowShopPopup();
        if (Singleton<PopupShop>.Instance != null)
        {
            Singleton<PopupShop>.Instance.ChangeWhenOpenShop();
            Singleton<PopupShop>.Instance.SetShowGlowBtnShop();
            Singleton<PopupShop>.Instance.ShowPanelInShop(TypePanelShowInShop.Upgrade);
        }
        Singleton<PopupManagerDortalor>.Instance.ShowPanelCoinGem();

        if (Singleton<PanelCoinGem>.Instance != null)
        {
            Singleton<PanelCoinGem>.Instance.AddCoinTop(0, "unknown", "unknown");
            Singleton<PanelCoinGem>.Instance.AddGemTop(0, "unknown", "unknown");
        }

        FirebaseLogSpaceWar.LogClickButton("Upgrade");
    }
    public void ButtonVideoAds()
    {
        TCore.SoundManager.PlayClickButton();
        // Premium owners get the bonus at once without an ad or ad logs.
        if (ZaltebexCacheGame.IsAlreadyPurchasePremiumPack())
        {
            CallBackFinishVideoAds();
        }
        else
        {
            FirebaseLogSpaceWar.LogOtherEvent("Ad_ClickAdmob");
            FirebaseLogSpaceWar.LogOtherEvent("Ad_ClickDoubleCoin");
            if(valueNhanCoin > 2)
            {
                FirebaseLogSpaceWar.LogOtherEvent("Ad_ClickX4Coin");
            }

            if (PersistentSingleton<OsAdsManager>.Instance.isRewardedVideoAvailable())
            {
                // Listeners are added before the ad is shown; the close listener does nothing, so
                // closing without a reward keeps the button usable.
                PersistentSingleton<OsAdsManager>.Instance.AddRewardedListenner(CallBackFinishVideoAds);
                PersistentSingleton<OsAdsManager>.Instance.AddClosedListenner(CallBackClosedVideoAds);
                PersistentSingleton<OsAdsManager>.Instance.ShowRewardedAds(OsAdsManager.LocationClickVideo.btn_video_X2CoinWin);
                FirebaseLogSpaceWar.LogOtherEvent("Ad_ShowAdmob");
                FirebaseLogSpaceWar.LogOtherEvent("Ad_ShowAdsDoubleCoin");
                if (valueNhanCoin > 2)
                {
                    FirebaseLogSpaceWar.LogOtherEvent("Ad_ShowAdsX4Coin");
                }
            }
            else if(Singleton<PopupManagerDortalor>.Instance.readyShowNotifi)
            {
                Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_ads_not_available, false, 1.3f, 0.1f);
            }
        }
    }
    void CallBackFinishVideoAds()
    {
        // Greys out the button and turns off its collider, animation and effect so the bonus can
        // be claimed only once.
        btnVideoAdsSpr.color = Singleton<EffectList>.Instance.colorHideButton;
        btnVideoAdsSpr.GetComponent<TweenPosition>().enabled = false;
        btnVideoAdsSpr.GetComponent<Animator>().enabled = false;
        btnVideoAdsSpr.sprite2D = spriteHideBtnAds;
        btnVideoAdsBox.enabled = false;
        fxVideoAds.SetActive(false);

        // Animates the label from the base coins up to the multiplied total. The bonus is worked
        // out here too, as the claim can come before the coin count-up has finished.
        numCoinAddVideoAds = Singleton<PanelUITop>.Instance.curCoin * valueNhanCoin - Singleton<PanelUITop>.Instance.curCoin;
        lNumCoin.DOUILabelInt(Singleton<PanelUITop>.Instance.curCoin, Singleton<PanelUITop>.Instance.curCoin * valueNhanCoin, 2f).SetDelay(0.2f);

        // With a coin panel present the bonus goes through it, tagged x4 or x2 with the level;
        // otherwise the top panel's coin text is set to the bonus.
        if (Singleton<PanelCoinGem>.Instance != null)
        {
            if(valueNhanCoin > 2)
            {
                Singleton<PanelCoinGem>.Instance.AddCoinTop(numCoinAddVideoAds, "X4VideoMission", "level"+CacheGame.GetCurrentLevel());
            }
            else
            {
                Singleton<PanelCoinGem>.Instance.AddCoinTop(numCoinAddVideoAds, "X2VideoMission", "level" + CacheGame.GetCurrentLevel());
            }
        }
        else
        {
            Singleton<PanelUITop>.Instance.SetTextCoin(numCoinAddVideoAds);
        }

        if (Singleton<PopupShop>.Instance != null)
        {
            Singleton<PopupShop>.Instance.SetShowGlowBtnShop();
        }

        // Completion events are logged only for players who watched an ad, not for premium owners.
        if(!ZaltebexCacheGame.IsAlreadyPurchasePremiumPack())
        {
            FirebaseLogSpaceWar.LogOtherEvent("Ad_CompAdsDoubleCoin");
            if (valueNhanCoin > 2)
            {
                FirebaseLogSpaceWar.LogOtherEvent("Ad_CompAdsX4Coin");
            }
        }
    }
    void CallBackClosedVideoAds()
    {
    }
}
