using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena's opponent chooser: a row for each opponent the server offered; tapping one opens the arena team
/// to fight them.
/// </summary>
public class lgPKChooseMag : MonoBehaviour
{
    public UIGrid RoleList;
    public GameObject RolePrefab;

    List<GameObject> rows = new List<GameObject>();
    List<pkPlayer> roleList = new List<pkPlayer>();
    int chooseId = -1;
    /// <summary>
    /// The map of the arena's fights.
    /// </summary>
    public int mapId = 3;

    public void IniPKUI()
    {
        QuitPKUI();
        roleList = arenaSys.Ins.list_pkMan;
        foreach (pkPlayer man in roleList)
        {
            GameObject row = Instantiate(RolePrefab) as GameObject;
            row.name = "Role" + rows.Count;
            row.transform.parent = RoleList.transform;
            row.GetComponent<PVPRankListItem>().SetRankCount(man.rank);
            row.GetComponent<PVPRankListItem>().SetPlayerName(man.player.NickName, man.player.prop.quality);
            row.GetComponent<PVPRankListItem>().SetPlayerLevel(man.player.lvl);
            UIEventListener.Get(row).onClick = OnChoose;
            rows.Add(row);
        }
        RoleList.repositionNow = true;
    }

    public void QuitPKUI()
    {
        foreach (GameObject row in rows)
        {
            row.transform.parent = null;
            Destroy(row);
        }
        rows.Clear();
    }

    void OnChoose(GameObject row)
    {
        chooseId = rows.IndexOf(row);
        CampInfoList.Ins.formation = CampInfoList.Formation.kJJC;
        CampInfoList.Ins.GetCampList();
        PopInformationWindow.ins.ShowInitCamp();
        CampGrid.Ins.PKChooseMagObj = this;
        CampGrid.Ins.PKChooseMagid = chooseId;
    }

    public List<pkPlayer> GetRoleList()
    {
        return roleList;
    }

    public pkPlayer GetRole()
    {
        return chooseId >= 0 && chooseId < roleList.Count ? roleList[chooseId] : null;
    }

    /// <summary>
    /// The server allows the fight: the battle against the chosen opponent's team loads.
    /// </summary>
    void CB_PKAllow()
    {
        xdBattleSceneLeader leader = xdBattleSceneLeader.inst;
        leader.SetPKRole(GetRole());
        leader.SetDuType((int)DUType_.PK);
        leader.loadBattleScene(mapDB.Ins.getMap(mapId));
    }
}
