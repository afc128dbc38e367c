public class helpFunction
{
    /// <summary>
    /// A role of the role table at the given level and star.
    /// </summary>
    public static normalRoleBase createRole(int roleId, int mode, int level, int star = 1)
    {
        normalRoleBase role = new normalRoleBase();
        role.prop = roleDataDB.Ins.getRoleByID(roleId);
        role.lvl = level;
        role.star = star;
        return role;
    }
}
