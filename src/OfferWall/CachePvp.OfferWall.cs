/// <summary>
/// The PvP rules FireBaseRemote sets from the remote config, and whether that fetch has ended.
/// </summary>
public partial class CachePvp
{
    public static int RequireLevelPlayPvp = 6;
    public static int CanPlayPvp = 1;
    public static int RequireLevelPlayerInfo = 5;
    /// <summary>True once the remote config has been fetched, or could not be.</summary>
    public static bool isFetchFirebase;
}
