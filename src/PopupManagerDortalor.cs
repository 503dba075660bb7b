/*
 * Holds the scene's popup objects and turns them on or off on request. Most Show/Hide pairs only
 * call SetActive. The select, sale and quest popups first hand their arguments to the popup's
 * component or its static field. The Is… checks go through IsActive, which also handles unassigned
 * slots. Awake registers two popups in popupsDictionary under string keys, and each toast is a
 * fresh copy of one template.
 */
using System.Collections.Generic;
using SkyGameKit;
using UnityEngine;

/// <summary>
/// Opens and closes the game's popups: each Show/Hide activates or deactivates the popup object it
/// holds, and each IsActive asks whether that object is showing.
/// </summary>
public class PopupManagerDortalor : Singleton<PopupManagerDortalor>
{
    public GameObject popupShop;
    public GameObject popupGiftCode;
    public GameObject popupSetting;
    public GameObject popupQA;
    public GameObject popupStarterPack;
    public GameObject popupVipPack;
    public GameObject popupPremiumPack;
    public GameObject popupQuestOpenIAP;
    public GameObject popupSelectAircraft;
    public GameObject popupSelectWingman;
    public GameObject popupSelectLevel;
    public GameObject popupBuyEventItem;
    public GameObject popupHalloween;
    public GameObject popupExitGame;
    public GameObject popupItemReward;
    /// <summary>The toast that ShowTextNotifiToast copies for each message.</summary>
    public NotificationText notificationText;

    /// <summary>
    /// Lets code reach a popup by string key. Awake fills "POPUP_SHOP" and
    /// "POPUP_SHOW_ITEM_REWARD". Any other key is missing unless some caller adds it, so the
    /// indexer would throw.
    /// </summary>
    public Dictionary<string, GameObject> popupsDictionary = new Dictionary<string, GameObject>();

    protected override void Awake()
    {
        base.Awake();
        popupsDictionary["POPUP_SHOP"] = popupShop;
        // The dictionary holds the objects assigned in the Inspector when Awake runs, so it must
        // be filled there rather than earlier.
        popupsDictionary["POPUP_SHOW_ITEM_REWARD"] = popupItemReward;
    }

    /// <summary>
    /// An unassigned slot reads as not active instead of throwing. activeInHierarchy is also false
    /// when a parent is inactive, even if the popup's own flag is on.
    /// </summary>
    private static bool IsActive(GameObject popup)
    {
        return popup != null && popup.activeInHierarchy;
    }

    public void ShowShopPopup() { popupShop.SetActive(true); }
    public void HideShopPopup() { popupShop.SetActive(false); }
    public bool IsActiveShopPopup() { return IsActive(popupShop); }
    public void HideGiftCodePopup() { popupGiftCode.SetActive(false); }
    public bool IsActiveGiftCodePopup() { return IsActive(popupGiftCode); }
    public void ShowSettingPopup() { popupSetting.SetActive(true); }
    public void HideSettingPopup() { popupSetting.SetActive(false); }
    public bool IsActiveSettingPopup() { return IsActive(popupSetting); }
    public void HideQAPopup() { popupQA.SetActive(false); }
    public bool IsActiveQAPopup() { return IsActive(popupQA); }
    public void HideStarterPackPopup() { popupStarterPack.SetActive(false); }
    public bool IsActiveStarterPackPopup() { return IsActive(popupStarterPack); }
    public void HideVipPackPopup() { popupVipPack.SetActive(false); }
    public bool IsActiveVipPackPopup() { return IsActive(popupVipPack); }
    public void HidePremiumPackPopup() { popupPremiumPack.SetActive(false); }
    public bool IsActivePremiumPackPopup() { return IsActive(popupPremiumPack); }
    public void HideQuestOpenIAPPopup() { popupQuestOpenIAP.SetActive(false); }
    public bool IsActiveQuestOpenIAPPopup() { return IsActive(popupQuestOpenIAP); }

    public void ShowSelectAircraftPopup(SelectDeviceHandler.OpenSelectFromType fromType, bool fromTry)
    {
        // The static field is set before SetActive(true). Unity runs the enable code during that
        // call, so the value is already in place when it does.
        PopupSelectAircraft.openSelectFromType = fromType;
        popupSelectAircraft.SetActive(true);
    }
    public void HideSelectAircraftPopup() { popupSelectAircraft.SetActive(false); }
    public bool IsActiveSelectAircraftPopup() { return IsActive(popupSelectAircraft); }

    public void ShowSelectWingmanPopup(WingmanPosType posType, SelectDeviceHandler.OpenSelectFromType fromType, bool fromTry)
    {
        PopupSelectWingman.openSelectFromType = fromType;
        popupSelectWingman.SetActive(true);
    }
    public void HideSelectWingmanPopup() { popupSelectWingman.SetActive(false); }
    public bool IsActiveSelectWingmanPopup() { return IsActive(popupSelectWingman); }

    public void ShowSelectLevelPopup() { popupSelectLevel.SetActive(true); }
    public void HideSelectLevelPopup() { popupSelectLevel.SetActive(false); }
    public bool IsActiveSelectLevelPopup() { return IsActive(popupSelectLevel); }
    public void HideBuyEventItemPopup() { popupBuyEventItem.SetActive(false); }
    public bool IsActiveBuyEventItemPopup() { return IsActive(popupBuyEventItem); }
    public void ShowHalloweenPopup() { popupHalloween.SetActive(true); }
    public void HideHalloweenPopup() { popupHalloween.SetActive(false); }
    public bool IsActiveHalloweenPopup() { return IsActive(popupHalloween); }
    public void ShowExitGamePopup() { popupExitGame.SetActive(true); }
    public void HideExitGamePopup() { popupExitGame.SetActive(false); }
    public bool IsActiveExitGamePopup() { return IsActive(popupExitGame); }
    public void ShowItemRewardPopup() { popupItemReward.SetActive(true); }

    /// <summary>
    /// Shows a toast with the text; it takes itself away after the duration.
    /// </summary>
    public void ShowTextNotifiToast(string text, bool clickSuccess = false, float duration = 1.31f, float fadeDuration = 0.1f)
    {
        // Each call makes a new copy under this manager, so several toasts can be on screen at
        // once. The copy keeps the template's inactive state, hence the SetActive below.
        NotificationText toast = Instantiate(notificationText, transform);
        toast.gameObject.SetActive(true);
        // The copy is shown for duration seconds, which is 1.31 by default.
        toast.ShowTextNotifiClickButton(text, clickSuccess, duration);
    }

    // The gift-code popup.
    public void ShowGiftCodePopup() { popupGiftCode.SetActive(true); }

    // The popups and panels a finished level opens.
    public GameObject popupRate;
    public GameObject popupVideoEndgame;
    public GameObject panelBtnVideoTop;
    public GameObject panelCoinGem;
    /// <summary>Whether a toast may be shown now.</summary>
    public bool readyShowNotifi = true;

    /// <summary>
    /// The rate popup is not switched on here; PopupRate.ShowPopupRate decides how it opens.
    /// </summary>
    public void ShowRatePopup() { popupRate.GetComponent<PopupRate>().ShowPopupRate(); }
    public void ShowVideoEndgamePopup() { popupVideoEndgame.SetActive(true); }
    public void HideVideoEndgamePopup() { popupVideoEndgame.SetActive(false); }
    public void ShowPanelBtnVideoTop() { panelBtnVideoTop.SetActive(true); }
    public void ShowPanelCoinGem() { panelCoinGem.SetActive(true); }

    // The halloween event's candy shop.
    public void ShowBuyEventItemPopup() { popupBuyEventItem.SetActive(true); }

    // The pack popups and the "not enough gold/gem" question.
    public GameObject popupSaleGoldGem;

    public void ShowStarterPackPopup() { popupStarterPack.SetActive(true); }
    public void ShowVipPackPopup() { popupVipPack.SetActive(true); }
    public void ShowPremiumPackPopup() { popupPremiumPack.SetActive(true); }

    /// <summary>Asks whether to open the shop, for the resource the player lacks.</summary>
    public void ShowQuestOpenIAPPopup(ResourceType type)
    {
        // Only the type is handed over here; whether and how the popup shows is left to
        // PopupQuestOpenIAP.ShowPopup.
        popupQuestOpenIAP.GetComponent<PopupQuestOpenIAP>().ShowPopup(type);
    }

    /// <summary>Opens the x2 sale of one pack: typeShow "gold" or "gem", the pack numbered from 1.</summary>
    public void ShowPopupSaleGoldGem(string typeShow, int indexPackShow)
    {
        popupSaleGoldGem.SetActive(true);
        // The popup is activated first so its enable code runs before ShowDataStart fills it. For
        // example, ("gem", 2) selects the second gem pack.
        popupSaleGoldGem.GetComponent<PopupSaleGoldGem>().ShowDataStart(typeShow, indexPackShow);
    }

    public void HidePopupSaleGoldGem() { popupSaleGoldGem.SetActive(false); }
}
