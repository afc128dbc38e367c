using System.Collections.Generic;

public class helpFunction
{
    /// <summary>
    /// How much stronger an elite and a super monster are than a normal one.
    /// </summary>
    public const float eliteModify = 2f;
    public const float superModify = 4f;

    /// <summary>
    /// A role of the role table at the given level and star.
    /// </summary>
    public static normalRoleBase createRole(int roleId, int mode, int level, int star = 1)
    {
        normalRoleBase role = new normalRoleBase();
        role.prop = roleDataDB.Ins.getRoleByID(roleId);
        if (role.prop != null)
            role.NickName = role.prop.Name;
        role.lvl = level;
        role.star = star;
        return role;
    }

    /// <summary>
    /// A role of the role table with the skills the table gives it.
    /// </summary>
    public static normalRoleBase createRole_and_createSkills(int roleId, int mode, int level)
    {
        normalRoleBase role = createRole(roleId, mode, level);
        foreach (int id in role.prop.skills)
            role.list_skill.Add(skillDB.Ins.getSkill(id));
        return role;
    }

    public static normalRoleBase create_monster_by_roleid(int roleId, int mode, int level)
    {
        return createRole_and_createSkills(roleId, mode, level);
    }

    /// <summary>
    /// A monster's star, and its skills when the map names them.
    /// </summary>
    public static void cfgMonsterSkill(normalRoleBase role, int moduleSizeSort, int star, List<int> skillIds)
    {
        role.star = star;
        if (skillIds == null)
            return;
        role.list_skill.Clear();
        foreach (int id in skillIds)
            role.list_skill.Add(skillDB.Ins.getSkill(id));
    }

    /// <summary>
    /// A monster's health, attacks and defences scaled by its quality.
    /// </summary>
    public static void calcMonsterPower(normalRoleBase role, float quality)
    {
        scale(role, quality);
    }

    public static void calc_role_prop(normalRoleBase role, monster_mission_type type)
    {
        scale(role, type == monster_mission_type.mmt_elite ? eliteModify : type == monster_mission_type.mmt_supper ? superModify : 1f);
    }

    static void scale(normalRoleBase role, float f)
    {
        roleBaseData p = role.prop.copy();
        p.life = (int)(p.life * f);
        p.normalAttack = (int)(p.normalAttack * f);
        p.skillAttack = (int)(p.skillAttack * f);
        p.phyDefense = (int)(p.phyDefense * f);
        p.magicDefense = (int)(p.magicDefense * f);
        role.prop = p;
    }
}
