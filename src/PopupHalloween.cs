/*
 * Switches the event popup between the exchange and accumulated panels, each paired with a glow on
 * its tab button. Every enable resets the popup to the exchange tab. Other buttons close the
 * popup, open level selection or open the buy item popup. An inspector button adds 21 resources
 * and broadcasts the change.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using com.ootii.Messages;

public class PopupHalloween : MonoBehaviour {
    [SerializeField] GameObject glowBtnCandy;
    [SerializeField] GameObject glowBtnPumpkin;
    [SerializeField] GameObject panelAccumulated;
    [SerializeField] GameObject panelExchange;

    /// <summary>
    /// Odin draws this as a small inspector button. It sends the same message as real purchases, so
    /// open panels refresh.
    /// </summary>
    [Button(ButtonSizes.Small)]
    public void AddHalloweenCandy()
    {
        ZaltebexCacheGame.AddEventResources("Halloween_2018", 21);
        com.ootii.Messages.MessageDispatcher.SendMessage(this, "OnChangeResourceAmount", "Halloween_2018", 0);
    }

    private void OnEnable()
    {
        // Sets the same state as OnClickBtnCandy, so reopening always starts on the exchange tab.
        panelExchange.SetActive(true);
        panelAccumulated.SetActive(false);
        glowBtnCandy.SetActive(true);
        glowBtnPumpkin.SetActive(false);
    }

    public void OnClickBtnBack()
    {
        TCore.SoundManager.PlayClickButton();
        gameObject.SetActive(false);
    }
    public void OnClickBtnCandy()
    {
        TCore.SoundManager.PlayClickButton();
        panelExchange.SetActive(true);
        panelAccumulated.SetActive(false);
        glowBtnCandy.SetActive(true);
        glowBtnPumpkin.SetActive(false);
    }
    public void OnClickBtnPumpkin()
    {
        TCore.SoundManager.PlayClickButton();
        // The pumpkin tab shows accumulated rewards. A panel activated for the first time builds
        // its rows in its own Start.
        panelExchange.SetActive(false);
        panelAccumulated.SetActive(true);
        glowBtnCandy.SetActive(false);
        glowBtnPumpkin.SetActive(true);
    }
    public void OnClickBtnPrepare()
    {
        TCore.SoundManager.PlayClickButton();
        PopupManagerDortalor.Instance.ShowSelectLevelPopup();
    }
    public void OnClickBtnAdd()
    {
        TCore.SoundManager.PlayClickButton();
        PopupManagerDortalor.Instance.ShowBuyEventItemPopup();
    }
}
