/// <summary>
/// The sign before a number over a role's head.
/// </summary>
public enum enuXdBattleNumberSignStyle
{
    none,
    addg,
    subg,
}
