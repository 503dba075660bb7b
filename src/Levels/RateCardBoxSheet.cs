using System.Collections.Generic;

/// <summary>
/// What a card box gives, keyed 1..Count, from Data/RateCardBoxSheet.json: for each box BoxCardN is
/// the cumulative chance (out of 100) up to this row and BoxCardNNum the cards given; Type is
/// "GeneralAircraft", "Aircraft", "GeneralWingman" or "Wingman" and Index the ship or wingman.
/// </summary>
public class RateCardBoxSheet
{
    public string Type;
    public int Index;
    public int BoxCard1, BoxCard2, BoxCard3, BoxCard4;
    public int BoxCard1Num, BoxCard2Num, BoxCard3Num, BoxCard4Num;

    static Dictionary<int, RateCardBoxSheet> rows;

    public static Dictionary<int, RateCardBoxSheet> GetDictionary()
    {
        if (rows == null)
        {
            rows = SheetData.Load<int, RateCardBoxSheet>("RateCardBoxSheet");
        }
        return rows;
    }
}
