/// <summary>
/// Chat channels.
/// </summary>
public enum pd_type
{
    pd_world,
    pd_gonghui,
    pd_siliao,
    pd_system,
}
