using System.Collections.Generic;

/// <summary>
/// What the player's VIP level allows.
/// </summary>
public class Vip_Msg
{
    public class vipRow
    {
        public int lvl;
        public int jjcTimes;
    }

    private static Vip_Msg _ins = null;
    public static Vip_Msg ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new Vip_Msg();
                _ins.list_vip = gameTable.load<List<vipRow>>("vip");
            }
            return _ins;
        }
    }

    public List<vipRow> list_vip;

    /// <summary>
    /// How many times a day the player may buy arena tries.
    /// </summary>
    public int GetMax_JJCTime()
    {
        return list_vip.Find(v => v.lvl == dotaClient.Ins.theMe.vip).jjcTimes;
    }
}
