using UnityEngine;

/// <summary>
/// A role's skill: each skill's class derives from it.
/// </summary>
public class xdSkillBase : MonoBehaviour
{
    public xdBaseRoleLogic mRole;
    public xdBaseRoleLogic mSkillTargetLg;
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

    /// <summary>
    /// The skill's release at mSkillTargetLg.
    /// </summary>
    public virtual void skillShoot()
    {
    }

    /// <summary>
    /// An emblem's skill, made for the owner from the skill table at the given quality and level.
    /// </summary>
    public static xdSkillBase gCreateDynamicWenZhangSkill(xdBaseRoleLogic owner, int skillId, int quality, int lvl)
    {
        skillData data = skillDB.Ins.getSkill(skillId);
        xdSkillBase sk = owner.loadSkill(data.className, data.autoSpell, data.spType);
        skillData tpl = (skillData)data.copy();
        tpl.quality = quality;
        tpl.lvl = lvl;
        sk.initSkillInner(tpl);
        return sk;
    }

    /// <summary>
    /// Whether the role stands within r of the centre, on the ground.
    /// </summary>
    public static bool isInCycle(xdBaseRoleLogic lg, Vector3 centre, float r)
    {
        Vector3 d = lg.footMan.transform.position - centre;
        return d.x * d.x + d.z * d.z <= r * r;
    }
}
