/*
 * Loads the godEquip table the first time Ins is read and keeps it in one shared equipDB.
 */
using System.Collections.Generic;

public class equipDB
{
    private static equipDB _ins = null;
    public static equipDB Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new equipDB();
                _ins.list_godEquip = gameTable.load<List<godEquipData>>("godEquip");
            }
            return _ins;
        }
    }

    public List<godEquipData> list_godEquip;

    public godEquipData getGodEquipData(int id)
    {
        // Takes the first match by id, and gives the default when none matches.
        return list_godEquip.Find(r => r.id == id);
    }
}
