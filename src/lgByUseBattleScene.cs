/*
 * Each Start method picks the battle kind and the teamMgr team for it. start then creates both
 * sides through xdBattleSceneLeader, in two opposed camps, and places them. While running, Update
 * checks both sides each frame and reports once by SendMessage. Nothing is reported until
 * IniCallBack has set a target, and ClearBattleSceneLogic stops the check and forgets the target
 * and the roles.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's own logic by kind: it places the player's team for the kind against the map's monsters or the
/// opponent's team, and when one side has no live role it sends the result (1 when the player's side stands,
/// else 0) by name to the registered target.
/// </summary>
public class lgByUseBattleScene : sceneModule<lgByUseBattleScene>
{
    public DUType_ NowDUType = DUType_.Normal;
    public List<xdBaseRoleLogic> ownRoles = new List<xdBaseRoleLogic>();
    public List<xdBaseRoleLogic> enemyRoles = new List<xdBaseRoleLogic>();

    /// <summary>
    /// Where and what the result is sent to: set by IniCallBack and cleared by
    /// ClearBattleSceneLogic.
    /// </summary>
    GameObject cbTarget;
    string cbMethod;
    bool running = false;

    public void IniCallBack(GameObject target, string method)
    {
        cbTarget = target;
        cbMethod = method;
    }

    public void ClearBattleSceneLogic()
    {
        running = false;
        cbTarget = null;
        ownRoles.Clear();
        enemyRoles.Clear();
    }

    public void StartBattleSceneLogic(mapBaseInfo map) { start(DUType_.Normal, teamMgr.Ins.get_team_by_JDC(), map); }
    public void StartPKSceneLogic(mapBaseInfo map) { start(DUType_.PK, teamMgr.Ins.get_team_by_JJC(), map); }
    public void StartExploreNormalSceneLogic(mapBaseInfo map) { start(DUType_.Explore_Normal, teamMgr.Ins.get_team_by_JDC(), map); }
    public void StartExplorePKSceneLogic(mapBaseInfo map) { start(DUType_.Explore_PK, teamMgr.Ins.get_team_by_JJC(), map); }
    public void StartTrainSceneLogic(mapBaseInfo map) { start(DUType_.Train, teamMgr.Ins.get_team_by_JDC(), map); }
    public void StartShilianScene(mapBaseInfo map) { start(DUType_.Shilian, teamMgr.Ins.get_team_by_ZY_ID(xdBattleSceneLeader.inst.ZY_Type), map); }
    public void StartFriendsLearnScene(mapBaseInfo map) { start(DUType_.FriendsLearn, teamMgr.Ins.get_team_by_JJC(), map); }
    public void StartGuildScene(mapBaseInfo map) { start(DUType_.GuildDu, teamMgr.Ins.get_team_by_JDC(), map); }
    public void StartYuanzhengScene(mapBaseInfo map) { start(DUType_.Yuanzheng, teamMgr.Ins.get_team_by_YZ(), map); }

    /// <summary>
    /// Both lists are emptied first, so roles from an earlier battle are no longer watched.
    /// </summary>
    void start(DUType_ type, teamr team, mapBaseInfo map)
    {
        xdBattleSceneLeader leader = xdBattleSceneLeader.inst;
        NowDUType = type;
        ownRoles.Clear();
        enemyRoles.Clear();
        xdRolePropSpc.xdCampCls own = new xdRolePropSpc.xdCampCls();
        own.campId = 0;
        xdRolePropSpc.xdCampCls enemy = new xdRolePropSpc.xdCampCls();
        enemy.campId = 1;
        // Camp 0 is the player's side and camp 1 the enemy, and each lists the other as against.
        own.relativeList.Add(new xdRolePropSpc.xdRoleCampTyp(1, xdRolePropSpc.enuXdCampState.against));
        enemy.relativeList.Add(new xdRolePropSpc.xdRoleCampTyp(0, xdRolePropSpc.enuXdCampState.against));

        normalRoleBase me = dotaClient.Ins.theMe;
        foreach (normalRoleBase member in team.roles)
        {
            if (member == null)
                continue;
            normalRoleBase nrb = member;
            // Mode 1 goes to the team member whose uuid is the player's own and 2 to the rest, so
            // with no player role every member takes 2.
            int mode = me != null && member.uuid == me.uuid ? 1 : 2;
            place(ownRoles, leader.createRole(mode, member.prop.id, member.lvl, member.prop.quality, own, 0, false, ref nrb), -5);
        }
        // A helper joins the player's side with mode 3 and zeros for id, level and quality.
        if (leader.thisHelper != null)
        {
            normalRoleBase nrb = null;
            place(ownRoles, leader.createRole(3, 0, 0, 0, own, 0, false, ref nrb), -5);
        }
        // A PK kind without a PK opponent falls back to the map's monsters, as every other kind
        // does.
        if ((type == DUType_.PK || type == DUType_.Explore_PK) && leader.thisPKRole != null)
        {
            normalRoleBase nrb = null;
            // The opponent itself is placed first with mode 4, then each member of its team with
            // mode 5.
            place(enemyRoles, leader.createRole(4, 0, 0, 0, enemy, 0, false, ref nrb), 5);
            foreach (normalRoleBase member in leader.thisPKRole.list_team)
            {
                normalRoleBase m = member;
                place(enemyRoles, leader.createRole(5, member.prop.id, member.lvl, member.prop.quality, enemy, 0, false, ref m), 5);
            }
        }
        else
        {
            foreach (mapBaseInfo.monster m in map.monsters)
            {
                normalRoleBase nrb = null;
                // Monsters use mode 0 and pass their size, and the table's quality is cast to
                // float.
                place(enemyRoles, leader.createRole(0, m.roleId, m.lvl, (float)m.quality, enemy, m.size, false, ref nrb), 5);
            }
        }
        running = true;
    }

    // The role comes onto the field at its side's end, one row behind the other.
    void place(List<xdBaseRoleLogic> side, xdBaseRoleLogic role, float x)
    {
        // A null from createRole is skipped and takes no row.
        if (role == null)
            return;
        role.activeSelfDirect();
        // z is twice the count before the add, which gives rows at 0, 2, 4 and so on, with own
        // roles at x -5 and enemies at x 5.
        role.putRoleInMap(new Vector3(x, 0, 2 * side.Count));
        role.setActionOrgAttack();
        side.Add(role);
    }

    static bool standing(List<xdBaseRoleLogic> side)
    {
        // Any entry that converts to true, is a live role and is not dead keeps the side standing,
        // so an empty side never stands.
        return side.Exists(r => r && r.liveRole && !r.isRoleDead());
    }

    void Update()
    {
        if (!running || cbTarget == null)
            return;
        bool ownStands = standing(ownRoles);
        // While both sides stand there is nothing to report. If both fall in the same frame,
        // ownStands is false and 0 is sent.
        if (ownStands && standing(enemyRoles))
            return;
        running = false;
        cbTarget.SendMessage(cbMethod, ownStands ? 1 : 0);
    }
}
