/*
 * Grants a random card reward from a card box and records it in shared static fields for a reward
 * popup and toast to read. GetCardInBoxByRate draws a roll from 1 to 100 and walks the rate sheet
 * rows in key order until it finds the first row whose threshold for the named box is at least the
 * roll. It then passes that row's plane type, index and card count to GetPlaneAddCard.
 * GetPlaneAddCard adds the cards to the saved totals and fills in the toast text, the reward item
 * type and the reward count. Callers read textCardShowToast, typeItemPopupItemReward and
 * numItemPopupItemReward after the call, so they hold only the most recent grant.
 */
using UnityEngine;
using UnityEngine.UI;

public static class GetCardInBox
{
    /// <summary>
    /// These three statics are overwritten on each grant and keep their old values when nothing is
    /// granted, so callers should read them right after GetCardInBoxByRate returns.
    /// </summary>
    public  static string textCardShowToast;
    public static GameContext.TypeItemInPopupItemReward typeItemPopupItemReward;
    public static int numItemPopupItemReward;

    /// <summary>
    /// Looks up one row per call and grants at most one reward. valueBonusCard multiplies the row's
    /// card count: a row count of 3 with the default bonus of 1 grants 3 cards, and a bonus of 2
    /// grants 6. An unknown box name still draws and logs a roll but grants nothing.
    /// </summary>
    public static void GetCardInBoxByRate(string whyLogFirebase, string nameBox, int valueBonusCard = 1)
    {
        // The int overload excludes the upper bound, so the roll is 1 to 100 inclusive.
        var valueRandom = Random.RandomRange(1, 101);
        Debug.LogError("valueRandom:" + valueRandom+"--nameBox:"+nameBox);
        switch (nameBox)
        {
            case "BoxCard1":
                // The first row with a threshold at or above the roll wins, so the thresholds act
                // as cumulative percentages only when they rise with the key. For example, with
                // thresholds 40, 70 and 100 on keys 1 to 3, a roll of 55 skips key 1 and picks key
                // 2. If no threshold reaches the roll, nothing is granted. Keys are read from 1 up
                // to Count, so the sheet is expected to use those keys.
                for (int key = 1; key <= RateCardBoxSheet.GetDictionary().Count; key++)
                {
                    if (RateCardBoxSheet.GetDictionary()[key].BoxCard1 >= valueRandom)
                    {
                        GetPlaneAddCard(key, RateCardBoxSheet.GetDictionary()[key].Type, RateCardBoxSheet.GetDictionary()[key].Index, RateCardBoxSheet.GetDictionary()[key].BoxCard1Num * valueBonusCard, whyLogFirebase);
                        break;
                    }
                }
                break;
            case "BoxCard2":
                for (int key = 1; key <= RateCardBoxSheet.GetDictionary().Count; key++)
                {
                    if (RateCardBoxSheet.GetDictionary()[key].BoxCard2 >= valueRandom)
                    {
                        GetPlaneAddCard(key, RateCardBoxSheet.GetDictionary()[key].Type, RateCardBoxSheet.GetDictionary()[key].Index, RateCardBoxSheet.GetDictionary()[key].BoxCard2Num * valueBonusCard, whyLogFirebase);
                        break;
                    }
                }
                break;
            case "BoxCard3":
                for (int key = 1; key <= RateCardBoxSheet.GetDictionary().Count; key++)
                {
                    if (RateCardBoxSheet.GetDictionary()[key].BoxCard3 >= valueRandom)
                    {
                        GetPlaneAddCard(key, RateCardBoxSheet.GetDictionary()[key].Type, RateCardBoxSheet.GetDictionary()[key].Index, RateCardBoxSheet.GetDictionary()[key].BoxCard3Num * valueBonusCard, whyLogFirebase);
                        break;
                    }
                }
                break;
            case "BoxCard4":
                for (int key = 1; key <= RateCardBoxSheet.GetDictionary().Count; key++)
                {
                    if (RateCardBoxSheet.GetDictionary()[key].BoxCard4 >= valueRandom)
                    {
                        GetPlaneAddCard(key, RateCardBoxSheet.GetDictionary()[key].Type, RateCardBoxSheet.GetDictionary()[key].Index, RateCardBoxSheet.GetDictionary()[key].BoxCard4Num * valueBonusCard, whyLogFirebase);
                        break;
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The type string picks which saved total is raised. Each branch reads the current count, adds
    /// numCardAdd and writes the sum back, passing whyLogFirebase through as the reason. A type
    /// that matches no case changes no totals, though numItemPopupItemReward is still set.
    /// </summary>
    private static void GetPlaneAddCard(int key, string typePlane, int indexPlane, int numCardAdd, string whyLogFirebase)
    {
        Debug.LogError("GetPlaneAddCard:-- key:" + key +" typePlane:"+ typePlane + " indexPlane:"+ indexPlane + " numCardAdd:"+ numCardAdd);

        // This is set before the switch, so it changes even for an unmatched plane type.
        numItemPopupItemReward = numCardAdd;
        switch (typePlane)
        {
            case "GeneralAircraft":
                ZaltebexCacheGame.SetSpaceShipGeneralCards(ZaltebexCacheGame.GetSpaceShipGeneralCards() + numCardAdd, whyLogFirebase, string.Empty);
                // With numCardAdd 5 the toast reads "5 Aircraft General Cards".
                textCardShowToast = numCardAdd + " Aircraft General Cards";
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.AircraftGeneralCard;
                break;
            case "Aircraft":
                // indexPlane is cast straight to AircraftTypeEnum, so the sheet index must match
                // that enum's values. The enum name is used as an extra log argument and in the
                // toast text.
                ZaltebexCacheGame.SetSpaceShipCards((AircraftTypeEnum)indexPlane, ZaltebexCacheGame.GetSpaceShipCards((AircraftTypeEnum)indexPlane) + numCardAdd,
                    whyLogFirebase, string.Empty, ((AircraftTypeEnum)indexPlane).ToString());
                textCardShowToast = numCardAdd + " " + ((AircraftTypeEnum)indexPlane).ToString() + " Cards";
                // Only this branch and the general aircraft branch set typeItemPopupItemReward.
                // The two wingman branches leave it at its previous value.
                GetTypeItemPopupItemReward(indexPlane);
                break;
            case "GeneralWingman":
                ZaltebexCacheGame.SetWingmanGeneralCards(ZaltebexCacheGame.GetWingmanGeneralCards() + numCardAdd, whyLogFirebase, string.Empty);
                textCardShowToast = numCardAdd + " Drone General Cards";
                break;
            case "Wingman":
                ZaltebexCacheGame.SetWingmanCards((WingmanTypeEnum)indexPlane, ZaltebexCacheGame.GetWingmanCards((WingmanTypeEnum)indexPlane) + numCardAdd,
                    whyLogFirebase, string.Empty, ((WingmanTypeEnum)indexPlane).ToString());
                textCardShowToast = numCardAdd + " " + ((WingmanTypeEnum)indexPlane).ToString() + " Cards";
                break;
            default:
                break;
        }
        Debug.LogError("textCardShowToast: " + textCardShowToast);
    }

    /// <summary>
    /// Maps the aircraft index to its popup item type for indexes 1, 2, 3, 6 and 7. Any other index
    /// leaves typeItemPopupItemReward as it was.
    /// </summary>
    private static void GetTypeItemPopupItemReward(int indexPlane)
    {
        switch (indexPlane)
        {
            case 1:
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.Aircraft1Card;
                break;
            case 2:
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.Aircraft2Card;
                break;
            case 3:
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.Aircraft3Card;
                break;
            case 6:
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.Aircraft6Card;
                break;
            case 7:
                typeItemPopupItemReward = GameContext.TypeItemInPopupItemReward.Aircraft7Card;
                break;
            default:
                break;
        }
    }
}
