/// <summary>
/// A row of the role table.
/// </summary>
public class roleBaseData
{
    public int id;
    public string Name;
    public int quality;
}
