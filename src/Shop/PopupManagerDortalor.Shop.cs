using UnityEngine;

/// <summary>
/// The pack popups and the "not enough gold/gem" question.
/// </summary>
public partial class PopupManagerDortalor
{
    public GameObject popupSaleGoldGem;

    public void ShowStarterPackPopup() { popupStarterPack.SetActive(true); }
    public void ShowVipPackPopup() { popupVipPack.SetActive(true); }
    public void ShowPremiumPackPopup() { popupPremiumPack.SetActive(true); }

    /// <summary>Asks whether to open the shop, for the resource the player lacks.</summary>
    public void ShowQuestOpenIAPPopup(ResourceType type)
    {
        popupQuestOpenIAP.GetComponent<PopupQuestOpenIAP>().ShowPopup(type);
    }

    /// <summary>Opens the x2 sale of one pack: typeShow "gold" or "gem", the pack numbered from 1.</summary>
    public void ShowPopupSaleGoldGem(string typeShow, int indexPackShow)
    {
        popupSaleGoldGem.SetActive(true);
        popupSaleGoldGem.GetComponent<PopupSaleGoldGem>().ShowDataStart(typeShow, indexPackShow);
    }

    public void HidePopupSaleGoldGem() { popupSaleGoldGem.SetActive(false); }
}
