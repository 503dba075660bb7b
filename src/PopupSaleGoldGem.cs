/*
 * Shows one doubled gold or gem pack and sells it through in-app purchase. ShowDataStart takes a
 * type string and a 1-based pack index, fills the labels from the matching inspector list, and
 * stores the product id and doubled amount. Btn_Buy_InApp requests that product. While enabled,
 * the popup listens for purchase success and credits the stored amount when the product id
 * matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EasyMobile;
using I2.Loc;
using DorleNoGame.Tools;

using Sirenix.OdinInspector;


public class PopupSaleGoldGem : MonoBehaviour
{

    public UILabel namePack;

    public UILabel valueSaleGet;

    public UILabel valueBeforeSale;

    public UILabel vipPoint;

    public UILabel priceIAP;

    public UISprite sItemShow;

    public UISprite sGemGold;

    /// <summary>
    /// Compared by value in ShowDataStart and OnPurchaseSuccessed, and also used as the currency
    /// word in the success toast.
    /// </summary>
    public static string TYPE_SHOW_GOLD = "gold";

    public static string TYPE_SHOW_GEM = "gem";

    private const string NAME_SPRITE_GOLD = "icon_coin_home";

    private const string NAME_SPRITE_GEM = "icon_gem_home";

    /// <summary>
    /// Amount credited on purchase, already doubled: the pack's before-sale amount times two.
    /// </summary>
    private int numValueGetUse;

    /// <summary>
    /// Product id of the pack on show; OnPurchaseSuccessed credits only purchases with this id.
    /// </summary>
    private string productIapUse;

    private string typeGoldGemShow;

    [TitleAttribute("ITEM GOLD SALE", null, TitleAlignments.Left, true, true)]
    public PopupSaleGoldGem.ItemGoldSale[] listItemGoldSale;

    [TitleAttribute("ITEM GEM SALE", null, TitleAlignments.Left, true, true)]
    public PopupSaleGoldGem.ItemGemSale[] listItemGemSale;

    /// <summary>
    /// Keys use the same 1-based pack index as ShowDataStart, so index 3 reads listItemGoldSale[2]
    /// and key 3. An index with no key throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, string> PriceIapGoldDictionary = new Dictionary<int, string>
	{

        {
			1,
			"inapp_gold_1usd"
		},

        {
			2,
			"inapp_gold_5usd"
		},

        {
			3,
			"inapp_10usd"
		},

        {
			4,
			"inapp_20usd"
		},

        {
			5,
			"inapp_gold_50usd"
		},

        {
			6,
			"inapp_100usd"
		}
	};

    private Dictionary<int, string> PriceIapGemDictionary = new Dictionary<int, string>
	{

        {
			1,
			"inapp_gem_1usd"
		},

        {
			2,
			"inapp_gem_5usd"
		},

        {
			3,
			"inapp_gem_10usd"
		},

        {
			4,
			"inapp_gem_20usd"
		},

        {
			5,
			"inapp_gem_50usd"
		},

        {
			6,
			"inapp_gem_100usd"
		}
	};

    /// <summary>
    /// Gold and gem branches differ only in list, dictionary, sprite and title. A typeShow matching
    /// neither constant hides the popup.
    /// </summary>
    public void ShowDataStart(string typeShow, int indexPackShow)
    {
        Debug.LogError("typeShow:" + typeShow + "---TYPE_SHOW_GEM:" + PopupSaleGoldGem.TYPE_SHOW_GEM);
        this.typeGoldGemShow = typeShow;
        if (typeShow == PopupSaleGoldGem.TYPE_SHOW_GOLD)
        {
            this.namePack.text = ScriptLocalization.x2_gold_today;
            this.sGemGold.spriteName = "icon_coin_home";
            this.sItemShow.spriteName = this.listItemGoldSale[indexPackShow - 1].nameSpriteItemShow;
            this.vipPoint.text = "+ " + this.listItemGoldSale[indexPackShow - 1].numVipPoint;
            this.valueBeforeSale.text = "+ " + GameContext.FormatNumber(this.listItemGoldSale[indexPackShow - 1].numGoldBeforeSale);
            // Example: numGoldBeforeSale 500 shows 500 as the before value and 1000 as the sale
            // value.
            this.valueSaleGet.text = "+ " + GameContext.FormatNumber(this.listItemGoldSale[indexPackShow - 1].numGoldBeforeSale * 2);
            // The label is set only when the store returns data for the product; otherwise
            // priceIAP keeps its previous text.
            if (InAppPurchasing.GetProductLocalizedData(this.PriceIapGoldDictionary[indexPackShow]) != null)
            {
                this.priceIAP.text = string.Empty + InAppPurchasing.GetProductLocalizedData(this.PriceIapGoldDictionary[indexPackShow]).localizedPriceString;
            }
            this.numValueGetUse = this.listItemGoldSale[indexPackShow - 1].numGoldBeforeSale * 2;
            this.productIapUse = this.PriceIapGoldDictionary[indexPackShow];
        }
        else if (typeShow == PopupSaleGoldGem.TYPE_SHOW_GEM)
        {
            this.namePack.text = ScriptLocalization.x2_gem_today;
            this.sGemGold.spriteName = "icon_gem_home";
            this.sItemShow.spriteName = this.listItemGemSale[indexPackShow - 1].nameSpriteItemShow;
            this.vipPoint.text = "+ " + this.listItemGemSale[indexPackShow - 1].numVipPoint;
            this.valueBeforeSale.text = "+ " + GameContext.FormatNumber(this.listItemGemSale[indexPackShow - 1].numGemBeforeSale);
            this.valueSaleGet.text = "+ " + GameContext.FormatNumber(this.listItemGemSale[indexPackShow - 1].numGemBeforeSale * 2);
            if (InAppPurchasing.GetProductLocalizedData(this.PriceIapGemDictionary[indexPackShow]) != null)
            {
                this.priceIAP.text = string.Empty + InAppPurchasing.GetProductLocalizedData(this.PriceIapGemDictionary[indexPackShow]).localizedPriceString;
            }
            this.numValueGetUse = this.listItemGemSale[indexPackShow - 1].numGemBeforeSale * 2;
            this.productIapUse = this.PriceIapGemDictionary[indexPackShow];
        }
        else
        {
            Debug.LogError("PopupSaleGoldGem: sai type sale");
            PopupManagerDortalor.Instance.HidePopupSaleGoldGem();
        }
    }

    public void Btn_Buy_InApp()
    {
        TCore.SoundManager.PlayClickButton();
        // Nothing is credited here; crediting happens in OnPurchaseSuccessed once the purchase
        // succeeds.
        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct(this.productIapUse);
    }

    public void Btn_Back()
    {
        TCore.SoundManager.PlayClickButton();
        PopupManagerDortalor.Instance.HidePopupSaleGoldGem();
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means only an enabled popup credits
        // purchases.
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
    }

    private void OnDisable()
    {
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
    }

    private void OnPurchaseSuccessed(string productName)
    {
        // Other products bought while the popup is enabled are ignored here.
        if (productName == productIapUse)
        {
            // Any type other than gold is credited as gems.
            if (typeGoldGemShow == TYPE_SHOW_GOLD)
            {
                PanelCoinGem.Instance.AddCoinTop(numValueGetUse, "IAP", productName);
            }
            else
            {
                PanelCoinGem.Instance.AddGemTop(numValueGetUse, "IAP", productName);
            }
            // For a 1000-gold pack, %{reward} becomes " +1000 gold"; the toast stays 1.8 seconds.
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + numValueGetUse + " " + typeGoldGemShow), true, 1.8f, 0.1f);
        }
    }

    /// <summary>
    /// One inspector row per gold pack; element i is pack i + 1.
    /// </summary>
    [Serializable]
    public class ItemGoldSale
    {

        [Tooltip("Item vàng khuyến mãi x2")]
        public int numGoldBeforeSale;

        public string nameSpriteItemShow;

        /// <summary>
        /// Only shown in the vipPoint label as "+ n"; this class does not grant it.
        /// </summary>
        public int numVipPoint;
    }

    [Serializable]
    public class ItemGemSale
    {

        [Tooltip("Item gem khuyến mãi x2")]
        public int numGemBeforeSale;

        public string nameSpriteItemShow;

        public int numVipPoint;
    }
}
