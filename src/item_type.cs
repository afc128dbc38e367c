/// <summary>
/// Where a pack entry belongs: 1 consumable, 2 equipment, 3 resource.
/// </summary>
public enum item_type
{
    it_item = 1,
    it_equip = 2,
    it_resource = 3,
}
