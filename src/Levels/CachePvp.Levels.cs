using Mp.Pvp;
using OSNet;

/// <summary>
/// Reports of finished levels and of the rating to the game server.
/// </summary>
public partial class CachePvp
{
    /// <summary>Sends the level's end: level, result (1 = won), play time, difficulty (0 to 2) and stars ("1,1,0").</summary>
    public void LogEndLevel(int level, int result, float timePlay, int difficult, string stars)
    {
        NetManager.Instance.Send(new CSLogEndLevel(level, result, timePlay, difficult, stars), false);
    }

    /// <summary>Sends the stars the player rated the game with.</summary>
    public void LogStarRateToServer(int star)
    {
        NetManager.Instance.Send(new CSRateStar(star), false);
    }
}
