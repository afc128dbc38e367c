using UnityEngine;

/// <summary>
/// The mine war's matching screen.
/// </summary>
public class uiBattleFieldPipeiMag : MonoBehaviour
{
    public int battleType = -1;
    public int mapId = 1;

    /// <summary>
    /// The mine war's battle loads.
    /// </summary>
    public void goinBattle(int type)
    {
        battleType = type;
        xdBattleSceneLeader.inst.SetDuType((int)DUType_.Normal);
        xdBattleSceneLeader.inst.loadBattleScene(mapDB.Ins.getMap(mapId));
    }
}
