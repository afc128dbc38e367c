using UnityEngine;

/// <summary>
/// The numbers that rise over hit roles. Numbers are art: each is a placeholder label, placed and closed.
/// </summary>
public class xdBattleNumberMgr : sceneModule<xdBattleNumberMgr>
{
    public void setNumberOnRoleHead(xdBaseRoleLogic role, int value, enuXdBattleNumberStyle style, enuXdBattleNumberSignStyle sign, bool crit, Vector3 pos, int kind)
    {
        GameObject number = new GameObject("number");
        number.transform.position = pos + new Vector3(0, 2, 0);
        number.AddComponent<UILabel>().text = (sign == enuXdBattleNumberSignStyle.subg ? "-" : sign == enuXdBattleNumberSignStyle.addg ? "+" : "") + value;
        Destroy(number, 1f);
    }
}
