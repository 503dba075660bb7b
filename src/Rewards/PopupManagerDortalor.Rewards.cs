/// <summary>
/// The halloween event's candy shop.
/// </summary>
public partial class PopupManagerDortalor
{
    public void ShowBuyEventItemPopup() { popupBuyEventItem.SetActive(true); }
}
