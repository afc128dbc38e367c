/*
 * Loads the rewards table into the shared rewardDB when Ins is first read. getRewordContentData
 * gives the first entry with the id, or the default when none matches.
 */
using System.Collections.Generic;

public class rewardDB
{
    private static rewardDB _ins = null;
    public static rewardDB Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new rewardDB();
                _ins.list_rewards = gameTable.load<List<rewordContentData>>("rewards");
            }
            return _ins;
        }
    }

    public List<rewordContentData> list_rewards;

    public rewordContentData getRewordContentData(int id)
    {
        return list_rewards.Find(r => r.id == id);
    }
}
