namespace TCore
{
    /// <summary>
    /// Music and sound effects. There is no audio output here, so it keeps what plays: the
    /// background music and the last effect.
    /// </summary>
    public static partial class SoundManager
    {
        public static string currentBG = string.Empty;
        public static string lastSound = string.Empty;

        public static void PlayClickButton() { lastSound = "ClickButton"; }
        public static void PlayShowPopup() { lastSound = "ShowPopup"; }
        public static void PlayHomeBG() { currentBG = "HomeBG"; }
        public static void StopMainBG() { if (currentBG == "MainBG") currentBG = string.Empty; }
        public static void StopMain2BG() { if (currentBG == "Main2BG") currentBG = string.Empty; }
        public static void SoundItemShow() { lastSound = "ItemShow"; }
    }
}
