/// <summary>
/// How much stronger than a normal monster one is.
/// </summary>
public enum monster_mission_type
{
    mmt_normal,
    mmt_elite,
    mmt_supper,
}
