namespace TCore
{
    /// <summary>
    /// Music and sound effects. There is no audio output here, so they play nothing.
    /// </summary>
    public static class SoundManager
    {
        public static void PlayClickButton() { }
        public static void PlayShowPopup() { }
        public static void PlayHomeBG() { }
        public static void StopMainBG() { }
        public static void StopMain2BG() { }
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
