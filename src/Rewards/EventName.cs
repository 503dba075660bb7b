/// <summary>
/// Names of the game's ootii messages, grouped by the screen that listens (sent as ToString()).
/// </summary>
public partial class EventName
{
    public enum PopupExtra { GoToPVP, DisablePopupExtra }
}
