/// <summary>
/// Grants a named gift and leaves its type and amount for the reward popup that shows it.
/// </summary>
public static partial class GameContext
{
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
}
