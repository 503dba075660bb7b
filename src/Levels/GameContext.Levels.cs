/// <summary>
/// What the level-select scene opens when it is reached from a finished level.
/// </summary>
public static partial class GameContext
{
    public enum TypeLoadPopupSelectCampaign { NotShow, Main_Click_Retry, Main_Click_Next }

    public static TypeLoadPopupSelectCampaign typeLoadPopupSelectCampaign;
}
