using System.Collections.Generic;

/// <summary>
/// Sprite names the hangar's panels share.
/// </summary>
public static partial class HangarValue
{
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
