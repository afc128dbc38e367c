/// <summary>
/// A row of the item table.
/// </summary>
public class itemData
{
    public int id;
    public string name;
}
