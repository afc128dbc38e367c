/// <summary>
/// The inventory's tabs.
/// </summary>
public enum Items_Type
{
    none,
    property,
    material,
    equip,
    equipment,
}
