/// <summary>
/// The PvP values the extra-modes menu reads: the player's rank and win rate (from the player's
/// account), and whether the 300-gold video offer was shown.
/// </summary>
public partial class CachePvp
{
    public static int Ranking { get { return MyInfo.ranking; } }
    public static bool isShowPopupVideo;

    /// <summary>The share of PvP games won, as "n%".</summary>
    public static string GetWinrateText()
    {
        return MyInfo.GetWinrateText();
    }
}
