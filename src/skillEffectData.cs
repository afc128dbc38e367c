/// <summary>
/// A row of the skill-effect table: what the effect does, the stat it scales with, and by how much.
/// </summary>
public class skillEffectData
{
    public int id;
    public skillEffect_functionType sf_Type;
    public shengXiaoType effectType;
    /// <summary>
    /// Whom the effect reaches, by the target's camp towards the caster (none: anyone).
    /// </summary>
    public xdRolePropSpc.enuXdCampState relation;
    /// <summary>
    /// The role a summon makes, and the buff a buff effect gives.
    /// </summary>
    public int summonRoleId;
    public buffTpl buff;
    /// <summary>
    /// The stat (xdRolePropSpc.enuXdRoleProp) the effect scales with.
    /// </summary>
    public int impact_type;
    public float spellModifyValue;
    public float lvlEffectValue;
}
