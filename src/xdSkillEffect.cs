/// <summary>
/// One effect of a skill, as the skill applies it.
/// </summary>
public class xdSkillEffect
{
    /// <summary>
    /// Changes the damage or healing worked out for a hit.
    /// </summary>
    public delegate xdRolePropSpc.xdDamageInfo funcEffectByHurt(xdBaseRoleLogic hitWho, xdBaseRoleLogic whoHit, roleBehaviorEventInner rbf, xdRolePropSpc.xdDamageInfo di);

    public skillEffectData effTplIf;
    public funcEffectByHurt func;
    /// <summary>
    /// The level of the role a summon makes.
    /// </summary>
    public int mObtainSummLevel = 1;
    public xdSkillNpc.skillEffAddSubTyp effAddSub = xdSkillNpc.skillEffAddSubTyp.seasNone;
    public float addSubOpParam1;
}
