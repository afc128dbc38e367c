/// <summary>
/// A row of the hallow (god equipment) table.
/// </summary>
public class godEquipData
{
    public int id;
    public string name;
}
