/// <summary>
/// A cell of the battle map.
/// </summary>
public class xdGrid
{
}
