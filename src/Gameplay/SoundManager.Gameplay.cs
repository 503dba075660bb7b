namespace TCore
{
    /// <summary>
    /// The sounds of the ship in a level.
    /// </summary>
    public static partial class SoundManager
    {
        public static void SoundPlayerShow() { lastSound = "PlayerShow"; }
        public static void SoundPlayerDie() { lastSound = "PlayerDie"; }
        public static void PlayGameWinText() { lastSound = "GameWinText"; }
        public static void SoundGetCoinSmall() { lastSound = "GetCoinSmall"; }
        public static void SoundPlayer_Item() { lastSound = "Player_Item"; }
    }
}
