/*
 * Shows and sells the VIP pack, choosing between a regular and a sale product from
 * GameContext.serverSaleVipPack. OnEnable picks the product and the visible buy button before
 * subscribing to IAPCallbackManager's purchase event. As a result, the id that Btn_BuyVipPack buys
 * and the id that OnPurchaseSuccessed matches stay the same while the popup is open. Start fills
 * price labels for both layouts from the store's localized data. A matching purchase grants a
 * ship, a wingman, skill items, a weapon and coins, hides both buy buttons, saves the purchased
 * flag and shows a delayed toast.
 */
using I2.Loc;
using SkyGameKit;
using TCore;
using UnityEngine;
using DG.Tweening;
using com.ootii.Messages;

public class PopupVipPack : Singleton<PopupVipPack>
{
    public GameObject panelWatchAdsBuyPack;


    public UILabel lPrice_BeforeSale;
    public UILabel lPrice_VipPack;

    /// <summary>
    /// Filled from the same products as lPrice_BeforeSale and lPrice_VipPack.
    /// </summary>
    public UILabel lPrice_BeforeSale_Sever;
    public UILabel lPrice_VipPack_Sever;
    public UILabel lPrice_VipPack_Sale;

    private bool isClickBtnPurchase;

    public UILabel discountPercent;
    public GameObject objButton20Usd, objButtonSale15Usd;

    public UILabel lVipPoint;

    /// <summary>
    /// Overwritten by GetProductUse on every OnEnable, so this initial value only matters before
    /// the first enable.
    /// </summary>
    private string productIapUse = "inapp_vippack_sale_lv2";

    void Start()
    {
        DelayGetLocalizeData();
    }

    /// <summary>
    /// Each label is written only when the store returns data for its product; labels without data
    /// keep their previous text.
    /// </summary>
    private void DelayGetLocalizeData()
    {
        if (EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_beforesale") != null)
        {
            this.lPrice_BeforeSale.text = string.Empty + EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_beforesale").localizedPriceString;
        }

        if (EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_sale_lv2") != null)
        {
            this.lPrice_VipPack.text = string.Empty + EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_sale_lv2").localizedPriceString;
        }

        if (EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_beforesale") != null)
        {
            this.lPrice_BeforeSale_Sever.text = string.Empty + EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_beforesale").localizedPriceString;
        }

        if (EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_sale_lv2") != null)
        {
            this.lPrice_VipPack_Sever.text = string.Empty + EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_sale_lv2").localizedPriceString;
        }

        if (EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_sale_lv3") != null)
        {
            this.lPrice_VipPack_Sale.text = string.Empty + EasyMobile.InAppPurchasing.GetProductLocalizedData("inapp_vippack_sale_lv3").localizedPriceString;
        }
    }

    private void GetProductUse()
    {
        // With the flag off it shows the regular button, -60% and product lv2; with the flag on it
        // shows the sale button, -75% and product lv3. The VIP point label reads +20 in both
        // cases.
        if (!GameContext.serverSaleVipPack)
        {
            this.objButton20Usd.SetActive(true);
            this.objButtonSale15Usd.SetActive(false);
            discountPercent.text = "-60%";
            lVipPoint.text = "+20";
            productIapUse = "inapp_vippack_sale_lv2";
        }
        else
        {
            this.objButton20Usd.SetActive(false);
            this.objButtonSale15Usd.SetActive(true);
            discountPercent.text = "-75%";
            lVipPoint.text = "+20";
            productIapUse = "inapp_vippack_sale_lv3";
        }
    }

    public void Btn_Back()
    {
        SoundManager.PlayClickButton();
        if (PopupManagerDortalor.Instance != null)
        {
            PopupManagerDortalor.Instance.HideVipPackPopup();
        }
    }

    public void Btn_BuyVipPack()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct(productIapUse);
    }

    void OnEnable()
    {
        isClickBtnPurchase = false;
        // Runs on every enable, so a change of the server flag between openings switches the
        // product and button before the next purchase.
        GetProductUse();
        IAPCallbackManager.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
    }

    void OnDisable()
    {
        StopAllCoroutines();
        IAPCallbackManager.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
    }

    private void OnPurchaseSuccessed(string productName)
    {
        if (productName == productIapUse)
        {
            CallBackBuyPack();
            if (panelWatchAdsBuyPack.activeInHierarchy)
            {
                CacheGame.SetNumberWatchAdsToGetPack(0);
                panelWatchAdsBuyPack.SetActive(false);
            }
        }
    }

    public void CallBackBuyPack()
    {
        CacheGame.SetSpaceShipIsUnlocked(7, 1);
        CacheGame.SetWingManIsUnlocked(3, 1);
        // Adds 10 to the stored active-skill item count, so 3 becomes 13.
        CacheGame.SetTotalItemActiveSkill(CacheGame.GetTotalItemActiveSkill() + 10);
        ZaltebexCacheGame.SetAlreadyUnlockWeapon();
        PanelCoinGem.Instance.AddCoinTop(50000, "IAP", productIapUse);
        // Broadcasts OnSelectDeviceItemChange only after the unlocks and coins are saved, so
        // listeners read the new state.
        MessageDispatcher.SendMessage("OnSelectDeviceItemChange", 0f);
        this.objButton20Usd.SetActive(false);
        this.objButtonSale15Usd.SetActive(false);
        CacheGame.SetPurchasedVIPPack(1);
        if (PanelBtnPack.Instance != null)
        {
            PanelBtnPack.Instance.ShowButtonStart();
        }
        ShowNotifiComplete(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", System.Environment.NewLine + "50.000 gold" + System.Environment.NewLine + "unlock Twilight x" + System.Environment.NewLine + "LaserDrone" + System.Environment.NewLine + "10 ActiveSkill Items"));
    }

    private void ShowNotifiComplete(string text)
    {
        float dummyValue = 0;
        // Tweens a throwaway float from 0 to 1 over 0.56 seconds purely as a timer.
        // SetUpdate(true) makes the tween run on unscaled time, and OnComplete shows the toast.
        DOTween.To(() => dummyValue
        , x => dummyValue = x, 1, 0.56f).SetUpdate(true).OnComplete(() =>
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(text, true);
        });
    }
}
