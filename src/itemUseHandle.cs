public class itemUseHandle
{
    private static itemUseHandle _ins = null;
    public static itemUseHandle Ins
    {
        get
        {
            if (_ins == null)
                _ins = new itemUseHandle();
            return _ins;
        }
    }

    /// <summary>
    /// Whether the item can be used on the target: 0 yes, 4 none is left in the pack, 1 the item is not for use.
    /// </summary>
    public int jugde_item_user(itemBase item, string target)
    {
        if (item.itemRef.is_can_use != 0)
            return 1;
        if (itemPackMgr.Ins.list_items.Find(p => p.item_data == item && p.count > 0) == null)
            return 4;
        return 0;
    }
}
