using System.Collections.Generic;
using EasyMobile;
using UnityEngine;

/// <summary>
/// The shop's part of the scenes: the store and the purchase handler kept across scenes, and the
/// shop and pack popups of Home.
/// </summary>
public static partial class Scenes
{
    /// <summary>EasyMobile's runtime object (it starts the store) and the purchase handler.</summary>
    static void BuildStore()
    {
        Add<EM_Manager>(Root("EasyMobile"));
        Add<IAPCallbackManager>(Root("IAPCallbackManager"));
    }

    /// <summary>The shop's tabs and the pack popups on PopupManagerDortalor's popup objects, and the home's pack buttons.</summary>
    static void BuildShop(PopupManagerDortalor popups)
    {
        PopupShop shop = popups.popupShop.GetComponent<PopupShop>();
        shop.panelUpgradeScript = Add<ItemUpgradeManager>(shop.panelUpgrade);
        Add<ToolTipShop>(Children(shop.panelUpgrade.transform, "ToolTipShop", 1, false)[0]);

        PopupIAP gold = Add<PopupIAP>(shop.panelIAPGold);
        gold.listPosOrigi = new List<Vector3>();
        gold.listPack = Children(gold.transform, "PackGold", 6, true);
        gold.listItemSaleAllPack = Badges(gold.listPack, "SaleX2Gold");
        gold.listIconGem = Children(gold.transform, "IconGem", 7, false);
        gold.listIconVip = Children(gold.transform, "IconVip", 7, true);
        gold.objInfinityPack.SetActive(true);

        PopupIAPGem gem = Add<PopupIAPGem>(shop.panelIAPGem);
        gem.listPosOrigi = new List<Vector3>();
        gem.listPack = Children(gem.transform, "PackGem", 6, true);
        gem.listItemSaleAllPack = Badges(gem.listPack, "SaleX2Gem");

        Add<PopupStarterPack>(popups.popupStarterPack).btnBuyPack.SetActive(true);
        Add<PopupVipPack>(popups.popupVipPack);
        Add<PopupPremiumPack>(popups.popupPremiumPack);
        Add<PopupQuestOpenIAP>(popups.popupQuestOpenIAP);
        PopupSaleGoldGem sale = Add<PopupSaleGoldGem>(popups.popupSaleGoldGem);
        int[] golds = { 2000, 12000, 25000, 60000, 170000, 400000 };
        int[] gems = { 80, 450, 1000, 2500, 2000, 7000 };
        int[] vipPoints = { 1, 5, 10, 20, 50, 100 };
        sale.listItemGoldSale = new PopupSaleGoldGem.ItemGoldSale[6];
        sale.listItemGemSale = new PopupSaleGoldGem.ItemGemSale[6];
        for (int i = 0; i < 6; i++)
        {
            sale.listItemGoldSale[i] = new PopupSaleGoldGem.ItemGoldSale { numGoldBeforeSale = golds[i], nameSpriteItemShow = "IAP_gold" + (i + 1), numVipPoint = vipPoints[i] };
            sale.listItemGemSale[i] = new PopupSaleGoldGem.ItemGemSale { numGemBeforeSale = gems[i], nameSpriteItemShow = "IAP_gem" + (i + 1), numVipPoint = vipPoints[i] };
        }

        Add<PanelBtnPack>(Root("PanelBtnPack"));
    }

    /// <summary>A closed x2 badge on each pack, moving with it.</summary>
    static GameObject[] Badges(GameObject[] packs, string name)
    {
        GameObject[] badges = new GameObject[packs.Length];
        for (int i = 0; i < packs.Length; i++) badges[i] = Child(packs[i], name + (i + 1), false);
        return badges;
    }

    /// <summary>Blank children of the parent, as the scene lays them out one under another; each carries a sprite.</summary>
    static GameObject[] Children(Transform parent, string name, int count, bool active)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = new GameObject(name + (i + 1));
            list[i].transform.SetParent(parent, false);
            list[i].transform.localPosition = new Vector3(0f, -150f * i, 0f);
            list[i].AddComponent<UISprite>();
            list[i].SetActive(active);
        }
        return list;
    }
}
