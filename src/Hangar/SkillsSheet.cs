using System.Collections.Generic;

/// <summary>
/// One row of the skills sheet (Data/SkillsSheet.json), by the skill id: its name and the
/// localization term of its description.
/// </summary>
public class SkillsSheet
{
    public string name;
    public string des;

    private static Dictionary<int, SkillsSheet> rows;

    public static SkillsSheet Get(int id)
    {
        if (rows == null)
        {
            rows = SheetData.Load<int, SkillsSheet>("SkillsSheet");
        }
        return rows[id];
    }
}
