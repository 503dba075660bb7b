using I2.Loc;

/// <summary>
/// Describes the skill an aircraft unlocks at a rank.
/// </summary>
public static class AircraftSkillInfo
{
    /// <summary>
    /// The translated description of the aircraft's skill at that rank; empty for a rank that
    /// brings no skill in the sheet (SSS).
    /// </summary>
    public static string GetSkillDes(AircraftTypeEnum aircraftType, Rank rank)
    {
        AircraftSheet aircraft = AircraftSheet.Get((int)aircraftType);
        int skillId;
        switch (rank)
        {
            case Rank.C:
                skillId = aircraft.skill_rank_c;
                break;
            case Rank.B:
                skillId = aircraft.skill_rank_b;
                break;
            case Rank.A:
                skillId = aircraft.skill_rank_a;
                break;
            case Rank.S:
                skillId = aircraft.skill_rank_s;
                break;
            case Rank.SS:
                skillId = aircraft.skill_rank_ss;
                break;
            default:
                return string.Empty;
        }
        return ScriptLocalization.Get(SkillsSheet.Get(skillId).des);
    }
}
