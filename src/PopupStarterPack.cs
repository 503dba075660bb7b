/*
 * Shows and sells the starter pack. Start fills the price labels from the store's localized
 * product data. OnEnable and OnDisable add and remove OnPurchaseSuccessed on IAPCallbackManager. A
 * purchase of the pack's product grants the rewards through CallBackBuyPack, hides the buy button
 * and shows a delayed toast.
 */
using I2.Loc;
using SkyGameKit;
using TCore;
using UnityEngine;

public class PopupStarterPack : Singleton<PopupStarterPack>
{
    public GameObject panelWatchAdsBuyPack;
    public GameObject btnBuyPack;
    public UILabel lPrice_BeforeSale;
    public UILabel lPrice_StartPack;
    private bool isClickBtnPurchase;

    public UILabel discountPercent;
    private string productIapUse = "inapp_starterpack_v2";

    void Start()
    {
        // GetProductUse also sets the discount label text as a side effect.
        productIapUse = GetProductUse();

        // A price label is only written when the store returns data for the product; otherwise it
        // keeps its previous text.
        if (EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_gold_5usd") != null)
        {
            this.lPrice_BeforeSale.text = string.Empty + EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_gold_5usd").localizedPriceString;
        }

        if (EasyMobile.InAppPurchasing.GetProductLocalizedData(productIapUse) != null)
        {
            this.lPrice_StartPack.text = string.Empty + EasyMobile.InAppPurchasing.GetProductLocalizedData(productIapUse).localizedPriceString;
        }
    }

    private string GetProductUse()
    {
        this.discountPercent.text = "-85%";
        return "inapp_starterpack_v2";
    }

    public void Btn_Back()
    {
        SoundManager.PlayClickButton();
        if (PopupManagerDortalor.Instance != null)
        {
            PopupManagerDortalor.Instance.HideStarterPackPopup();
        }
    }

    public void Btn_BuyStarterPack()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct(productIapUse);
    }

    void OnEnable()
    {
        isClickBtnPurchase = false;
        // Paired with the removal in OnDisable so each enable adds one handler; without the
        // removal, reopening the popup would stack handlers and grant the reward once per handler.
        IAPCallbackManager.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
    }

    void OnDisable()
    {
        StopAllCoroutines();
        IAPCallbackManager.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
    }

    private void OnPurchaseSuccessed(string productName)
    {
        // Purchases of other products reach this handler too and are ignored by this id check.
        if (productName == productIapUse)
        {
            CallBackBuyPack();
            if (this.panelWatchAdsBuyPack.activeInHierarchy)
            {
                // Buying while the watch-ads panel is open resets the watch-ads counter to 0 and
                // closes that panel.
                CacheGame.SetNumberWatchAdsToGetPack(0);
                this.panelWatchAdsBuyPack.SetActive(false);
            }
        }
    }

    public void CallBackBuyPack()
    {
        CacheGame.SetSpaceShipIsUnlocked(2, 1);
        CacheGame.SetPurchasedStarterPack(1);
        if (PanelCoinGem.Instance != null)
        {
            // Coins and gems are credited only when PanelCoinGem exists, but the ship unlock and
            // purchased flag above are saved either way.
            PanelCoinGem.Instance.AddCoinTop(5000, "IAP", productIapUse);
            PanelCoinGem.Instance.AddGemTop(50, "IAP", productIapUse);
        }

        this.btnBuyPack.SetActive(false);
        ShowNotifiComplete(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " " + System.Environment.NewLine + "5.000 gold" + System.Environment.NewLine + "50 gem" + System.Environment.NewLine + "unlock Sky Wraith"));
        if (PanelBtnPack.Instance != null)
        {
            PanelBtnPack.Instance.ShowButtonStart();
        }
    }

    private void ShowNotifiComplete(string text)
    {
        // Waits 0.56 seconds of unscaled time, so the toast appears even when the time scale is
        // zero.
        LeanTween.delayedCall(0.56f, () =>
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(text, true);
        }).setIgnoreTimeScale(true);
    }
}
