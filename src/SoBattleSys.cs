/// <summary>
/// The exploration's fights in a row: how many won, and how much that strengthens the enemy.
/// </summary>
public class SoBattleSys
{
    private static SoBattleSys _ins = null;
    public static SoBattleSys Ins
    {
        get
        {
            if (_ins == null)
                _ins = new SoBattleSys();
            return _ins;
        }
    }

    public int curWinTimes = 0;
    public float enemyModify = 1f;
}
