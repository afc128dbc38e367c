using System.Collections.Generic;

/// <summary>
/// A piece of equipment in the pack: its own level, name and properties.
/// </summary>
public class godEquipBase : itemBase
{
    public string uuid;
    public int lvl;
    public string NickName;
    public List<roleProp> list_prop = new List<roleProp>();

    public int get_sell_price()
    {
        return itemRef.price;
    }
}
