public partial class PopupManagerDortalor
{
    /// <summary>Opens the "not enough gold/gems" popup.</summary>
    public void ShowQuestOpenIAPPopup(ResourceType type) { popupQuestOpenIAP.SetActive(true); }
}
