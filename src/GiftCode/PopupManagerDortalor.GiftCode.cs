/// <summary>The gift-code popup.</summary>
public partial class PopupManagerDortalor
{
    public void ShowGiftCodePopup() { popupGiftCode.SetActive(true); }
}
