namespace TCore
{
    /// <summary>
    /// The sounds of a won level.
    /// </summary>
    public static partial class SoundManager
    {
        public static void PlayGameWinPopup() { lastSound = "GameWinPopup"; }
        public static void SoundStarWin() { lastSound = "StarWin"; }
    }
}
