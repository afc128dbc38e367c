using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby's index panel: it opens the game's functions and takes the player back when a screen closes.
/// </summary>
public class UIIndexPanelLogic : MonoBehaviour
{
    public static UIIndexPanelLogic Ins;

    /// <summary>
    /// The colour tag of a highlighted caption.
    /// </summary>
    public string LabelColor = "[ffcc00]";

    public ButtonFuncList_ nowFunc = ButtonFuncList_.none;
    public MallType_ nowMall = MallType_.none;

    void Awake()
    {
        Ins = this;
    }

    public void OpenFunc(ButtonFuncList_ func)
    {
        nowFunc = func;
    }

    public void OpenSomeShop(MallType_ mall)
    {
        nowMall = mall;
    }

    /// <summary>
    /// Whether the team may fight where only these jobs may: at least one member, every member of them.
    /// </summary>
    public bool CheckFightBaby(List<int> list_race, List<normalRoleBase> team)
    {
        bool any = false;
        foreach (normalRoleBase role in team)
        {
            if (role == null)
                continue;
            if (!list_race.Contains(role.prop.race))
                return false;
            any = true;
        }
        return any;
    }

    void UIReturnBack()
    {
        nowFunc = ButtonFuncList_.none;
    }
}
