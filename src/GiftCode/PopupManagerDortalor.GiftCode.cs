/// <summary>The gift-code popup, and whether toasts may show.</summary>
public partial class PopupManagerDortalor
{
    public bool readyShowNotifi = true;

    public void ShowGiftCodePopup() { popupGiftCode.SetActive(true); }
}
