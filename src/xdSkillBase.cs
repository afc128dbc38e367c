using UnityEngine;

/// <summary>
/// A role's skill: each skill's class derives from it.
/// </summary>
public class xdSkillBase : MonoBehaviour
{
    public xdBaseRoleLogic mRole;
    public skillData skTpl;
    public bool autoSpell;
    public int spType;

    /// <summary>
    /// Takes the settings of the skill's prefab.
    /// </summary>
    public virtual void copyData(xdSkillBase src)
    {
    }

    public void initSkillInner(skillData data)
    {
        skTpl = data;
    }
}
