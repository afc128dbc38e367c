using System.Collections.Generic;
using LitJson;
using SimpleJson;
using UnityEngine;
using Net;

/// <summary>
/// The player's teams as the server keeps them: the trial teams (ZY_ID_offset + trial team id), and one each for
/// the mine war, the arena and the expedition (the formation's number). Each reply updates the team in place and
/// is sent by name to CB_obj.
/// </summary>
public class teamMgr
{
    private static teamMgr _ins = null;
    public static teamMgr Ins
    {
        get
        {
            if (_ins == null)
                _ins = new teamMgr();
            return _ins;
        }
    }

    public int ZY_ID_offset = 100;
    public GameObject CB_obj;
    public string CB_fun;

    Dictionary<int, teamr> teams = new Dictionary<int, teamr>();

    public teamr get_team_by_ZY_ID(int id) { return get_team(ZY_ID_offset + id); }
    public teamr get_team_by_JDC() { return get_team((int)CampInfoList.Formation.kJDC); }
    public teamr get_team_by_JJC() { return get_team((int)CampInfoList.Formation.kJJC); }
    public teamr get_team_by_YZ() { return get_team((int)CampInfoList.Formation.kYZ); }

    teamr get_team(int id)
    {
        teamr t;
        teams.TryGetValue(id, out t);
        return t;
    }

    public void ask_update_ZY_team(int id) { ask("area.teamHandler.team", ZY_ID_offset + id, null, 0); }
    public void ask_update_JDC_team() { ask("area.teamHandler.team", (int)CampInfoList.Formation.kJDC, null, 0); }
    public void ask_update_JJC_team() { ask("area.teamHandler.team", (int)CampInfoList.Formation.kJJC, null, 0); }
    public void ask_update_YZ_team() { ask("area.teamHandler.team", (int)CampInfoList.Formation.kYZ, null, 0); }

    public int c_zy_baby_fight(normalRoleBase role, int team_id, int pos) { return ask("area.teamHandler.fight", ZY_ID_offset + team_id, role, pos); }
    public int c_jdc_baby_fight(normalRoleBase role, int pos) { return ask("area.teamHandler.fight", (int)CampInfoList.Formation.kJDC, role, pos); }
    public int c_jjc_baby_fight(normalRoleBase role, int pos) { return ask("area.teamHandler.fight", (int)CampInfoList.Formation.kJJC, role, pos); }
    public int c_yz_baby_fight(normalRoleBase role, int pos) { return ask("area.teamHandler.fight", (int)CampInfoList.Formation.kYZ, role, pos); }

    public int c_zy_baby_rest(normalRoleBase role, int team_id) { return ask("area.teamHandler.rest", ZY_ID_offset + team_id, role, 0); }
    public int c_jdc_baby_rest(normalRoleBase role) { return ask("area.teamHandler.rest", (int)CampInfoList.Formation.kJDC, role, 0); }
    public int c_jjc_baby_rest(normalRoleBase role) { return ask("area.teamHandler.rest", (int)CampInfoList.Formation.kJJC, role, 0); }
    public int c_yz_baby_rest(normalRoleBase role) { return ask("area.teamHandler.rest", (int)CampInfoList.Formation.kYZ, role, 0); }

    public void ask_set_another_captain(normalRoleBase role, int teamId) { ask("area.teamHandler.captain", teamId, role, 0); }

    /// <summary>
    /// Sends the request; 0 when it went out. A team not held yet stands empty until the answer fills it in place.
    /// </summary>
    int ask(string route, int team, normalRoleBase role, int pos)
    {
        if (get_team(team) == null)
            teams[team] = new teamr();
        JsonObject msg = new JsonObject();
        msg["team"] = team;
        msg["uuid"] = role != null ? role.uuid : 0;
        msg["pos"] = pos;
        netClient.Ins.request(route, msg, CB_team);
        return 0;
    }

    void CB_team(string data)
    {
        JsonData d = JsonMapper.ToObject(data);
        set_team((int)d["id"], d["team"]);
        if (CB_obj != null)
            CB_obj.SendMessage(CB_fun);
    }

    /// <summary>
    /// The teams from the player's data.
    /// </summary>
    public void setTeams(JsonData all)
    {
        foreach (string id in all.Keys)
            set_team(int.Parse(id), all[id]);
    }

    // The team's slots, filled in place, each member a copy of the hero that knows whether it leads this team.
    void set_team(int id, JsonData t)
    {
        teamr team = get_team(id);
        if (team == null)
            teams[id] = team = new teamr();
        for (int i = 0; i < team.roles.Count; i++)
        {
            normalRoleBase hero = babyPackMgr.Ins.get_role((int)t["slots"][i]);
            normalRoleBase member = null;
            if (hero != null)
            {
                member = hero.copy();
                member.isCaptain = member.uuid == (int)t["captain"];
            }
            team.roles[i] = member;
        }
    }
}
