/*
 * Runs the popup offered after a level that pays out a set of gifts for watching a rewarded video.
 * Start builds a reward-sheet key from the current world and a rotating index, fills the reward
 * slots from that sheet row and starts a countdown that hides the popup when it runs out. The
 * video button stops the countdown and either grants the gifts at once or waits for the ad's
 * reward callback. CallBackFinishVideoAds then grants each slot's gift through AddGiftToPlayer,
 * which leaves the type and amount in two fields that the reward popup reads right after. Each
 * disable of the object raises the daily use count, so the next showing moves to the next sheet
 * row.
 */
using SkyGameKit;
using UnityEngine;
using DG.Tweening;
using DorleNoGame.Tools;
using Sheet;

public class PopupEndGameVideo : MonoBehaviour
{
    public UILabel lTime;

    /// <summary>
    /// One slot per gift, filled by index from the sheet row; the row's lists need at least this
    /// many entries.
    /// </summary>
    public ListItemReward[] listItemReward;
    string listTextGiftToast;

    Tweener tweenlTimeID;

    string keyGetData;
    bool videoCallBackFinish;

    /// <summary>
    /// Written by AddGiftToPlayer and read by ShowOneItem straight after, so they only hold the
    /// gift most recently granted.
    /// </summary>
    GameContext.TypeItemInPopupItemReward typeItemPopupItemReward;
    int numItemPopupItemReward;

    [System.Serializable]
    public class ListItemReward
    {
        [Tooltip("Item sẽ nhận được")]
        public UISprite sItem;
        public UILabel lValue;
    }

    void Start()
    {
        // For non-negative counts this gives 1 to 5, e.g. 3 uses today and a first index of 4 give
        // (3 + 4) % 5 + 1 = 3, so world 2 reads row "World2Show3".
        int indexLevel = (CacheGame.GetNumUseVideoEndGameOneDay() + CacheGame.GetIndexRandomVideoEndGameFirst()) % 5 + 1;
        keyGetData = "World" + CacheGame.GetCurrentWorld() + "Show" + indexLevel;
        Debug.LogError("PopupEndGameVideo keyGetData: " + keyGetData);

        StartTimer();
        ShowGiftInReward();
    }

    public void StartTimer()
    {
        // Counts the label from 10 to 0 over 15 seconds after a 0.2 second wait; SetUpdate(true)
        // lets DOTween run it whatever Time.timeScale is, so it still counts down in a paused
        // game.
        tweenlTimeID = lTime.DOUILabelInt(10, 0, 15f)
            .SetDelay(0.2f)
            .SetUpdate(true)
            .OnComplete(() => {
                Debug.Log("completed Video");
                Singleton<PopupManagerDortalor>.Instance.HideVideoEndgamePopup();
            });
    }
    private void OnDisable()
    {
        // Counts one daily use for each disable, whether or not the video was watched.
        CacheGame.SetNumUseVideoEndGameOneDay(CacheGame.GetNumUseVideoEndGameOneDay() + 1);
    }
    public void ButtonVideoAds()
    {
        TCore.SoundManager.PlayClickButton();
        // Premium owners skip the ad; the countdown is killed first so its OnComplete cannot hide
        // the popup while rewards are handed out.
        if (ZaltebexCacheGame.IsAlreadyPurchasePremiumPack())
        {
            tweenlTimeID.Kill();
            CallBackFinishVideoAds();
        }
        else if (PersistentSingleton<OsAdsManager>.Instance.isRewardedVideoAvailable())
        {
            tweenlTimeID.Kill();
            // Both listeners are added before the ad is shown so the reward and close callbacks
            // are in place when the ad reports back.
            PersistentSingleton<OsAdsManager>.Instance.AddRewardedListenner(CallBackFinishVideoAds);
            PersistentSingleton<OsAdsManager>.Instance.AddClosedListenner(CallBackClosedVideoAds);
            PersistentSingleton<OsAdsManager>.Instance.ShowRewardedAds(OsAdsManager.LocationClickVideo.btn_video_EndGame);
        }
        else if (Singleton<PopupManagerDortalor>.Instance.readyShowNotifi)
        {
            // If no ad is ready the countdown keeps running, and the toast appears only when the
            // manager allows notifications.
            Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_ads_not_available, false, 1.3f, 0.1f);
        }
    }

    public void ButtonClose()
    {
        // The countdown is killed so that its OnComplete cannot hide a popup shown later.
        tweenlTimeID.Kill();
        Singleton<PopupManagerDortalor>.Instance.HideVideoEndgamePopup();
    }

    void CallBackFinishVideoAds()
    {
        // Set before anything else so a close callback that comes after this one does not try to
        // hide the popup a second time.
        videoCallBackFinish = true;
        Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();
        PopupItemReward popupItemReward = Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"].GetComponent<PopupItemReward>();
        popupItemReward.ShowListItem(listItemReward.Length);

        for (int i = 0; i < listItemReward.Length; i++)
        {
            // The slot order on the sheet matches the order in ShowGiftInReward, so the gifts
            // granted are the ones that were shown.
            string typeGift = EndGameVideoRewardSheet.Get(keyGetData).typeGiftList[i];
            int numGift = EndGameVideoRewardSheet.Get(keyGetData).numGiftList[i];
            AddGiftToPlayer(typeGift, numGift);

            // Slots in the reward popup are numbered from 1, so sheet entry 0 goes to slot 1.
            popupItemReward.ShowOneItem(i + 1, typeItemPopupItemReward, numItemPopupItemReward);
        }
        Singleton<PopupManagerDortalor>.Instance.HideVideoEndgamePopup();
    }
    void CallBackClosedVideoAds()
    {
        // A close without a reward hides the popup; the flag is then cleared so the next video
        // starts fresh.
        if (!videoCallBackFinish)
        {
            Singleton<PopupManagerDortalor>.Instance.HideVideoEndgamePopup();
        }
        videoCallBackFinish = false;
    }

    void ShowGiftInReward()
    {
        for (int i = 0; i < listItemReward.Length; i++)
        {
            string typeGift = EndGameVideoRewardSheet.Get(keyGetData).typeGiftList[i];
            int numGift = EndGameVideoRewardSheet.Get(keyGetData).numGiftList[i];
            listItemReward[i].lValue.text = string.Empty + numGift;
            SetTypeGiftInItemReWard(typeGift, listItemReward[i].sItem);
            // Amounts below 1, such as 0, hide the number and show only the icon.
            if (numGift < 1)
            {
                listItemReward[i].lValue.gameObject.SetActive(false);
            }
            else
            {
                listItemReward[i].lValue.gameObject.SetActive(true);
            }
        }
    }

    void SetTypeGiftInItemReWard(string typeItem, UISprite spriteItemGift)
    {
        // A type not listed here leaves the sprite as it was, and all four box types share the
        // same card icon.
        switch (typeItem)
        {
            case "Gold":
                spriteItemGift.spriteName = "icon_coin";
                break;
            case "PowerUp":
                spriteItemGift.spriteName = "icon_dailyquest_powerup";
                break;
            case "EMP":
                spriteItemGift.spriteName = "icon_dailyquest_time";
                break;
            case "Life":
                spriteItemGift.spriteName = "icon_dailyquest_life";
                break;
            case "Gem":
                spriteItemGift.spriteName = "icon_daily_quest_gem";
                break;
			case "BoxCard1":
				spriteItemGift.spriteName = "card_R";
                break;
			case "BoxCard2":
				spriteItemGift.spriteName = "card_R";
                break;
			case "BoxCard3":
				spriteItemGift.spriteName = "card_R";
                break;
			case "BoxCard4":
				spriteItemGift.spriteName = "card_R";
                break;
        }
    }
    void AddGiftToPlayer(string giftType, int numGift)
    {
        // Set before the switch so every case, and any unlisted type, reports the sheet amount
        // unless a box case replaces it.
        numItemPopupItemReward = numGift;
        switch (giftType)
        {
            case "Gold":
                // With no coin panel in the scene no gold is added here, though the popup fields
                // are still set.
                if (Singleton<PanelCoinGem>.Instance != null)
                {
                    Singleton<PanelCoinGem>.Instance.AddCoinTop(numGift, "VideoEndGame", "unknown");
                }
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.Gold;
                break;
            case "Gem":
                if (Singleton<PanelCoinGem>.Instance != null)
                {
                    Singleton<PanelCoinGem>.Instance.AddGemTop(numGift, "VideoEndGame", "unknown");
                }
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.Gem;
                break;
            case "PowerUp":
                CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + numGift);
                TCore.SoundManager.PlayClickButton();
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.PowerUp;
                break;
            case "EMP":
                CacheGame.SetTotalItemActiveSkill(CacheGame.GetTotalItemActiveSkill() + numGift);
                TCore.SoundManager.PlayClickButton();
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.EMP;
                break;
            case "Life":
                CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + numGift);
                TCore.SoundManager.PlayClickButton();
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.Life;
                break;
			case "BoxCard1":
				// The box cases draw one box and then copy the type and amount that GetCardInBox
				// reports for the card drawn, in place of the sheet amount.
				GetCardInBox.GetCardInBoxByRate("VideoEndGame", "BoxCard1",1);
				typeItemPopupItemReward = GetCardInBox.typeItemPopupItemReward;
				numItemPopupItemReward = GetCardInBox.numItemPopupItemReward;
				break;
			case "BoxCard2":
				GetCardInBox.GetCardInBoxByRate("VideoEndGame", "BoxCard2",1);
				typeItemPopupItemReward = GetCardInBox.typeItemPopupItemReward;
				numItemPopupItemReward = GetCardInBox.numItemPopupItemReward;
				break;
			case "BoxCard3":
				GetCardInBox.GetCardInBoxByRate("VideoEndGame", "BoxCard3",1);
				typeItemPopupItemReward = GetCardInBox.typeItemPopupItemReward;
				numItemPopupItemReward = GetCardInBox.numItemPopupItemReward;
				break;
			case "BoxCard4":
				GetCardInBox.GetCardInBoxByRate("VideoEndGame", "BoxCard4",1);
				typeItemPopupItemReward = GetCardInBox.typeItemPopupItemReward;
				numItemPopupItemReward =GetCardInBox.numItemPopupItemReward;
				break;
        }
    }
}
