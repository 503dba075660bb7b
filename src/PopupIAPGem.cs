/*
 * Runs the gem shop: gem packs sold only through the store, with the same reorder and doubling
 * logic as the gold shop but driven by the CachePvp gem settings. Awake saves each pack's start
 * position. Each OnEnable subscribes to IAPCallbackManager and rebuilds listGemGetUse from
 * listGemGetOrigi. Start fills store prices once, and OnPurchaseSuccessed credits gems from
 * listGemGetUse and shows a delayed toast.
 */
using DG.Tweening;
using EasyMobile;
using I2.Loc;
using DorleNoGame.Tools;
using SkyGameKit;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
public class PopupIAPGem : MonoBehaviour
{
    public UILabel lPrice_Inapp1Usd;
    public UILabel lPrice_Inapp5Usd;
    public UILabel lPrice_Inapp10Usd;
    public UILabel lPrice_Inapp20Usd;
    public UILabel lPrice_Inapp50Usd;
    public UILabel lPrice_InappGem100USD;
    public GameObject[] listItemSaleAllPack;
    public GameObject[] listPack;
    [HideInInspector]
    public List<Vector3> listPosOrigi;
    /// <summary>
    /// Base gems per pack, with seven entries; the doubling loops cover all seven, while
    /// OnPurchaseSuccessed reads indexes 0 to 5.
    /// </summary>
    public List<int> listGemGetOrigi = new List<int> { 80, 450, 1000, 2500, 2000, 7000, 16000 };
    /// <summary>
    /// Gems actually credited, recomputed from listGemGetOrigi on each enable so the doubling never
    /// compounds.
    /// </summary>
    List<int> listGemGetUse = new List<int> { 80, 450, 1000, 2500, 2000, 7000, 16000 };
    List<int> listShow = new List<int> { 6, 5, 4, 1, 2, 3 };
    List<int> listSale = new List<int> { 5, 4, 1 };
    private bool isClickBtnPurchase;
    private void Awake()
    {
        // Cleared first so there is exactly one saved slot per pack.
        listPosOrigi.Clear();
        for (int i = 0; i < listPack.Length; i++)
        {
            listPosOrigi.Add(listPack[i].transform.localPosition);
        }
    }

    // Use this for initialization
    void Start()
    {
        SetTextPrice();
    }

    public void SortItemBySever()
    {
        // Entry i of CachePvp.listOrdersGem is a 1-based pack number placed into saved slot i; for
        // {2,1}, pack 2 takes the first slot and pack 1 the second.
        for (int i = 0; i < CachePvp.listOrdersGem.Count; i++)
        {
            listPack[CachePvp.listOrdersGem[i] - 1].transform.localPosition = listPosOrigi[i];
        }
    }

    /// <summary>
    /// The global sale runs first and per-pack promotions second, because SetSaleAllPack rewrites
    /// every amount and sprite.
    /// </summary>
    public void SetSalePackStart()
    {
        SortItemBySever();
        SetSaleAllPack();
        SetListPackX2FirstBuy();
        if (PanelCoinGem.Instance != null)
        {
            PanelCoinGem.Instance.ShowGlowButtonIapGem();
        }
    }

    void SetSaleAllPack()
    {
        // Global x2 gives every pack the BG4 sprite and double gems. The off branch uses BG4_2 and
        // base amounts, so 1000 stays 1000 instead of 2000.
        if (CachePvp.serverX2PurchaseGem == 1)//Bật  sale cho tất cả 
        {
            for (int i = 0; i < listItemSaleAllPack.Length; i++)
            {
                listItemSaleAllPack[i].SetActive(true);
            }
            for (int i = 0; i < listGemGetOrigi.Count; i++)
            {
                listGemGetUse[i] = listGemGetOrigi[i] * 2;
            }
            for (int i = 0; i < listPack.Length; i++)
            {
                listPack[i].GetComponent<UISprite>().spriteName = "IAP_itemBG4";
            }
        }
        else//Bật sale riêng cho từng pack
        {
            for (int i = 0; i < listItemSaleAllPack.Length; i++)
            {
                listItemSaleAllPack[i].SetActive(false);
            }
            for (int i = 0; i < listGemGetOrigi.Count; i++)
            {
                listGemGetUse[i] = listGemGetOrigi[i];
            }
            for (int i = 0; i < listPack.Length; i++)
            {
                listPack[i].GetComponent<UISprite>().spriteName = "IAP_itemBG4_2";
            }
        }
    }

    void SetListPackX2FirstBuy()
    {
        if (CachePvp.listPromotionsGem == null)
        {
            return;
        }
        for (int i = 0; i < CachePvp.listPromotionsGem.Count; i++)
        {
            SetOnePackX2FirstBuy(CachePvp.listPromotionsGem[i]);
        }
    }
    /// <summary>
    /// indexPack is 1-based, and the call is ignored outside 1..listItemSaleAllPack.Length or when
    /// global x2 is on. For indexPack 2, gems become 450 * 2 = 900, and the pack gets the BG4
    /// sprite and its badge.
    /// </summary>
    void SetOnePackX2FirstBuy(int indexPack)
    {
        if (indexPack > listItemSaleAllPack.Length || indexPack < 1)
        {
            return;
        }
        if (CachePvp.serverX2PurchaseGem == 1)
        {
            return;
        }
        listGemGetUse[indexPack - 1] = listGemGetOrigi[indexPack - 1] * 2;
        listPack[indexPack - 1].GetComponent<UISprite>().spriteName = "IAP_itemBG4";
        listItemSaleAllPack[indexPack - 1].SetActive(true);
    }

    /// <summary>
    /// Only store prices are shown here; a label keeps its previous text when the store has no
    /// localized data for its product.
    /// </summary>
    private void SetTextPrice()
    {
        if (InAppPurchasing.GetProductLocalizedData("inapp_gem_1usd") != null)
        {
            lPrice_Inapp1Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gem_1usd").localizedPriceString;
        }
        if (InAppPurchasing.GetProductLocalizedData("inapp_gem_5usd") != null)
        {
            lPrice_Inapp5Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gem_5usd").localizedPriceString;
        }
        if (InAppPurchasing.GetProductLocalizedData("inapp_gem_10usd") != null)
        {
            lPrice_Inapp10Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gem_10usd").localizedPriceString;
        }
        if (InAppPurchasing.GetProductLocalizedData("inapp_gem_20usd") != null)
        {
            lPrice_Inapp20Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gem_20usd").localizedPriceString;
        }
        if (InAppPurchasing.GetProductLocalizedData("inapp_gem_50usd") != null)
        {
            lPrice_Inapp50Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gem_50usd").localizedPriceString;
        }
        if (InAppPurchasing.GetProductLocalizedData("inapp_gem_100usd") != null)
        {
            lPrice_InappGem100USD.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gem_100usd").localizedPriceString;
        }
    }

    /// <summary>
    /// The buttons only send the store request; the gems arrive later through OnPurchaseSuccessed.
    /// </summary>
    public void Btn_InApp_1USD()
    {
        TCore.SoundManager.PlayClickButton();
        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gem_1usd");
    }
    public void Btn_InApp_5USD()
    {
        TCore.SoundManager.PlayClickButton();
        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gem_5usd");

    }
    public void Btn_InApp_10USD()
    {
        TCore.SoundManager.PlayClickButton();
        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gem_10usd");

    }
    public void Btn_InApp_20USD()
    {
        TCore.SoundManager.PlayClickButton();
        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gem_20usd");

    }
    public void Btn_InApp_50USD()
    {
        TCore.SoundManager.PlayClickButton();
        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gem_50usd");

    }
    public void Btn_InApp_100USD()
    {
        TCore.SoundManager.PlayClickButton();
        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gem_100usd");

    }
    void OnEnable()
    {
        // Paired with the removal in OnDisable, so the handler is registered once per enable.
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
        SetSalePackStart();
    }
    void OnDisable()
    {
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
    }

    /// <summary>
    /// The amount is read at purchase time, so any active doubling applies; gold product ids from
    /// the shared event fall through to default.
    /// </summary>
    void OnPurchaseSuccessed(string productName)
    {
        switch (productName)
        {
            case "inapp_gem_1usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(listGemGetUse[0], "IAP", "inapp_gem_1usd");
                }
                ShowNotifiComplete(listGemGetUse[0], " gem");
                break;
            case "inapp_gem_5usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(listGemGetUse[1], "IAP", "inapp_gem_5usd");
                }
                ShowNotifiComplete(listGemGetUse[1], " gem");
                break;
            case "inapp_gem_10usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(listGemGetUse[2], "IAP", "inapp_gem_10usd");
                }
                ShowNotifiComplete(listGemGetUse[2], " gem");
                break;
            case "inapp_gem_20usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(listGemGetUse[3], "IAP", "inapp_gem_20usd");
                }
                ShowNotifiComplete(listGemGetUse[3], " gem");
                break;
            case "inapp_gem_50usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(listGemGetUse[4], "IAP", "inapp_gem_50usd");
                }
                ShowNotifiComplete(listGemGetUse[4], " gem");
                break;
            case "inapp_gem_100usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(listGemGetUse[5], "IAP", "inapp_gem_100usd");
                }
                ShowNotifiComplete(listGemGetUse[5], " gem");
                break;
            default:
                break;
        }
    }

    void ShowNotifiComplete(int numGemAdd, string typeGift)
    {
        // Ignores time scale, so the toast still appears while the game is paused; for example "
        // +900 gem" replaces %{reward}.
        LeanTween.delayedCall(0.56f, () =>
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + numGemAdd + typeGift));
        }).setIgnoreTimeScale(true);
    }
}
