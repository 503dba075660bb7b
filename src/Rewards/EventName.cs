/// <summary>
/// Names of the game's ootii messages, grouped by the screen that listens (sent as ToString()).
/// </summary>
public class EventName
{
    public enum PopupExtra { GoToPVP, DisablePopupExtra }

    // Names of the messages the PvP client and the popups send each other.
    public enum LoadProfile { RefreshAvatar }
    public enum LoadMailBox { LoadMailBox, LoadedMailBox }
    public enum LoadLeaderboard
    {
        LoadWorldRank, LoadLocalRank, LoadFacebookRank,
        LoadedWorldRank, LoadedLocalRank, LoadedFacebookRank,
        LoadedCacheWorldRank, LoadedCacheLocalRank, LoadedCacheFacebookRank
    }
}
