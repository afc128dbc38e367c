/// <summary>
/// One effect of a skill, as the skill applies it.
/// </summary>
public class xdSkillEffect
{
    public skillEffectData effTplIf;
}
