using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trial screen: its trials, and the one about to be fought.
/// </summary>
public class lgUIExamMag : MonoBehaviour
{
    public List<shilianCfg> list_shiliancfg = new List<shilianCfg>();
    public int shiliantype;
    public int mapId;

    /// <summary>
    /// The server lets the trial start: its battle loads.
    /// </summary>
    void CB_JinRuTiaozhan()
    {
        xdBattleSceneLeader leader = xdBattleSceneLeader.inst;
        leader.Setshiliantype(shiliantype);
        leader.SetZYType(CampInfoList.Ins.ZY_id);
        leader.SetDuType((int)DUType_.Shilian);
        leader.loadBattleScene(mapDB.Ins.getMap(mapId));
    }
}
