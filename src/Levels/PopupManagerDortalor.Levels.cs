using UnityEngine;

/// <summary>
/// The popups and panels a finished level opens.
/// </summary>
public partial class PopupManagerDortalor
{
    public GameObject popupRate;
    public GameObject popupVideoEndgame;
    public GameObject panelBtnVideoTop;
    public GameObject panelCoinGem;
    /// <summary>Whether a toast may be shown now.</summary>
    public bool readyShowNotifi = true;

    public void ShowRatePopup() { popupRate.GetComponent<PopupRate>().ShowPopupRate(); }
    public void ShowVideoEndgamePopup() { popupVideoEndgame.SetActive(true); }
    public void HideVideoEndgamePopup() { popupVideoEndgame.SetActive(false); }
    public void ShowPanelBtnVideoTop() { panelBtnVideoTop.SetActive(true); }
    public void ShowPanelCoinGem() { panelCoinGem.SetActive(true); }
}
