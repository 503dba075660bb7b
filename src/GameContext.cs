/// <summary>
/// Flags that carry the player's choices from one scene to the next.
/// </summary>
public static partial class GameContext
{
    public enum ModeGamePlay { Normal, EndLess, Events, CoOp, pvp }
    public enum TypeShowBarFromScene { Home, SelectLevel, Main }
    public enum TypeLoadPopupSelectEndless { NotShow, Show }
    public enum TypeLoadPopupSelectEvent { NotShow, Show }
    public enum TypeOpenSceneFromTry { NotShow, Home }
    public enum TypeOpenPopupFromTry { None, Aircraft, Wingman }
    public enum TypeItemInPopupItemReward { Gold, Gem, Life, PowerUp, EMP, AircraftGeneralCard, Aircraft1Card, Aircraft2Card, Aircraft3Card, Aircraft6Card, Aircraft7Card }

    public static bool isInGameCampaign;
    public static bool readyClickShowPopup;
    public static bool showPopupDailyLogin = true;
    public static ModeGamePlay modeGamePlay = ModeGamePlay.Normal;
    public static TypeShowBarFromScene typeShowBarFromScene;
    public static TypeLoadPopupSelectEndless typeLoadPopupSelectEndless;
    public static TypeLoadPopupSelectEvent typeLoadPopupSelectEvent;
    public static TypeOpenSceneFromTry typeOpenSceneFromTry;
    public static TypeOpenPopupFromTry typeOpenPopupFromTry;
}
