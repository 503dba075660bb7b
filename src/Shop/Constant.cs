/// <summary>
/// Constants shared by the game's scripts.
/// </summary>
public static class Constant
{
    /// <summary>The play mode of the campaign.</summary>
    public const GameContext.ModeGamePlay MODE_PLAY_DEFAULT = GameContext.ModeGamePlay.Normal;
}
