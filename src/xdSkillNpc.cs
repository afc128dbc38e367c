/// <summary>
/// The skills' shared kinds.
/// </summary>
public class xdSkillNpc
{
    /// <summary>
    /// How an effect's damage is changed: not at all, to a flat amount, or into damage over time.
    /// </summary>
    public enum skillEffAddSubTyp
    {
        seasNone,
        seasDamage,
        seasDotDamage,
    }
}
