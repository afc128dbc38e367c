public class dailyLog
{
    private static dailyLog _ins = null;
    public static dailyLog Ins
    {
        get
        {
            if (_ins == null)
                _ins = gameTable.load<dailyLog>("settings");
            return _ins;
        }
    }

    public string forumUrl;

    /// <summary>
    /// The server's clock, in seconds, as last told and counted on since.
    /// </summary>
    public float WorldTime;
}
