/// <summary>
/// The skills made during a battle.
/// </summary>
public class xdSkillBuilder : sceneModule<xdSkillBuilder>
{
}
