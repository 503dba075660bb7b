using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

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
            rows = JsonConvert.DeserializeObject<Dictionary<int, LevelClearRewardSheet>>(
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "LevelClearRewardSheet.json")));
        }
        return rows[level];
    }
}
