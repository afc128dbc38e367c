/*
 * Keeps a single shared list of the player's heroes. setHeroes replaces the list from a JSON
 * array, and each element is turned into a role by hero. get_role checks the player's own role
 * before the list.
 */
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The player's heroes.
/// </summary>
public class babyPackMgr
{
    private static babyPackMgr _ins = null;
    public static babyPackMgr Ins
    {
        get
        {
            if (_ins == null)
                _ins = new babyPackMgr();
            return _ins;
        }
    }

    public List<normalRoleBase> list_baby_SB = new List<normalRoleBase>();

    public void setHeroes(JsonData heroes)
    {
        // The list is cleared first, so each call replaces the heroes rather than adding to them.
        list_baby_SB.Clear();
        for (int i = 0; i < heroes.Count; i++)
            list_baby_SB.Add(hero(heroes[i]));
    }

    public static normalRoleBase hero(JsonData h)
    {
        // The role and its skills are built from the id and lvl fields, with 0 as the second
        // argument. The other fields are then copied onto it.
        normalRoleBase role = helpFunction.createRole_and_createSkills((int)h["id"], 0, (int)h["lvl"]);
        role.star = (int)h["star"];
        role.uuid = (int)h["uuid"];
        role.is_call = (bool)h["is_call"];
        role.yz_blood = (int)h["yz_blood"];
        return role;
    }

    /// <summary>
    /// The player's hero or one of the heroes, by uuid.
    /// </summary>
    public normalRoleBase get_role(int uuid)
    {
        // The player's own role wins when its uuid matches. Otherwise the first hero with that
        // uuid is returned, or null if there is none.
        if (dotaClient.Ins.theMe.uuid == uuid)
            return dotaClient.Ins.theMe;
        return list_baby_SB.Find(r => r.uuid == uuid);
    }
}
