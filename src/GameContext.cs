using System.Globalization;

/// <summary>
/// Flags that carry the player's choices from one scene to the next.
/// </summary>
public static class GameContext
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

    // What a level counts while it runs, and the names of the achievements and daily quests it feeds.
    public enum TypeItemAchievements { CollectItem, UseTimeSphere }
    public enum TypeItemDailyQuest { UseTimeSphereEasy }

    /// <summary>Power-up items picked up in this level.</summary>
    public static int numItemPowerGet;

    // What the level-select scene opens when it is reached from a finished level.
    public enum TypeLoadPopupSelectCampaign { NotShow, Main_Click_Retry, Main_Click_Next }

    public static TypeLoadPopupSelectCampaign typeLoadPopupSelectCampaign;

    // Grants a named gift and leaves its type and amount for the reward popup that shows it.
    public static TypeItemInPopupItemReward typeItemPopupItemReward;
    public static int numItemPopupItemReward;

    /// <summary>
    /// Gives the player amount of the gift named giftName (the names of TypeItemInPopupItemReward),
    /// then sets typeItemPopupItemReward and numItemPopupItemReward to it; why and where name the
    /// source for the logs. An unknown name grants nothing and leaves both as they were.
    /// </summary>
    public static void AddGiftToPlayer(string giftName, int amount, string why, string where)
    {
        switch (giftName)
        {
            case "Gold":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(amount, why, where);
                }
                else
                {
                    CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + amount);
                }
                typeItemPopupItemReward = TypeItemInPopupItemReward.Gold;
                break;
            case "Gem":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(amount, why, where);
                }
                else
                {
                    CacheGame.SetTotalGem(CacheGame.GetTotalGem() + amount);
                }
                typeItemPopupItemReward = TypeItemInPopupItemReward.Gem;
                break;
            case "PowerUp":
                CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + amount);
                typeItemPopupItemReward = TypeItemInPopupItemReward.PowerUp;
                break;
            case "EMP":
                CacheGame.SetTotalItemActiveSkill(CacheGame.GetTotalItemActiveSkill() + amount);
                typeItemPopupItemReward = TypeItemInPopupItemReward.EMP;
                break;
            case "Life":
                CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + amount);
                typeItemPopupItemReward = TypeItemInPopupItemReward.Life;
                break;
            case "AircraftGeneralCard":
                ZaltebexCacheGame.SetSpaceShipGeneralCards(ZaltebexCacheGame.GetSpaceShipGeneralCards() + amount, why, where);
                typeItemPopupItemReward = TypeItemInPopupItemReward.AircraftGeneralCard;
                break;
            case "Aircraft1Card":
                AddAircraftCards(AircraftTypeEnum.BataFD, amount, why, where);
                typeItemPopupItemReward = TypeItemInPopupItemReward.Aircraft1Card;
                break;
            case "Aircraft2Card":
                AddAircraftCards(AircraftTypeEnum.SkyWraith, amount, why, where);
                typeItemPopupItemReward = TypeItemInPopupItemReward.Aircraft2Card;
                break;
            case "Aircraft3Card":
                AddAircraftCards(AircraftTypeEnum.FuryOfAres, amount, why, where);
                typeItemPopupItemReward = TypeItemInPopupItemReward.Aircraft3Card;
                break;
            case "Aircraft6Card":
                AddAircraftCards(AircraftTypeEnum.MacBird, amount, why, where);
                typeItemPopupItemReward = TypeItemInPopupItemReward.Aircraft6Card;
                break;
            case "Aircraft7Card":
                AddAircraftCards(AircraftTypeEnum.TwilightX, amount, why, where);
                typeItemPopupItemReward = TypeItemInPopupItemReward.Aircraft7Card;
                break;
            default:
                return;
        }
        numItemPopupItemReward = amount;
    }

    static void AddAircraftCards(AircraftTypeEnum type, int amount, string why, string where)
    {
        ZaltebexCacheGame.SetSpaceShipCards(type, ZaltebexCacheGame.GetSpaceShipCards(type) + amount, why, where, type.ToString());
    }

    // The server's VIP-pack sale flag and the number format of prices and rewards.
    /// <summary>True while the server runs the bigger VIP-pack sale.</summary>
    public static bool serverSaleVipPack;

    /// <summary>The number with its thousands grouped by dots, as in "12.000".</summary>
    public static string FormatNumber(int value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture).Replace(",", ".");
    }
}
