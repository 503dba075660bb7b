namespace DorleNoGame.Tools
{
    /// <summary>
    /// The toast and the name-register popup of the popups kept across scenes.
    /// </summary>
    public partial class PopupManager
    {
        /// <summary>The toast that ShowToast copies for each message.</summary>
        public NotificationText notificationToast;

        /// <summary>Shows a toast with the text; it takes itself away after a moment.</summary>
        public void ShowToast(string text)
        {
            NotificationText toast = Instantiate(notificationToast, transform);
            toast.gameObject.SetActive(true);
            toast.ShowTextNotifiClickButton(text, false);
        }

        /// <summary>Asks the player for a name; from says which screen asked ("pvp").</summary>
        public void ShowRegisterPopup(string from) { popupRegister.SetActive(true); }
    }
}
