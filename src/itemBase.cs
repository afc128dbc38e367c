/// <summary>
/// A pack entry's type together with its row from the item table.
/// </summary>
public class itemBase
{
    public item_type pack_type;
    public itemData itemRef;
}
