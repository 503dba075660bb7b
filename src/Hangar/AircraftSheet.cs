using System.Collections.Generic;

/// <summary>
/// One row of the aircraft sheet (Data/AircraftSheet.json), by the aircraft's number: its name and
/// the skill id unlocked at each rank.
/// </summary>
public class AircraftSheet
{
    public string name;
    public int skill_rank_c;
    public int skill_rank_b;
    public int skill_rank_a;
    public int skill_rank_s;
    public int skill_rank_ss;

    private static Dictionary<int, AircraftSheet> rows;

    public static AircraftSheet Get(int id)
    {
        if (rows == null)
        {
            rows = SheetData.Load<int, AircraftSheet>("AircraftSheet");
        }
        return rows[id];
    }
}
