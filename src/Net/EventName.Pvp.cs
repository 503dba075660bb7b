/// <summary>Names of the messages the PvP client and the popups send each other.</summary>
public partial class EventName
{
    public enum LoadProfile { RefreshAvatar }
    public enum LoadMailBox { LoadMailBox, LoadedMailBox }
    public enum LoadLeaderboard
    {
        LoadWorldRank, LoadLocalRank, LoadFacebookRank,
        LoadedWorldRank, LoadedLocalRank, LoadedFacebookRank,
        LoadedCacheWorldRank, LoadedCacheLocalRank, LoadedCacheFacebookRank
    }
}
