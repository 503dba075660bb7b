/// <summary>
/// The level's results, read by the level-complete popup.
/// </summary>
public partial class MainScene
{
    /// <summary>Seconds the level took.</summary>
    public float timePlayLevel;
    public int numEnemyKilled;
    public int totalEnemyCanDie;

    /// <summary>The rating prompt is offered until the player rates, at most once a day.</summary>
    public bool CanShowPopupRate()
    {
        return !ZaltebexCacheGame.IsAlreadyRate() && ZaltebexCacheGame.GetLastDayRate() != System.DateTime.Now.Day;
    }
}
