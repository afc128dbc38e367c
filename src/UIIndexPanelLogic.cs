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

    void UIReturnBack()
    {
        nowFunc = ButtonFuncList_.none;
    }
}
