/*
 * Loads the maps table into one shared mapDB the first time Ins is read, and getMap gives the
 * first map with the id, or the default.
 */
using System.Collections.Generic;

public class mapDB
{
    private static mapDB _ins = null;
    public static mapDB Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new mapDB();
                _ins.list_maps = gameTable.load<List<mapBaseInfo>>("maps");
            }
            return _ins;
        }
    }

    public List<mapBaseInfo> list_maps;

    public mapBaseInfo getMap(int id)
    {
        return list_maps.Find(m => m.id == id);
    }
}
