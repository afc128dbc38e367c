/// <summary>
/// What the buy-times dialog sells.
/// </summary>
public enum Buy_Type
{
    JJC,
}
