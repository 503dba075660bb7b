/*
 * Runs the gold shop: six gold packs plus a one-time infinity pack, each bought with gems or
 * through the store depending on CacheFireBase.GetTypeBuyGold. Awake records where each pack
 * starts. Each OnEnable subscribes to the IAPCallbackManager success event and calls
 * SetSalePackStart, which reorders packs from CachePvp.listOrdersGold and rebuilds listCoinGetUse
 * from listCoinGetOrigi using the server's global x2 flag and per-pack promotions. Start fills the
 * price labels once. Both the gem path and store callbacks end in OnPurchaseSuccessed, which
 * credits gold from listCoinGetUse and shows a delayed toast.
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

public class PopupIAP : MonoBehaviour
{
    /// <summary>
    /// Gem costs used when GetTypeBuyGold is not 1; SetTextPrice shows them on the labels and the
    /// matching button passes them to BuyByGem.
    /// </summary>
    private const int PRICE_GEM_1 = 80;
    private const int PRICE_GEM_5 = 400;
    private const int PRICE_GEM_10 = 800;
    private const int PRICE_GEM_20 = 2000;
    private const int PRICE_GEM_50 = 6000;
    private const int PRICE_GEM_100 = 12000;
    private const int PRICE_GEM_INFINITY = 800;
    public GameObject[] listIconGem;
    public GameObject[] listIconVip;

    public UIScrollView scrollViewPopupIAP;
    public GameObject objInfinityPack;
    /// <summary>
    /// Fixed gold for the infinity pack; the sale logic never doubles it, unlike the six packs.
    /// </summary>
    public int numCoin_InappInfinity = 10000;
    public UILabel lPrice_Inapp1Usd;
    public UILabel lPrice_Inapp5Usd;
    public UILabel lPrice_Inapp10Usd;
    public UILabel lPrice_Inapp20Usd;
    public UILabel lPrice_Inapp50Usd;
    public UILabel lPrice_InappGem100USD;
    public UILabel lPrice_InfinityPack;
    /// <summary>
    /// Sale badges, indexed like listPack; SetOnePackX2FirstBuy checks its 1-based index against
    /// this array's length.
    /// </summary>
    public GameObject[] listItemSaleAllPack;
    /// <summary>
    /// Pack tiles; index i here shares its index with listCoinGetUse and listItemSaleAllPack, so
    /// the three must stay in the same order.
    /// </summary>
    public GameObject[] listPack;
    [HideInInspector]
    public List<Vector3> listPosOrigi;
    /// <summary>
    /// Base gold per pack, never written by this class; each recompute starts from these values, so
    /// reopening the popup never compounds the doubling.
    /// </summary>
    public List<int> listCoinGetOrigi = new List<int> { 2000, 12000, 25000, 60000, 170000, 400000 };
    /// <summary>
    /// Gold actually credited, rebuilt on every enable; the copy loops index it by
    /// listCoinGetOrigi.Count, so it needs at least as many entries.
    /// </summary>
    List<int> listCoinGetUse = new List<int> { 2000, 12000, 25000, 60000, 170000, 400000 };
    List<int> listShow = new List<int> { 6, 5, 4, 1, 2, 3 };
    List<int> listSale = new List<int> { 5, 4, 1 };
    private bool isClickBtnPurchase;

    private void Awake()
    {
        // Cleared first so the list holds exactly one slot per pack even if it was serialized with
        // entries.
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

    /// <summary>
    /// Each entry of CachePvp.listOrdersGold is a 1-based pack number, and its position in the list
    /// is the slot that pack takes. For {3,1,2}, pack 3 moves to the first saved slot, pack 1 to
    /// the second and pack 2 to the third. This relies on Awake having filled listPosOrigi first.
    /// </summary>
    public void SortItemBySever()
    {
        for (int i = 0; i < CachePvp.listOrdersGold.Count; i++)
        {
            listPack[CachePvp.listOrdersGold[i] - 1].transform.localPosition = listPosOrigi[i];
        }
    }

    /// <summary>
    /// Order matters: SetSaleAllPack resets every amount and sprite, and SetListPackX2FirstBuy then
    /// applies per-pack doubling on top. Reversed, the reset would erase the promotions. Once the
    /// persisted flag says the infinity pack was bought, that pack is hidden and the scroll view is
    /// reset to its start position.
    /// </summary>
    public void SetSalePackStart()
    {
        SortItemBySever();
        SetSaleAllPack();
        SetListPackX2FirstBuy();
        if (PanelCoinGem.Instance != null)
        {
            PanelCoinGem.Instance.ShowGlowButtonIapGold();
        }
        if (CacheGame.GetBuyInfinityPack() == 1)
        {
            objInfinityPack.SetActive(false);
            scrollViewPopupIAP.ResetPosition();
        }
    }

    void SetSaleAllPack()
    {
        // With the global flag on, every pack gets a badge, the BG3 sprite and double gold, so
        // 12000 becomes 24000. Otherwise everything returns to base amounts and BG2, so that
        // per-pack promotions can be applied afterwards.
        if (CachePvp.serverX2PurchaseGold == 1)//Bật  sale cho tất cả 
        {
            for (int i = 0; i < listItemSaleAllPack.Length; i++)
            {
                listItemSaleAllPack[i].SetActive(true);
            }
            for (int i = 0; i < listCoinGetOrigi.Count; i++)
            {
                listCoinGetUse[i] = listCoinGetOrigi[i] * 2;
            }
            for (int i = 0; i < listPack.Length; i++)
            {
                listPack[i].GetComponent<UISprite>().spriteName = "IAP_itemBG3";
            }
        }
        else//Bật sale riêng cho từng pack
        {
            for (int i = 0; i < listItemSaleAllPack.Length; i++)
            {
                listItemSaleAllPack[i].SetActive(false);
            }
            for (int i = 0; i < listCoinGetOrigi.Count; i++)
            {
                listCoinGetUse[i] = listCoinGetOrigi[i];
            }
            for (int i = 0; i < listPack.Length; i++)
            {
                listPack[i].GetComponent<UISprite>().spriteName = "IAP_itemBG2";
            }
        }
    }

    void SetListPackX2FirstBuy()
    {
        // With no promotion list there is no per-pack doubling, and the amounts stay as
        // SetSaleAllPack left them.
        if (CachePvp.listPromotionsGold == null)
        {
            return;
        }
        for (int i = 0; i < CachePvp.listPromotionsGold.Count; i++)
        {
            SetOnePackX2FirstBuy(CachePvp.listPromotionsGold[i]);
        }
    }
    /// <summary>
    /// indexPack is 1-based, and values outside 1..listItemSaleAllPack.Length are ignored. It
    /// returns when the global x2 is on, so a pack is never doubled twice. For indexPack 3,
    /// listCoinGetUse[2] becomes 25000 * 2 = 50000.
    /// </summary>
    void SetOnePackX2FirstBuy(int indexPack)
    {
        if (indexPack > listItemSaleAllPack.Length || indexPack < 1)
        {
            return;
        }
        if (CachePvp.serverX2PurchaseGold == 1)
        {
            return;
        }
        listCoinGetUse[indexPack - 1] = listCoinGetOrigi[indexPack - 1] * 2;
        listPack[indexPack - 1].GetComponent<UISprite>().spriteName = "IAP_itemBG3";
        listItemSaleAllPack[indexPack - 1].SetActive(true);
    }

    private void SetTextPrice()
    {
        // Any value other than 1 means gold is sold for gems: the labels show fixed gem prices and
        // the gem icons replace the VIP icons. This runs only from Start, so the labels are set
        // once per object.
        if (CacheFireBase.GetTypeBuyGold != 1)
        {
            lPrice_Inapp1Usd.text = string.Empty + GameContext.FormatNumber(PRICE_GEM_1);
            lPrice_Inapp5Usd.text = string.Empty + GameContext.FormatNumber(PRICE_GEM_5);
            lPrice_Inapp10Usd.text = string.Empty + GameContext.FormatNumber(PRICE_GEM_10);
            lPrice_Inapp20Usd.text = string.Empty + GameContext.FormatNumber(PRICE_GEM_20);
            lPrice_Inapp50Usd.text = string.Empty + GameContext.FormatNumber(PRICE_GEM_50);
            lPrice_InappGem100USD.text = string.Empty + GameContext.FormatNumber(PRICE_GEM_100);
            lPrice_InfinityPack.text = string.Empty + GameContext.FormatNumber(PRICE_GEM_INFINITY);

            for (int i = 0; i < listIconGem.Length; i++)
            {
                listIconGem[i].SetActive(true);
            }
            for (int i = 0; i < listIconVip.Length; i++)
            {
                listIconVip[i].SetActive(false);
            }
        }
        else
        {
            // In the store branch the icons are left as they are, and a label keeps its previous
            // text when the store has no localized data for that product.
            if (InAppPurchasing.GetProductLocalizedData("inapp_gold_1usd") != null)
            {
                lPrice_Inapp1Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gold_1usd").localizedPriceString;
            }
            if (InAppPurchasing.GetProductLocalizedData("inapp_gold_5usd") != null)
            {
                lPrice_Inapp5Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gold_5usd").localizedPriceString;
            }
            if (InAppPurchasing.GetProductLocalizedData("inapp_10usd") != null)
            {
                lPrice_Inapp10Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_10usd").localizedPriceString;
            }
            if (InAppPurchasing.GetProductLocalizedData("inapp_20usd") != null)
            {
                lPrice_Inapp20Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_20usd").localizedPriceString;
            }
            if (InAppPurchasing.GetProductLocalizedData("inapp_gold_50usd") != null)
            {
                lPrice_Inapp50Usd.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gold_50usd").localizedPriceString;
            }
            if (InAppPurchasing.GetProductLocalizedData("inapp_100usd") != null)
            {
                lPrice_InappGem100USD.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_100usd").localizedPriceString;
            }
            if (InAppPurchasing.GetProductLocalizedData("inapp_gold_infinitypack_new") != null)
            {
                lPrice_InfinityPack.text = string.Empty + InAppPurchasing.GetProductLocalizedData("inapp_gold_infinitypack_new").localizedPriceString;
            }
        }
    }

    /// <summary>
    /// Spends gems locally and grants the pack through the same OnPurchaseSuccessed used by store
    /// callbacks. Gems are removed by a negative AddGemTop. If PanelCoinGem.Instance is null,
    /// nothing is spent or granted. With too few gems, ShowQuestOpenIAPPopup is called for gems
    /// instead.
    /// </summary>
    void BuyByGem(int priceGem, string productName)
    {
        if (priceGem <= CacheGame.GetTotalGem())
        {
            if (PanelCoinGem.Instance != null)
            {
                PanelCoinGem.Instance.AddGemTop(-priceGem, "BuyGold", "unknown");
                OnPurchaseSuccessed(productName);
            }
        }
        else
        {
            //Show popup Open IAP
            PopupManagerDortalor.Instance.ShowQuestOpenIAPPopup(ResourceType.Gem);
        }
    }

    /// <summary>
    /// Every buy button follows this pattern: a click sound, then a gem purchase when
    /// GetTypeBuyGold is not 1, or else a store request whose result arrives later through the
    /// OnPurchaseSuccessed event.
    /// </summary>
    public void Btn_InApp_1USD()
    {
        TCore.SoundManager.PlayClickButton();
        if (CacheFireBase.GetTypeBuyGold != 1)
        {
            BuyByGem(PRICE_GEM_1, "inapp_gold_1usd");
        }
        else
        {
            PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gold_1usd");
        }
    }
    public void Btn_InApp_5USD()
    {
        TCore.SoundManager.PlayClickButton();
        if (CacheFireBase.GetTypeBuyGold != 1)
        {
            BuyByGem(PRICE_GEM_5, "inapp_gold_5usd");
        }
        else
        {
            PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gold_5usd");
        }
    }
    public void Btn_InApp_10USD()
    {
        TCore.SoundManager.PlayClickButton();
        if (CacheFireBase.GetTypeBuyGold != 1)
        {
            BuyByGem(PRICE_GEM_10, "inapp_10usd");
        }
        else
        {
            PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_10usd");
        }
    }
    public void Btn_InApp_20USD()
    {
        TCore.SoundManager.PlayClickButton();
        if (CacheFireBase.GetTypeBuyGold != 1)
        {
            BuyByGem(PRICE_GEM_20, "inapp_20usd");
        }
        else
        {
            PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_20usd");
        }

    }
    public void Btn_InApp_50USD()
    {
        TCore.SoundManager.PlayClickButton();
        if (CacheFireBase.GetTypeBuyGold != 1)
        {
            BuyByGem(PRICE_GEM_50, "inapp_gold_50usd");
        }
        else
        {
            PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gold_50usd");
        }
    }
    public void Btn_InApp_100USD()
    {
        TCore.SoundManager.PlayClickButton();
        if (CacheFireBase.GetTypeBuyGold != 1)
        {
            BuyByGem(PRICE_GEM_100, "inapp_100usd");
        }
        else
        {
            PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_100usd");
        }
    }
    /// <summary>
    /// The product id passed here must match the case in OnPurchaseSuccessed that sets the
    /// persisted infinity flag.
    /// </summary>
    public void Btn_InApp_InfinityPack()
    {
        TCore.SoundManager.PlayClickButton();
        if (CacheFireBase.GetTypeBuyGold != 1)
        {
            BuyByGem(PRICE_GEM_INFINITY, "inapp_gold_infinitypack_new");
        }
        else
        {
            PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_gold_infinitypack_new");

        }
    }
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps one handler per enable, so a reopened
    /// popup does not credit gold twice. SetSalePackStart runs on each open, so the sale state
    /// follows the current CachePvp values.
    /// </summary>
    private void OnEnable()
    {
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
        SetSalePackStart();
    }
    private void OnDisable()
    {
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
    }
    /// <summary>
    /// Maps product ids to listCoinGetUse indexes 0 to 5. The amount is read at purchase time, so
    /// any active doubling applies. Unknown ids, including gem products raised on the shared event,
    /// fall through to default.
    /// </summary>
    void OnPurchaseSuccessed(string productName)
    {
        switch (productName)
        {
            case "inapp_gold_1usd"://ItemGold
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(listCoinGetUse[0], "IAP", "inapp_1usd");
                }
                ShowNotifiComplete(listCoinGetUse[0], " gold");
                break;
            case "inapp_gold_5usd":
                PanelCoinGem.Instance.AddCoinTop(listCoinGetUse[1], "IAP", "inapp_gold_5usd");
                ShowNotifiComplete(listCoinGetUse[1], " gold");
                break;
            case "inapp_10usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(listCoinGetUse[2], "IAP", "inapp_10usd");
                }
                ShowNotifiComplete(listCoinGetUse[2], " gold");
                break;
            case "inapp_20usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(listCoinGetUse[3], "IAP", "inapp_20usd");
                }
                ShowNotifiComplete(listCoinGetUse[3], " gold");
                break;
            case "inapp_gold_50usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(listCoinGetUse[4], "IAP", "inapp_gold_50usd");
                }
                ShowNotifiComplete(listCoinGetUse[4], " gold");
                break;
            case "inapp_100usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(listCoinGetUse[5], "IAP", "inapp_100usd");
                }
                ShowNotifiComplete(listCoinGetUse[5], " gold");
                break;
            // Grants the fixed amount, persists the bought flag and hides the offer at once, the
            // same state SetSalePackStart restores on later opens.
            case "inapp_gold_infinitypack_new":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(numCoin_InappInfinity, "IAP", "inapp_gold_infinitypack_new");
                }
                ShowNotifiComplete(numCoin_InappInfinity, " gold");
                CacheGame.SetBuyInfinityPack(1);
                objInfinityPack.SetActive(false);
                scrollViewPopupIAP.ResetPosition();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The toast waits 0.56 s on a timer that ignores time scale, so it still fires while the game
    /// is paused. The localized template's %{reward} becomes " +4000 gold" for a doubled 2000 pack.
    /// </summary>
    void ShowNotifiComplete(int numCoinAdd, string typeGift)
    {
        LeanTween.delayedCall(0.56f, () =>
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + numCoinAdd + typeGift));
        }).setIgnoreTimeScale(true);
    }
}
