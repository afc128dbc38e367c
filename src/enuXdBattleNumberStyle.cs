/// <summary>
/// The colour of a number over a role's head.
/// </summary>
public enum enuXdBattleNumberStyle
{
    white,
    red,
    green,
}
