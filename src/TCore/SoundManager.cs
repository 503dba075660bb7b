namespace TCore
{
    /// <summary>
    /// Music and sound effects. There is no audio output here, so it keeps only the background
    /// music that plays.
    /// </summary>
    public static class SoundManager
    {
        public static string currentBG = string.Empty;

        public static void PlayClickButton() { }
        public static void PlayShowPopup() { }
        public static void PlayHomeBG() { currentBG = "HomeBG"; }
        public static void StopMainBG() { if (currentBG == "MainBG") currentBG = string.Empty; }
        public static void StopMain2BG() { if (currentBG == "Main2BG") currentBG = string.Empty; }
        public static void SoundItemShow() { }

        // The sounds of the ship in a level.
        public static void SoundPlayerShow() { }
        public static void SoundPlayerDie() { }
        public static void PlayGameWinText() { }
        public static void SoundGetCoinSmall() { }
        public static void SoundPlayer_Item() { }

        // The sounds of a won level.
        public static void PlayGameWinPopup() { }
        public static void SoundStarWin() { }
    }
}
