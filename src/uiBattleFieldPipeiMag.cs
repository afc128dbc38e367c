using UnityEngine;

/// <summary>
/// The mine war's matching screen.
/// </summary>
public class uiBattleFieldPipeiMag : MonoBehaviour
{
    public int battleType = -1;

    public void goinBattle(int type)
    {
        battleType = type;
    }
}
