/// <summary>
/// What the analytics events are told about the player: the highest level reached in Normal.
/// </summary>
public static class FalconFirebaseLogger
{
    public static int MaxLevel;
}
