/// <summary>
/// The PvP values the extra-modes menu reads: the player's name, rank and results (game server),
/// and whether the 300-gold video offer was shown.
/// </summary>
public partial class CachePvp
{
    public static string Name = string.Empty;
    public static int Ranking;
    public static int myWin;
    public static int myLose;
    public static bool isShowPopupVideo;

    /// <summary>The share of PvP games won, as "n%"; "0%" before the first game.</summary>
    public static string GetWinrateText()
    {
        int total = myWin + myLose;
        if (total == 0)
        {
            return "0%";
        }
        return (myWin * 100 / total) + "%";
    }
}
