/*
 * Sells a premium pack that grants 10000 gold and 10 power-ups, then hides the buy button for
 * seven days behind a countdown. Start fills prices only in the Home and SelectLevel scenes and
 * deactivates the object elsewhere. OnEnable picks the purchased or unpurchased layout from
 * ZaltebexCacheGame and subscribes to the IAPCallbackManager event, which leads to
 * CallBackBuyPack. The CountDown coroutine ticks every second until the stored expiry, then clears
 * the purchased flag.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopupPremiumPack : SkyGameKit.Singleton<PopupPremiumPack>
{
    public GameObject panelWatchAdsBuyPack;
    public GameObject btnBuyPack;
    [SerializeField] private GameObject popupPremiumPack;
    public UILabel lPrice_BeforeSale;
    public UILabel lPrice_PremiumPack;
    private bool isClickBtnPurchase;
    [SerializeField] private UILabel countdownTimeText;

    private void Start()
    {
        string activeSceneName = SceneManager.GetActiveScene().name;
        if (activeSceneName == "Home" || activeSceneName == "SelectLevel")
        {
            DelayGetLocalizeData();
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    private void DelayGetLocalizeData()
    {
        // lPrice_BeforeSale shows the inapp_20usd store price beside the pack's own price; either
        // label keeps its text when the store returns no data.
        if (EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_20usd") != null)
        {
            lPrice_BeforeSale.text = string.Empty + EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_20usd").localizedPriceString;
        }
        if (EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_premiumpack") != null)
        {
            lPrice_PremiumPack.text = string.Empty + EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_premiumpack").localizedPriceString;
        }
    }
    //========Purchase======//

    public void Btn_BuyPremiumPack()
    {
        TCore.SoundManager.PlayClickButton();
        DorleNoGame.Tools.PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_premiumpack");
    }

    private void OnEnable()
    {
        isClickBtnPurchase = false;
        // A stored purchase resumes the countdown from the persisted expiry instead of starting a
        // new seven days.
        if (ZaltebexCacheGame.IsAlreadyPurchasePremiumPack())
        {
            btnBuyPack.SetActive(false);
            countdownTimeText.gameObject.SetActive(true);
            panelWatchAdsBuyPack.SetActive(false);
            StartCoroutine(CountDown());
        }
        else
        {
            countdownTimeText.gameObject.SetActive(false);
            btnBuyPack.SetActive(true);
        }

        DorleNoGame.Tools.PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
    }
    private void OnDisable()
    {
        // Stopping coroutines here means the countdown runs only while the popup is enabled;
        // OnEnable starts it again.
        StopAllCoroutines();
        DorleNoGame.Tools.PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
    }
    private void OnPurchaseSuccessed(string productName)
    {
        if (productName == "inapp_premiumpack")
        {
            CallBackBuyPack();
            // After the pack is granted, a visible watch-ads panel is closed and its watch count
            // reset to 0.
            if (this.panelWatchAdsBuyPack.activeInHierarchy)
            {
                CacheGame.SetNumberWatchAdsToGetPack(0);
                this.panelWatchAdsBuyPack.SetActive(false);
            }
        }
    }

    //========End Purchase======//


    public void CallBackBuyPack()
    {
        ZaltebexCacheGame.SetAlreadyPurchasePremiumPack(true);
        // The expiry uses local DateTime.Now, the same clock CountDown compares against.
        ZaltebexCacheGame.SetPremiumPackExpiredTime(DateTime.Now.AddDays(7));
        CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + 10);
        if (PanelCoinGem.Instance != null)
        {
            PanelCoinGem.Instance.AddCoinTop(10000, "IAP", "inapp_premiumpack");
        }
        btnBuyPack.SetActive(false);
        ShowNotifiComplete(I2.Loc.ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", Environment.NewLine + "10.000 Gold" + Environment.NewLine + "10 Power-up"));
        countdownTimeText.gameObject.SetActive(true);
        btnBuyPack.SetActive(false);
        StartCoroutine(CountDown());
    }

    void ShowNotifiComplete(string text)
    {
        // Waits 0.6 s on a timer that ignores time scale before showing the toast.
        LeanTween.delayedCall(0.6f, () =>
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(text);
        }).setIgnoreTimeScale(true);
    }

    public bool IsPurchased
    {
        get
        {
            // Reads the persisted flag, not the button's state.
            return ZaltebexCacheGame.IsAlreadyPurchasePremiumPack();
        }
    }
    public void OnClickButtonPremiumPack()
    {
        TCore.SoundManager.PlayClickButton();
        popupPremiumPack.SetActive(true);
    }

    public void OnClickButtonBack()
    {
        TCore.SoundManager.PlayClickButton();
        if (PopupManagerDortalor.Instance != null)
        {
            PopupManagerDortalor.Instance.HidePremiumPackPopup();
        }
    }

    /// <summary>
    /// Shows the button and clears the flag without changing the stored expiry.
    /// </summary>
    public void ResetPurchase()
    {
        btnBuyPack.gameObject.SetActive(true);
        ZaltebexCacheGame.SetAlreadyPurchasePremiumPack(false);
    }

    private IEnumerator CountDown()
    {
        DateTime expiredTime = ZaltebexCacheGame.GetPremiumPackTimeExpiredTime();
        while (DateTime.Now < expiredTime)
        {
            TimeSpan interval = expiredTime - DateTime.Now;
            // Days fold into hours, so a span longer than a day still reads right: 1 day 2 h 3 min
            // 4 s shows "26:03:04".
            string time = string.Format("{0:00}:{1:00}:{2:00}", interval.Hours + interval.Days * 24, interval.Minutes, interval.Seconds);
            countdownTimeText.text = I2.Loc.ScriptLocalization.msg_premium_pack_time_again.Replace("%{time}", time);
            yield return new WaitForSeconds(1);
        }
        // Reached at expiry, or at once if the expiry has already passed when the coroutine
        // starts: the buy layout returns, the flag is cleared and PvpUtil.SendUpdatePlayer is
        // called.
        countdownTimeText.gameObject.SetActive(false);
        btnBuyPack.SetActive(true);
        ZaltebexCacheGame.SetAlreadyPurchasePremiumPack(false);
        PvpUtil.SendUpdatePlayer();
    }
}
