using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena's opponent chooser: a row for each opponent the server offered.
/// </summary>
public class lgPKChooseMag : MonoBehaviour
{
    public UIGrid RoleList;
    public GameObject RolePrefab;

    List<GameObject> rows = new List<GameObject>();

    public void IniPKUI()
    {
        QuitPKUI();
        foreach (arenaRankInfo man in arenaSys.Ins.list_pkMan)
        {
            GameObject row = Instantiate(RolePrefab) as GameObject;
            row.transform.parent = RoleList.transform;
            row.GetComponent<PVPRankListItem>().SetRankCount(man.rank);
            row.GetComponent<PVPRankListItem>().SetPlayerName(man.playerName, man.quality);
            row.GetComponent<PVPRankListItem>().SetPlayerLevel(man.lvl);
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
}
