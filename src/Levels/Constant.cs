/// <summary>
/// Fixed values of the game.
/// </summary>
public static partial class Constant
{
    /// <summary>The play mode that has a campaign difficulty.</summary>
    public const GameContext.ModeGamePlay MODE_PLAY_DEFAULT = GameContext.ModeGamePlay.Normal;
}
