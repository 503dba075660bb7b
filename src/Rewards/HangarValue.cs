using System.Collections.Generic;

/// <summary>
/// Sprite names of the items (by gift or item name) and of the currencies offers are paid with.
/// </summary>
public static class HangarValue
{
    public static readonly Dictionary<string, string> ItemSpriteName = new Dictionary<string, string>
    {
        { "Gold", "icon_coin" },
        { "Gem", "icon_daily_quest_gem" },
        { "PowerUp", "icon_dailyquest_powerup" },
        { "EMP", "icon_dailyquest_time" },
        { "Life", "icon_dailyquest_life" },
        { "AircraftGeneralCard", "card_A0" },
        { "Aircraft1Card", "card_A1" },
        { "Aircraft2Card", "card_A2" },
        { "Aircraft3Card", "card_A3" },
        { "Aircraft6Card", "card_A6" },
        { "Aircraft7Card", "card_A7" },
        { "Candy", "icon_candy" },
    };

    public static readonly Dictionary<BuyType, string> BuyResourceSpriteName = new Dictionary<BuyType, string>
    {
        { BuyType.Gold, "icon_coin" },
        { BuyType.Gem, "icon_daily_quest_gem" },
    };

    // Sprite names the hangar's panels share.
    /// <summary>The rank badge sprite of each rank.</summary>
    public static Dictionary<Rank, string> RankSpriteName = new Dictionary<Rank, string>()
    {
        {Rank.C, "rank_C"},
        {Rank.B, "rank_B"},
        {Rank.A, "rank_A"},
        {Rank.S, "rank_S"},
        {Rank.SS, "rank_SS"},
        {Rank.SSS, "rank_SSS"}
    };
}
