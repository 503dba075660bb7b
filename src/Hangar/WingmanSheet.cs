using System.Collections.Generic;

/// <summary>
/// One row of the wingman sheet (Data/WingmanSheet.json), by the wingman's number: its name.
/// </summary>
public class WingmanSheet
{
    public string name;

    private static Dictionary<int, WingmanSheet> rows;

    public static WingmanSheet Get(int id)
    {
        if (rows == null)
        {
            rows = SheetData.Load<int, WingmanSheet>("WingmanSheet");
        }
        return rows[id];
    }
}
