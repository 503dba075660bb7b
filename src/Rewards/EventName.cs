/// <summary>
/// Names of the game's ootii messages, grouped by the screen that listens (sent as ToString()).
/// </summary>
public class EventName
{
    public enum PopupExtra { GoToPVP, DisablePopupExtra }
    public enum LoadLeaderboard { LoadWorldRank, LoadLocalRank, LoadFacebookRank, LoadedWorldRank, LoadedLocalRank, LoadedFacebookRank, LoadedCacheWorldRank, LoadedCacheLocalRank, LoadedCacheFacebookRank }
    public enum LoadProfile { RefreshAvatar }
    public enum LoadMailBox { LoadedMailBox }
}
