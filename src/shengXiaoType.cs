/// <summary>
/// What a skill effect does to its target.
/// </summary>
public enum shengXiaoType
{
    set_normal,
    set_magicDamage,
    set_realDamage,
    set_lifeRec,
    set_magicRec,
    set_physicDamage,
}
