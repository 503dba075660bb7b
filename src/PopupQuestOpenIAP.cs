/*
 * Asks the player whether to open the in-app purchase shop when they lack gold or gems. ShowPopup
 * stores the resource type and sets the message. Btn_Yes_OpenIAP opens the shop and jumps to the
 * gold or gem purchase panel that matches the stored type, and either button hides the popup.
 */
using I2.Loc;
using TCore;
using SkyGameKit;
using UnityEngine;

public class PopupQuestOpenIAP : MonoBehaviour
{
    [SerializeField]
    private UILabel lMessage;

    private ResourceType resourceType;

    public void Btn_Yes_OpenIAP()
    {
        SoundManager.PlayClickButton();
        PopupManagerDortalor.Instance.ShowShopPopup();
        // A panel is only chosen when the shop singleton exists; for None or Card the shop stays
        // on whatever panel it shows.
        if (PopupShop.Instance != null)
        {
            if (resourceType == ResourceType.Gold)
            {
                PopupShop.Instance.ShowPanelInShop(TypePanelShowInShop.IapGold);
            }
            else if (resourceType == ResourceType.Gem)
            {
                PopupShop.Instance.ShowPanelInShop(TypePanelShowInShop.IapGem);
            }
        }
        gameObject.SetActive(false);
    }

    public void Btn_No_OpenIAP()
    {
        SoundManager.PlayClickButton();
        gameObject.SetActive(false);
    }

    public void ShowPopup(ResourceType type)
    {
        resourceType = type;
        gameObject.SetActive(true);
        switch (type)
        {
            // None and Card leave lMessage unchanged, so it still shows the text that an earlier
            // call set.
            case ResourceType.None:
                break;
            case ResourceType.Gold:
                lMessage.text = ScriptLocalization.notifi_not_enough_coin;
                break;
            case ResourceType.Gem:
                lMessage.text = ScriptLocalization.notifi_not_enough_gem;
                break;
            case ResourceType.Card:
                break;
            default:
                break;
        }
    }

    public void ClosePopup()
    {
        SoundManager.PlayClickButton();
        gameObject.SetActive(false);
    }
}
