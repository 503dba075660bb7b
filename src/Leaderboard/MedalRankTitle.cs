/// <summary>The titles of the PvP ranks, by the numbers of CachePvp.dictionaryRank.</summary>
public enum MedalRankTitle
{
    Bronze = 1,
    Silver,
    Gold,
    Platinum,
    Diamond
}
