using System.Collections.Generic;

/// <summary>
/// The three gifts of a level's first clear, one row a level, from Data/LevelClearRewardSheet.json.
/// </summary>
public class LevelClearRewardSheet
{
    public string TypeGift1, TypeGift2, TypeGift3;
    public int ValueGift1, ValueGift2, ValueGift3;

    static Dictionary<int, LevelClearRewardSheet> rows;

    public static LevelClearRewardSheet Get(int level)
    {
        if (rows == null)
        {
            rows = SheetData.Load<int, LevelClearRewardSheet>("LevelClearRewardSheet");
        }
        return rows[level];
    }
}
