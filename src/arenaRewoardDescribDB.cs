/*
 * Loads reward descriptions from the "arenaRewards" table on first access to Ins and keeps them. A
 * lookup returns the first entry with the given id. An id with no entry makes Find return null,
 * and reading describe then throws.
 */
using System.Collections.Generic;

public class arenaRewoardDescribDB
{
    public class rewardDes
    {
        public int id;
        public string describe;
    }

    private static arenaRewoardDescribDB _ins = null;
    public static arenaRewoardDescribDB Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new arenaRewoardDescribDB();
                _ins.list_des = gameTable.load<List<rewardDes>>("arenaRewards");
            }
            return _ins;
        }
    }

    public List<rewardDes> list_des;

    public string get_arena_rewoard_des(int id)
    {
        return list_des.Find(r => r.id == id).describe;
    }
}
