/*
 * Holds the roles table, loaded the first time Ins is read, and finds a roleBaseData by id with a
 * linear search of the list.
 */
using System.Collections.Generic;

public class roleDataDB
{
    private static roleDataDB _ins = null;
    public static roleDataDB Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new roleDataDB();
                _ins.list_roles = gameTable.load<List<roleBaseData>>("roles");
            }
            return _ins;
        }
    }

    public List<roleBaseData> list_roles;

    public roleBaseData getRoleByID(int id)
    {
        return list_roles.Find(r => r.id == id);
    }
}
