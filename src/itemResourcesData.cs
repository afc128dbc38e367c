/// <summary>
/// A row of the resource table (ore, runes, scrolls, spirits, essences).
/// </summary>
public class itemResourcesData
{
    public int id;
    public string name;
}
