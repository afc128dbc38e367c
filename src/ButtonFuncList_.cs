/// <summary>
/// The functions the index panel opens.
/// </summary>
public enum ButtonFuncList_
{
    none,
    Player_Heraldry,
}
