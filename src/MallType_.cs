/// <summary>
/// The shops the index panel opens.
/// </summary>
public enum MallType_
{
    none,
    MeritMall,
}
