/// <summary>
/// A row of the skill-effect table: what the effect does, the stat it scales with, and by how much.
/// </summary>
public class skillEffectData
{
    public int id;
    public shengXiaoType effectType;
    /// <summary>
    /// The stat (xdRolePropSpc.enuXdRoleProp) the effect scales with.
    /// </summary>
    public int impact_type;
    public float spellModifyValue;
    public float lvlEffectValue;
}
