/// <summary>
/// The expedition.
/// </summary>
public class YZDataMag
{
    private static YZDataMag _ins = null;
    public static YZDataMag Ins
    {
        get
        {
            if (_ins == null)
                _ins = new YZDataMag();
            return _ins;
        }
    }

    /// <summary>
    /// The map of the expedition's next fight.
    /// </summary>
    public int mapId = 2;

    /// <summary>
    /// Starts the expedition's next fight.
    /// </summary>
    public void tiaozhan()
    {
        xdBattleSceneLeader.inst.SetDuType((int)DUType_.Yuanzheng);
        xdBattleSceneLeader.inst.loadBattleScene(mapDB.Ins.getMap(mapId));
    }
}
