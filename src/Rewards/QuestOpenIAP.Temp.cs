/// <summary>What the player is short of when the "not enough" popup opens.</summary>
public enum ResourceType { None, Gold, Gem, Card }

public partial class PopupManagerDortalor
{
    /// <summary>Opens the "not enough gold/gems" popup.</summary>
    public void ShowQuestOpenIAPPopup(ResourceType type) { popupQuestOpenIAP.SetActive(true); }
}
