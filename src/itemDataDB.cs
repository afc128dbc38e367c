/*
 * Loads both the items and itemResources tables the first time Ins is read, and looks rows up by
 * id in either list.
 */
using System.Collections.Generic;

public class itemDataDB
{
    private static itemDataDB _ins = null;
    public static itemDataDB Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new itemDataDB();
                _ins.list_items = gameTable.load<List<itemData>>("items");
                _ins.list_resources = gameTable.load<List<itemResourcesData>>("itemResources");
            }
            return _ins;
        }
    }

    public List<itemData> list_items;
    public List<itemResourcesData> list_resources;

    public itemData getItem(int id)
    {
        // A linear search that gives the first row with the id, or the default when none matches.
        return list_items.Find(r => r.id == id);
    }

    public itemResourcesData getItemResource(int id)
    {
        return list_resources.Find(r => r.id == id);
    }
}
