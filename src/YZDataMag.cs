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

    public bool isFighting = false;

    /// <summary>
    /// Starts the expedition's next fight.
    /// </summary>
    public void tiaozhan()
    {
        isFighting = true;
    }
}
