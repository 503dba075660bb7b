namespace TCore
{
    /// <summary>
    /// Music and sound effects. There is no audio output here, so it keeps what plays: the
    /// background music and the last effect.
    /// </summary>
    public static class SoundManager
    {
        public static string currentBG = string.Empty;
        public static string lastSound = string.Empty;

        public static void PlayClickButton() { lastSound = "ClickButton"; }
        public static void PlayShowPopup() { lastSound = "ShowPopup"; }
        public static void PlayHomeBG() { currentBG = "HomeBG"; }
        public static void StopMainBG() { if (currentBG == "MainBG") currentBG = string.Empty; }
        public static void StopMain2BG() { if (currentBG == "Main2BG") currentBG = string.Empty; }
        public static void SoundItemShow() { lastSound = "ItemShow"; }

        // The sounds of the ship in a level.
        public static void SoundPlayerShow() { lastSound = "PlayerShow"; }
        public static void SoundPlayerDie() { lastSound = "PlayerDie"; }
        public static void PlayGameWinText() { lastSound = "GameWinText"; }
        public static void SoundGetCoinSmall() { lastSound = "GetCoinSmall"; }
        public static void SoundPlayer_Item() { lastSound = "Player_Item"; }

        // The sounds of a won level.
        public static void PlayGameWinPopup() { lastSound = "GameWinPopup"; }
        public static void SoundStarWin() { lastSound = "StarWin"; }
    }
}
